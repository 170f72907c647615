/*
 * Describes, as text only, which kind of critical an actor rolled. It separates decimal criticals
 * from double-odd and double-even results, for both success and failure, and changes no game
 * state.
 */
using RPGHelper.Tests;
using System;
using System.Runtime.Serialization;

namespace RPGHelper.Actions.Effects
{
    [Serializable()]
    class CriticalEffect : EffectBase
    {
        public CriticalEffect(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
        public CriticalEffect(CriticalType type, Actors.IActor actor)
        {
            description = $"{actor.Name} rolled a critical ";
            // Each case appends to the prefix. A type with no case leaves only the text "rolled a
            // critical ".
            switch (type)
            {
                // Decimal criticals are reported as mattering only for some weapons.
                case CriticalType.DecimalCritcalFail:
                    description += "Fail, but it was a decimal so only effects some wepons";
                    break;
                case CriticalType.DecimalCriticalSuccess:
                    description += "success, but it was a decimal so only effects some wepons";
                    break;
                case CriticalType.EvenCritcalSuccess:
                    description += "success, by rolling double evens.";
                    break;
                case CriticalType.EvenCriticalFail:
                    description += "fail, by rolling double evens.";
                    break;
                case CriticalType.OddCritcalSuccess:
                    description += "Success, by rolling double odds.";
                    break;
                case CriticalType.OddCriticalFail:
                    description += "Fail, by rolling double odds.";
                    break;
                default:
                    break;
            }
           
        }
    }
}
