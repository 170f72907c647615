/*
 * Resolves a fumble: once the actor's critical roll is submitted, it records one OopsEffect for
 * that roll and completes, while a failure inside RunTest leaves it open.
 */
using System;
using System.Collections.Generic;
using RPGHelper.Actions.Effects;
using RPGHelper.Actors;


namespace RPGHelper.Actions {
    class SufferOopsAction :ActionBase, IAction{
        public SufferOopsAction(IActor actor, string description) : base(description, actor) {
        }



        protected override void RunTest(List<IInput> actionInputs) {
            try {
                Roll roll = GetInput(actionInputs, "Critical Roll") as Roll;
                AddEffect(new OopsEffect(actor, roll));
                testTaken = true;
            } catch (Exception) {

                
            }
        }
        public override List<IInput> GetInputs() {
            return new List<IInput>() { Inputs.CriticalRoll(actor) };
        }

        


        public List<IActor> Actors => new List<IActor>() { actor };
    }
}
