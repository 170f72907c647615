/*
 * A stackable bleeding condition: at the end of each go it adds wounds to the actor and queues a
 * survival check on the actor's game, both scaled by the stack count.
 */
using RPGHelper.Actions;
using RPGHelper.Actors;
using RPGHelper.Armour;
using System;
using System.Runtime.Serialization;

namespace RPGHelper.Conditions.MedicalConditons
{
    [Serializable]
    class Bleeding : ConditionBase
    {

        /// <summary>
        /// Every Bleeding receives this text as its description through the constructor.
        /// </summary>
        public static string bleedDesctition =
            "You are bleeding badly. Lose 1 Wound at the end of every Round,"
            + "ignoring all modifiers.Further, suffer a penalty of –10 to any Tests to resist Festering Wounds, "
            + "Minor Infection, or Blood Rot(see page 186)."
            + " If you reach 0 Wounds, you no longer lose Wounds and instead fall"
            + " immediately unconscious(gain the Unconscious Condition). At the end of Round,"
            + " you have a 10% chance of dying per Bleeding Condition you have;"
            + " so, if you had 3 Bleeding Conditions, you would die from blood loss"
            + " on a roll of 0–30. You cannot regain consciousness until all Bleeding Conditions are removed(see Injury on page 172)."
            + " A Bleeding Condition can be removed with:"
            + " a successful Heal Test, with each SL removing an extra Bleeding Condition;"
            + " or with any spell or prayer that heals Wounds, with one Condition removed per Wound healed."
            + " Once all Bleeding Conditions are removed, gain one Fatigued Condition.";



        public Bleeding(IActor actor) : base(bleedDesctition, actor)
        {
           
        }



        public override void EndGo()
        {
            // Adds one separate Wound condition with no hit location for each stack, so with
            // Number 3 the actor receives three new Wound conditions each go.
            Wound.AddWounds(actor, ArmourPostion.None, Number);

            // Queued after the wounds are added. The stack count is passed so the risk can scale
            // with it, as the description's 10% per stack (30% for three) requires.
            actor.Game.Actions.Add(new TryNotToDieAction(actor," beleeding out ",this.Number));
        }



        public Bleeding(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

           
        }
    }
}
