/*
 * Describes a missed ranged action, reporting the SL it fell short by.
 */
using RPGHelper.Actors;
using System;
using System.Runtime.Serialization;

namespace RPGHelper.Actions.Effects
{
    [Serializable]
    class RangeFailure : EffectBase
    {
        public RangeFailure(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }

        public RangeFailure(string actionDesc, IActor actor, int SL)
        {
            // SL is printed as given, with no sign change or check.
            description = $"{actor.Name} {actionDesc} and misses by {SL}";
        }
    }
}
