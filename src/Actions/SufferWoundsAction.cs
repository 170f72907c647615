/*
 * Applies wounds to the actor at a chosen location, using a submitted roll plus a fixed bonus,
 * optionally reduced by armour and toughness.
 */
using RPGHelper.Actions.Effects;
using RPGHelper.Actors;
using RPGHelper.Conditions.MedicalConditons;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RPGHelper.Actions {
    class SufferWoundsAction : ActionBase,IAction {
        bool resist;
        int bonus;
        public SufferWoundsAction(IActor actor, string description, bool resist = false, int bonus = 0) : base(description, actor) {
            this.resist = resist;
            this.bonus = bonus;
        }

        protected override void RunTest(List<IInput> actionInputs) {
            try {
                Roll roll = GetInput(actionInputs, "Test Roll") as Roll;
                Armour.ArmourPostion location = (Armour.ArmourPostion)GetInput(actionInputs, "Location");
                if (resist) {
                    // Armour points are summed over every piece at the location across all worn
                    // armour, then the decimal of the characteristic named "T" is added; a missing
                    // "T" throws from First, and the catch leaves the action open.
                    int ap = actor.Armour.SelectMany(a => a.Pieaces).Where(p => p.Postion == location).Select(p => p.APs).Sum()
                        + actor.Characteristics.Where(c => c.Name == "T").First().Value.Decimal;

                    // Resisted damage is at least 1: a roll of 6, a bonus of 2 and 5 points of
                    // protection give 3, while 10 points give 1.
                    int damage = Math.Max(1, roll.Value + bonus - ap);
                    Wound.AddWounds(actor, location, damage);
                } else {
                    // Unresisted damage has no floor.
                    Wound.AddWounds(actor, location, roll.Value + bonus);
                }
                testTaken = true;
            } catch (Exception) {
            }
        }

        public override List<IInput> GetInputs() {
            return new List<IInput> {
                Inputs.TestRoll(actor),
                Inputs.Location(actor)
            };
        }

        public List<IActor> Actors => new List<IActor>() { actor };
    }
}
