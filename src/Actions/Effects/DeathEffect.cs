/*
 * Records a text-only effect stating that the actor died from the given action.
 */
using RPGHelper.Actors;
using System;
using System.Runtime.Serialization;

namespace RPGHelper.Actions.Effects
{
    [Serializable()]
    class DeathEffect : EffectBase
    {
        public DeathEffect(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// The actionDesc text appears as the cause of death.
        /// </summary>
        public DeathEffect(string actionDesc, IActor actor)
        {
            description = $"{actor.Name} has died from  {actionDesc}";
        }
    }
}
