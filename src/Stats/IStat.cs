/*
 * A named stat with original, advanced and current values, a modifiers text, its own ID and change
 * notification.
 */
using RPGHelper.Actors;
using System;
using System.Runtime.Serialization;

namespace RPGHelper.Stats
{
    public interface IStat : System.ComponentModel.INotifyPropertyChanged, ISerializable
    {
        string Name { get; }
        Number Value { get; }
        Number Original { get; set; }
        Number Advanced { get; set; }
        string Modifiers { get; }
        Guid ID { get; }

        void UpdateAdvance(int value);

        void SetActor(IActor actor);
    }
}
