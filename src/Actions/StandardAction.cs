/*
 * Runs a single unopposed test for one actor. GetInputs asks for difficulty, roll and skill.
 * RunTest resolves these into a Test, records a success or failure effect with its success levels
 * and then checks for criticals. There is no opponent or setup stage, so Actors holds only the
 * acting actor.
 */
using RPGHelper.Actors;
using RPGHelper.Tests;
using RPGHelper.Tests.DifficultyModifiers;
using System;
using System.Collections.Generic;
using System.Runtime;

namespace RPGHelper.Actions
{
    internal class StandardAction : ActionBase, IAction
    {
        public StandardAction(string discription, IActor actor) : base(discription, actor)
        {
           
        }

        protected override void RunTest(List<IInput> actionInputs)
        {
            
            // Exceptions from missing or mistyped inputs are swallowed. If one is thrown before
            // testTaken is set, the action stays untaken and no effect is added.
            try
            {
               
                Number testSkill = (GetInput(actionInputs, "Test Skill") as RPGHelper.Stats.IStat).Value;
                
                Roll testRoll = GetInput(actionInputs, "Test Roll") as Roll;

                // The chosen modifier tables are combined, then mapped back to one difficulty
                // table for the Test.
                DifficultyTable testDifficulty = TestDifficulty.ModifierToTestDifficulty(ModifierTables.CalulateModifiers(GetInput(actionInputs, "Test Difficulty") as List<DifficultyTable>));
             
                Test test = new Test(testSkill, testRoll, testDifficulty);
                testTaken = true;
                
                if (test.Success)
                { 
                    AddEffect(new Actions.Effects.StandardSuccess(Description, actor, test.SuccessLevels));
                }
                else
                {
                    AddEffect(new Actions.Effects.StandardFailure(Description, actor, test.SuccessLevels));
                }

                // Critical checks run after the outcome effect, so any critical effect follows it.
                CheckForCrits(test);
            }
            catch (Exception)
            {
            }
        }

        public override List<IInput> GetInputs()
        {
            return new List<IInput>() { Inputs.TestDifficulty(actor), Inputs.TestRoll(actor), Inputs.TestSkill(actor)};
            
        }

        public List<IActor> Actors
        {
            get
            { 
                return new List<IActor>() { actor }; 
            }
        }
    }
}
