/*
 * A stackable burning condition whose end-of-go hook queues a wound-suffering action on the
 * actor's game rather than applying damage directly. The long rule text is passed to the base as
 * this condition's description.
 */
using RPGHelper.Actions;
using RPGHelper.Actors;
using System;
using System.Runtime.Serialization;

namespace RPGHelper.Conditions.MedicalConditons
{
    [Serializable]
    class Ablaze : ConditionBase
    {
        /// <summary>
        /// This field is public, static and mutable, so assigning it elsewhere changes the
        /// description of every Ablaze created afterwards, while existing instances keep the text
        /// they were built with.
        /// </summary>
        public static string ablazeDesctition = "You are on fire! This Condition is normally only applied if you are flammable — " +
                                                "for example: wearing clothes that can be set alight — but some magical and divine effects" +
                                                " can set you alight even if you are not normally combustible! At the end of every Round," +
                                                " you suffer 1d10 Wounds, modified by Toughness Bonus and the Armour Points on the least" +
                                                " protected Hit Location, with a minimum of 1 Wound suffered." +
                                                "Each extra Ablaze Condition you have adds +1 to the Damage suffered; so," +
                                                " three Ablaze Conditions result in 1d10+2 Damage suffered. One Ablaze Condition" +
                                                " can be removed with" +
                                                " a successful Athletics Test, with each SL removing an extra Ablaze Condition." +
                                                " The Difficulty for this Test is modified by " +
                                                "circumstances: it’s much easier to put out a fire rolling around on sand " +
                                                "than it is in the middle of an oil-soaked kitchen.  ";



        /// <summary>
        /// The stack count starts at 1 in the base, so a fresh Ablaze adds no extra damage until
        /// Stack is called.
        /// </summary>
        public Ablaze(IActor actor) :base(ablazeDesctition, actor)
        {
            
        }

        /// <summary>
        /// Burning damage is only queued here as an action; the stack count raises the damage.
        /// </summary>
        public override void EndGo()
        {
            // The description's rule is 1d10 plus one for each Ablaze beyond the first, so three
            // stacks mean 1d10+2.
            actor.Game.Actions.Add(new SufferWoundsAction(actor," burning ",true,Number - 1));
        }


        /// <summary>
        /// Ablaze has no fields of its own, so deserialization and GetObjectData defer to the base;
        /// the actor must be restored with SetActor before EndGo runs, because EndGo reads
        /// actor.Game.
        /// </summary>
        public Ablaze(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

           
        }
    }
}
