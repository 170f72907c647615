/*
 * Records a won opposed test as a single description naming both actors.
 */
using RPGHelper.Actors;
using System;
using System.Runtime.Serialization;

namespace RPGHelper.Actions.Effects
{
    [Serializable]
    class OpposedSuccess : EffectBase
    {
        public OpposedSuccess(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }

        public OpposedSuccess(IActor actor, IActor opponenet, string description)
        {
            // The parameter description shadows the inherited field, so this. selects the field.
            this.description = $"{actor.Name} succecedes at {description} against {opponenet.Name}";
        }
    }
}
