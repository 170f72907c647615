/*
 * Applies a critical hit to a defender. Once the location roll, the critical roll and the
 * defender's armour-sacrifice choice are submitted, it maps the location roll to an armour
 * position, records one CriticalCombatEffect on the defender, and marks itself done.
 */
using RPGHelper.Actions.Effects;
using RPGHelper.Actors;
using RPGHelper.Tests;
using System;
using System.Collections.Generic;

namespace RPGHelper.Actions {
    class InflictCriticalAction :ActionBase, IAction {
        IActor opponenet;
        CriticalType critical;

        public InflictCriticalAction(IActor actor,IActor defender,string description, CriticalType critical) : base(description, actor) {
            this.opponenet = defender;
            this.critical = critical;
        }

        /// <summary>
        /// The defender field is always unset at this point, so this constructor makes the action
        /// target the actor itself with a Wound critical.
        /// </summary>
        public InflictCriticalAction(IActor actor, string description) : base(description, actor) {
            if (opponenet == null) {
                opponenet = actor;
            }
            this.critical = CriticalType.Wound;
        }

        protected override void RunTest(List<IInput> actionInputs) {
            try {
                Roll critRoll = GetInput(actionInputs, "Critical Roll") as Roll;
                Armour.ArmourPostion criticalPostion = EffectHelper.GetHitPos(GetInput(actionInputs, "Location Roll") as Roll);
                // The checkbox holds a bool, false until the defender ticks it.
                bool sacrificeArmour = (bool)GetInput(actionInputs, "Sacrifice Armour");
                AddEffect(new CriticalCombatEffect(opponenet, criticalPostion, critRoll, sacrificeArmour,critical));
                testTaken = true;
            } catch (Exception) {

                
            }
        }

        /// <summary>
        /// The sacrifice choice is bound to the defender, while both rolls are bound to the
        /// attacker.
        /// </summary>
        public override List<IInput> GetInputs() {
            return new List<IInput>() { Inputs.LocationRoll(actor), Inputs.CriticalRoll(actor), Inputs.SacrificeArmour(opponenet) };
        }

        public List<IActor> Actors => new List<IActor>() { actor, opponenet };
    }
}
