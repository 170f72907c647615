/*
 * Describes a failed ordinary test and how many SL it failed by.
 */
using RPGHelper.Actors;
using System;
using System.Runtime.Serialization;

namespace RPGHelper.Actions.Effects
{
    [Serializable]
    class StandardFailure : EffectBase
    {
        public StandardFailure(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }

        public StandardFailure(string actionDesc, IActor actor, int SL)
        {
            // This overwrites any earlier description, and SL is inserted unaltered.
            description = $"{actor.Name} {actionDesc} and fails by {SL}";
        }
    }
}
