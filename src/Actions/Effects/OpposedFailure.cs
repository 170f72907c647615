/*
 * Records a failed opposed test as a one-line description naming both actors.
 */
using RPGHelper.Actors;
using System;
using System.Runtime.Serialization;

namespace RPGHelper.Actions.Effects
{
    [Serializable]
    class OpposedFailure : EffectBase
    {
        public OpposedFailure(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }

        public OpposedFailure(IActor actor, IActor opponenet, string description)
        {
            // this. is needed because the parameter named description hides the inherited field.
            this.description = $"{actor.Name} fails at {description} against {opponenet.Name}";
        }
    }
}
