/*
 * Describes a fumble by picking a text band from the roll value. It only writes the description
 * and applies none of the consequences it names.
 */
using RPGHelper.Actions.Effects;
using RPGHelper.Actors;
using System;
using System.Runtime.Serialization;

namespace RPGHelper.Actions.Effects
{
    [Serializable]
    class OopsEffect : EffectBase
    {
        /// <summary>
        /// Deserialisation constructor; EffectBase restores the state.
        /// </summary>
        public OopsEffect(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
        /// <summary>
        /// Bands are inclusive upper bounds checked in order: up to 20, 40, 60, 70, 80 and 90, then
        /// anything higher. For example, a Value of 55 falls in the third band and 90 in the sixth.
        /// </summary>
        public OopsEffect(IActor actor, Roll roll)
        {
            // The actor's name is appended to whatever description already holds, and the band
            // text follows directly.
            description += $"{ actor.Name} fumbles ";
            var fail = roll.Value;
            if(fail <= 20)
            {
                description += @"You catch a part of your anatomy (we recommend you play this for laughs) — lose 1 Wound, ignoring Toughness Bonus or Armour Points.";
            }
            else if(fail <= 40)
            {
                description += @"Your melee weapon jars badly, or ranged weapon malfunctions or slightly breaks – your weapon suffers 1 Damage.Next round, you will act last regardless of Initiative order, Talents, or special rules as you recover(see page 156).";
            }
            else if(fail <= 60)
            {
                description += @"Your manoeuvre was misjudged, leaving you out of position, or you lose grip of a ranged weapon.Next round, your Action suffers a penalty of –10.";
            }
            else if(fail <= 70)
            {
                description += @"You stumble badly, finding it hard to right yourself.Lose your next Move.";
            }
            else if(fail <= 80)
            {
                description += $"You mishandle your weapon, or you drop your ammunition. Miss your next Action.";
            }
            else if(fail <= 90)
            {
                description += $"You overextend yourself or stumble and twist your ankle. Suffer a Torn Muscle(Minor) injury(see page 179).This counts as a Critical Wound.";
            }
            else
            {
                description += $"You completely mess up, hitting 1 random  ally in range using your rolled units die to  determine the SL of the hit.If that’s not possible, you somehow hit yourself in the face and gain a Stunned Condition(see page 169).";
            }
        }
    }
}
