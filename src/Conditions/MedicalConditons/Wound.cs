/*
 * A single wound condition tied to a hit location; AddWounds represents a number of wounds as that
 * many separate Wound conditions.
 */
using RPGHelper.Actors;
using RPGHelper.Armour;
using System;
using System.Runtime.Serialization;

namespace RPGHelper.Conditions.MedicalConditons
{
    [Serializable]
    class Wound : ConditionBase
    {
        public static void AddWounds(IActor actor, ArmourPostion ap, int wounds)
        {
            // A count of zero or less adds nothing; each Wound's description is "wounded: " plus
            // the location name, such as "wounded: None".
            for (int i = 0; i < wounds; i++)
            {
                actor.AddCondition(new Wound(ap, actor));
            }
        }

        public Wound(ArmourPostion armourLocation, IActor actor)
            :base("wounded: " + armourLocation.ToString(),actor)
        {

        }

        public Wound(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

           
        }
    }
}
