/*
 * Describes a passed ordinary test with the SL it succeeded by, in one line.
 */
using RPGHelper.Actors;
using System;
using System.Runtime.Serialization;

namespace RPGHelper.Actions.Effects
{
    [Serializable]
    class StandardSuccess : EffectBase
    {
        public StandardSuccess(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }

        public StandardSuccess(string actionDesc, IActor actor, int SL)
        {
            // Assignment replaces the description outright rather than appending to it.
            description = $"{actor.Name} {actionDesc} and succedes by {SL}";
        }
    }
}
