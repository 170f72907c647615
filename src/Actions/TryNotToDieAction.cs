/*
 * Makes a single survival check: the decimal of the actor's test roll is compared with a fixed
 * difficulty, a value below it records a DeathEffect, and the action completes either way. With
 * difficulty 3, a decimal of 2 adds the effect and a decimal of 3 does not.
 */
using RPGHelper.Actions.Effects;
using RPGHelper.Actors;
using System;
using System.Collections.Generic;

namespace RPGHelper.Actions {
    class TryNotToDieAction: ActionBase,IAction {
        int difficulty;
        public TryNotToDieAction(IActor actor, string description, int difficulty) : base(description, actor) {
            this.difficulty = difficulty;
        }

        protected override void RunTest(List<IInput> actionInputs) {
            try {
                if ((GetInput(actionInputs, "Test Roll") as Roll).Decimal < difficulty) {
                    AddEffect(new DeathEffect(Description, actor));
                }
                testTaken = true;
            } catch (Exception) {

                
            }

        }
        public override List<IInput> GetInputs() {
            return new List<IInput>() { Inputs.TestRoll(actor) };
        }

      

        public List<IActor> Actors => new List<IActor>() { actor };
    }
}
