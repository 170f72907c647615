/*
 * Base class for the effect types here. It holds a description that is readable only through
 * Description. It serializes that description under the key "description", which derived effects
 * restore through their (info, context) constructors.
 */
using System;
using System.Runtime.Serialization;

namespace RPGHelper.Actions.Effects
{
    [Serializable()]
    class EffectBase : IEffect, ISerializable
    {
        protected string description;
        public string Description { get { return description; } }

        /// <summary>
        /// Used by derived effects that set description themselves after construction.
        /// </summary>
        public EffectBase()
        {
        }
        public EffectBase(SerializationInfo info, StreamingContext context)
        {
            description = ((string)info.GetValue("description", typeof(string)));

        }
        /// <summary>
        /// Only description is written to the stream.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("description", description);
        }
    }
}
