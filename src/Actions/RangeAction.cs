/*
 * Runs a ranged attack in two input stages. The first picks the opponent and the ranged weapon.
 * SetupSpecific then stores both, adds the target's name to the description and copies the
 * weapon's range for the range helper input. The second stage gathers difficulty, roll, skill, the
 * defender's weapon and a hit location. RunTest makes one test on the shooter's skill and lets the
 * weapon adjust the success levels and description. It then records a hit or a miss and checks the
 * shooter for a combat critical.
 */
using RPGHelper.Actions.InputTypes;
using RPGHelper.Actors;
using RPGHelper.Tests;
using RPGHelper.Tests.DifficultyModifiers;
using RPGHelper.Weps;
using System;
using System.Collections.Generic;
namespace RPGHelper.Actions
{
    internal class RangeAction : IntialSetupActionBase, IAction
    {
        private IActor opponenet;
        private int range;
        private IWep wep;


        public RangeAction(string discription, IActor actor) : base(discription, actor)
        {
            // Description builds up in steps: "Range:" with the given text and shooter here, the
            // target in SetupSpecific, then whatever ModifyShot adds.
            this.Description = "Range:" + Description + " " + actor.Name + " shoots";
        }

        protected override void SetupSpecific()
        {
            opponenet = GetInput(submittedInputs, "Opponenet") as IActor;

            this.Description = Description + " " + opponenet.Name;
            wep = GetInput(submittedInputs, "Weapon") as IWep;
            // range must be set before GetInputs, which passes it to the range helper input.
            range = wep.Range;

        }

        protected override void RunTest(List<IInput> actionInputs)
        {

            try
            {
                Number testSkill = (GetInput(actionInputs, "Range Skill") as RPGHelper.Stats.IStat).Value;
                Roll testRoll = GetInput(actionInputs, "Range Roll") as Roll;
                // Direct unboxing cast. If GetInput returns null here, the cast throws and the
                // catch swallows it.
                Armour.ArmourPostion hitPos = (Armour.ArmourPostion)GetInput(actionInputs, "Location");
                DifficultyTable testDifficulty = TestDifficulty.ModifierToTestDifficulty(ModifierTables.CalulateModifiers(GetInput(actionInputs, "Range Difficulty") as List<DifficultyTable>));

                Test test = new Test(testSkill, testRoll, testDifficulty);

                // Description is a property, so it goes through a local to be passed by ref.
                // ModifyShot may rewrite the text and returns the adjusted success levels.
                var newDescription = this.Description;
                int succesLevels = wep.ModifyShot(test.SuccessLevels, ref newDescription);
                this.Description = newDescription;

                testTaken = true;

                // Hit or miss follows test.Success, not the weapon-adjusted levels.
                if (test.Success)
                {
                    // None picks the HitSuccess overload without a position.
                    if(hitPos == Armour.ArmourPostion.None)
                    {
                        AddEffect(new Actions.Effects.HitSuccess(actor, opponenet, succesLevels, wep, testRoll, GetInput(actionInputs, "Defenders Wep") as IWep));
                    }
                    else
                    {
                        AddEffect(new Actions.Effects.HitSuccess(actor, opponenet, succesLevels, wep, testRoll, GetInput(actionInputs, "Defenders Wep") as IWep, hitPos));
                    }
                    
                }
                else
                {
                    AddEffect(new Actions.Effects.RangeFailure(Description, actor, succesLevels));
                }
                // Only the shooter's criticals are checked, with the weapon and opponent passed
                // along.
                CheckforCombatCrit(test.Crits, actor, wep, opponenet);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Depends on SetupSpecific having run. Before it, opponent is still null and range is
        /// still 0.
        /// </summary>
        public override List<IInput> GetInputs()
        {

            return new List<IInput>() {
                Inputs.RangeDifficulty(actor),
                Inputs.RangeRoll(actor),
                Inputs.RangeSkill(actor),
                Inputs.RangeHelper(actor,range),
                Inputs.DefendersWep(opponenet),
                Inputs.Location(actor)
            };
        }

        public override List<IInput> GetIntialInputs()
        {
            return new List<IInput>() { Inputs.Opponent(actor), Inputs.RangeWep(actor) };
        }
        public List<IActor> Actors
        {
            get
            {
                return opponenet == null ? new List<IActor>() { actor } : new List<IActor>() { actor, opponenet };
            }
        }
    }
}
