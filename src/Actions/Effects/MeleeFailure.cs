/*
 * Describes a defender blocking an attacker in melee. It quotes the given success levels and the
 * defender's Advantage as it stands when the effect is built.
 */
using RPGHelper.Actors;
using System;
using System.Runtime.Serialization;

namespace RPGHelper.Actions.Effects
{
    [Serializable()]
    class MeleeFailure : EffectBase
    {
        public MeleeFailure(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
        public MeleeFailure(IActor attacker, IActor defender, int successLevels)
        {
            description = $"{defender.Name} blocks {attacker.Name} with {successLevels} success and now has {defender.Advantage} advantage.";
        }
    }
}
