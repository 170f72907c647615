/*
 * Runs an opposed test between the acting actor and an opponent. GetIntialInputs asks only for the
 * opponent, and SetupSpecific reads it from the submitted inputs. Only after that can GetInputs
 * build the rolls, skills and difficulties for both sides, so these steps must run in that order.
 * RunTest resolves the test, records a success or failure effect for the actor and checks each
 * side for criticals.
 */
using RPGHelper.Actors;
using RPGHelper.Tests;
using RPGHelper.Tests.DifficultyModifiers;
using System;
using System.Collections.Generic;

namespace RPGHelper.Actions
{
    internal class OpposedAction : IntialSetupActionBase, IAction
    {
        /// <summary>
        /// Null until SetupSpecific runs. GetInputs and Actors both depend on it.
        /// </summary>
        private IActor opponenet;

        public OpposedAction(string discription, IActor actor) : base(discription, actor)
        {
           
        }


        protected override void SetupSpecific()
        {
            opponenet = GetInput(submittedInputs, "Opponenet") as IActor;
        }

        protected override void RunTest(List<IInput> actionInputs)
        {
            // Any exception from a missing or mistyped input is swallowed. If it is thrown before
            // testTaken is set, the action stays untaken with no effect added.
            try
            {
                Number testSkill = (GetInput(actionInputs, "Test Skill") as RPGHelper.Stats.IStat).Value;
                Roll testRoll = GetInput(actionInputs, "Test Roll") as Roll;

                Number defenceSkill = (GetInput(actionInputs, "Defenders Skill") as RPGHelper.Stats.IStat).Value;
                Roll defenceRoll = GetInput(actionInputs, "Defenders Roll") as Roll;

                // The chosen modifier tables are combined by CalulateModifiers, then mapped back
                // to a single difficulty table for each side.
                DifficultyTable testDifficulty = TestDifficulty.ModifierToTestDifficulty(ModifierTables.CalulateModifiers(GetInput(actionInputs, "Test Difficulty") as List<DifficultyTable>));
                DifficultyTable defenceDifficulty = TestDifficulty.ModifierToTestDifficulty(ModifierTables.CalulateModifiers(GetInput(actionInputs, " Defence Test Difficulty") as List<DifficultyTable>));
                OpposedTest test = new OpposedTest(testSkill, testRoll, defenceSkill, defenceRoll, testDifficulty, defenceDifficulty);
                testTaken = true;

                if (test.Success)
                {
                    AddEffect(new Actions.Effects.OpposedSuccess(actor, opponenet, Description));
                }
                else
                {
                    AddEffect(new Actions.Effects.OpposedFailure(actor, opponenet, Description));
                }
                // Criticals are checked for the attacker and then the defender, after the outcome
                // effect, so their effects come after it.
                CheckforCrit(test.AttackerCrits, actor);
                CheckforCrit(test.DefenderCrits, opponenet);
            }
            catch (Exception)
            {
               
            }
        }


        public override List<IInput> GetIntialInputs()
        {
            return new List<IInput>() { Inputs.Opponent(actor) };
        }


        public override List<IInput> GetInputs()
        {
            return new List<IInput>() { Inputs.TestRoll(actor), Inputs.TestSkill(actor), Inputs.DefendersRoll(opponenet), Inputs.DefendersSkill(opponenet), Inputs.TestDifficulty(actor), Inputs.DefenceTestDifficulty(opponenet) };
        }

        public List<IActor> Actors
        {
            get
            {
                // Before the opponent is chosen, only the acting actor is involved.
                if (opponenet == null)
                {
                    return new List<IActor>() { actor };
                }
                return new List<IActor>() { actor, opponenet };
            }
        }
    }
}
