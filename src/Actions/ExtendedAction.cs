/*
 * Runs an extended test in two stages. The first TakeTest, made after difficulty, target success
 * levels and skill are submitted, builds the ExtendedTest. Later calls roll against it using the
 * roll and skill inputs. Each attempt records its success levels before and after, and the action
 * keeps offering its roll inputs until the test reports success.
 */
using RPGHelper.Actions.Effects;
using RPGHelper.Actors;
using RPGHelper.Stats;
using RPGHelper.Tests;
using RPGHelper.Tests.DifficultyModifiers;
using System;
using System.Collections.Generic;

namespace RPGHelper.Actions {
    class ExtendedAction : IntialSetupActionBase,IAction {
        ExtendedTest test;
        int totalTestLevels;
        public ExtendedAction(string discription, IActor actor) : base(discription, actor) {
        }

        protected override void SetupSpecific() {
            // The value is unboxed straight to int, so the stored value must be a boxed int.
            totalTestLevels = (int)GetInput(submittedInputs, "Number Of success Levels");
            this.test = new ExtendedTest(TestDifficulty.ModifierToTestDifficulty(ModifierTables.CalulateModifiers(GetInput(submittedInputs, "Test Difficulty") as List<DifficultyTable>)),
                totalTestLevels);
        }

        /// <summary>
        /// Any exception, such as a missing input or a failed cast, is swallowed, and testTaken
        /// keeps its previous value.
        /// </summary>
        protected override void RunTest(List<IInput> actionInputs) {
            try {
                Number actorSkill = (GetInput(actionInputs, "Test Skill") as IStat).Value;
                Roll actorRoll = GetInput(actionInputs, "Test Roll") as Roll;
                int oldSL = test.SuccessLevels;
                test.TakeTest(actorSkill, actorRoll);
                // Completion follows the test's own success, so a failed attempt leaves the action
                // open for another roll.
                testTaken = test.Success;
                if (test.Success) {
                    // Success levels are read before and after TakeTest so that the attempt effect
                    // can show the change.
                    AddEffect(new ExtendedTestAttempt(this.totalTestLevels, oldSL, test.SuccessLevels, Description, actor));
                    AddEffect(new StandardSuccess(Description, actor, test.SuccessLevels));
                } else {
                    AddEffect(new ExtendedTestAttempt(this.totalTestLevels, oldSL, test.SuccessLevels, Description, actor));
                }

                CheckForCrits(test);
            } catch (Exception) {

                
            }
        }

        public override List<IInput> GetIntialInputs() {
            return new List<IInput>() { Inputs.TestDifficulty(actor), Inputs.NumberOfSL(actor), Inputs.TestSkill(actor) };
        }
        public override List<IInput> GetInputs() {
            return new List<IInput>() { Inputs.TestRoll(actor), Inputs.TestSkill(actor) };
        }

        public List<IActor> Actors => new List<IActor>() { actor };
    }
}
