/*
 * Ties a signed integer adjustment to the name of the stat it affects, with its own Name for
 * display; Characteristic picks up a modifier only when StatName equals the stat's name exactly.
 * The serialization constructor reads the same three keys that GetObjectData writes, so the keys
 * must change together.
 */
using System;
using System.Runtime.Serialization;

namespace RPGHelper.Stats
{
    [Serializable]
    public class Modifier :ISerializable
    { 
        public Modifier(string name, string statName, int value)
        {
            Name = name;
            StatName = statName;
            Value = value;
        }

        public string Name { get; set; }
        public string StatName { get; set; }
        public int Value { get; set; }

        public Modifier(SerializationInfo info, StreamingContext context)
        {
            Name = (string)info.GetValue("Name", typeof(string));
            StatName = (string)info.GetValue("StatName", typeof(string));
            Value = (int)info.GetValue("Value", typeof(int));

        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", Name, typeof(string));
            info.AddValue("StatName", StatName, typeof(string));
            info.AddValue("Value", Value, typeof(int));
        }
    }
}
