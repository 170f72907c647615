/*
 * Serialisable result of an action, read back as a description.
 */
using System.Runtime.Serialization;

namespace RPGHelper.Actions.Effects
{
    public interface IEffect : ISerializable
    {
        string Description { get;}
    }
}
