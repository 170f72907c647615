/*
 * Holds one named stat of an actor as a stored original value and an advance, and works out its
 * current value on each read by adding the modifiers carried by the actor's conditions for a stat
 * of the same name. Setting Original or Advanced through their properties raises PropertyChanged
 * for that property and for Value, so bound views refresh the total. Serialization writes only the
 * name and the two integers. The actor is not stored, so it must be supplied through SetActor
 * after deserializing and before Modification, Modifiers or Value are read.
 */
using RPGHelper.Stats;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace RPGHelper.Stats
{
    [Serializable]
    public class Characteristic :IStat, INotifyPropertyChanged, ISerializable
    {
        private Number original;

        private Number advanced;
        private string name;
        private Actors.IActor actor;

        public Characteristic(string name, Actors.IActor actor)
        {
            this.name = name;
            this.original = new Number(0);
            this.advanced = new Number(0);
            this.actor = actor;
            ID = System.Guid.NewGuid();
        }

        public Characteristic(string name, Actors.IActor actor, Number original)
        {
            this.name = name;
            this.original = original;
            this.advanced = new Number(0);
            this.actor = actor;
            ID = System.Guid.NewGuid();
        }

        public Characteristic(string name, Actors.IActor actor, Number original, Number advanced)
        {
            this.name = name;
            this.original = original;
            this.advanced = advanced;
            this.actor = actor;
            ID = System.Guid.NewGuid();
        }

        public Actors.IActor Actor => actor;


        /// <summary>
        /// Computed on every read and never cached: Original 30, Advanced 5 and modifiers of +10
        /// and -20 give 25.
        /// </summary>
        public Number Value => new Number(Original.Value + Advanced.Value + Modification);

        public Number Original
        {
            get { return original; }
            set { original = value; OnPropertyChanged("Original"); OnPropertyChanged("Value"); }
        }

        public Number Advanced
        {
            get { return advanced; }
            set { advanced = value; OnPropertyChanged("Advanced");OnPropertyChanged("Value"); }
        }

        public Guid ID { get; private set; }

        /// <summary>
        /// Sums the Value of every modifier in every condition of the actor whose StatName equals
        /// Name exactly; with no match the sum is 0.
        /// </summary>
        public int Modification => Actor.Conditions.SelectMany(c => c.Modifiers).Where(m => m.StatName == this.Name).Select(m => m.Value).Sum();

        public string Modifiers
        {
            get
            {
                // Uses the same filter as Modification and appends " value from name" for each
                // match, so with no match only this heading is returned.
                string answer = Name + " has the following modfiers:";
                foreach (Modifier m in Actor.Conditions.SelectMany(c => c.Modifiers).Where(m => m.StatName == this.Name))
                {
                    answer += " " + m.Value.ToString() + " from " + m.Name;
                }
                return answer;
            }
        }

        public string Name => name;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Assigns the field directly, so unlike the Advanced setter no PropertyChanged event is
        /// raised.
        /// </summary>
        public void SetAdvance(Number advance)
        {
            this.advanced = advance;
        }

        public void SetOriginal(Number original)
        {
            this.original = original;
        }

        /// <summary>
        /// Adds to the current advance, so advanced 5 with update 3 becomes 8, and a negative
        /// update lowers it; no event is raised.
        /// </summary>
        public void UpdateAdvance(int update)
        {
            this.advanced = new Number(advanced.Value + update);
        }

        protected void OnPropertyChangedOther(string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        protected void OnPropertyChanged([CallerMemberName]string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", name, typeof(string));
            info.AddValue("original", original.Value, typeof(int));
            info.AddValue("advanced", advanced.Value, typeof(int));
        }

        public Characteristic(SerializationInfo info, StreamingContext context)
        {
            this.original = new Number((int)info.GetValue("original", typeof(int)));
            this.advanced = new Number((int)info.GetValue("advanced", typeof(int)));
            this.name = (string)info.GetValue("Name", typeof(string));
            // A fresh ID is made here, so an ID does not survive a round trip through
            // serialization.
            ID = System.Guid.NewGuid();
        }

        public void SetActor(Actors.IActor actor)
        {
            this.actor = actor;
        }
    }
}
