/*
 * Models an advanced skill whose total is the value of a named characteristic on the owning actor,
 * plus an advance, plus every condition modifier aimed at the skill's name, with Number clamping
 * the sum to -100..100. It subscribes to the characteristic's PropertyChanged and re-raises Value,
 * so bound views refresh when the characteristic changes. The characteristic is kept only by name
 * and is looked up on each read of Original, so the actor must hold it. Serialization stores the
 * name, characteristic name, advance and specialisation; a restored object has a fresh ID and no
 * actor until SetActor runs.
 */
using RPGHelper.Actors;
using RPGHelper.Conditions;
using RPGHelper.Stats;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace RPGHelper
{
    [Serializable]
    public class AdvancedSkills : IStat, INotifyPropertyChanged, ISerializable
    {
        public event PropertyChangedEventHandler PropertyChanged;



        /// <summary>
        /// Starts empty rather than null, so SpecialisationDescription shows the bare name until a
        /// specialisation is set.
        /// </summary>
        private string specialisation = string.Empty;

        /// <summary>
        /// Keeps only the characteristic's name and takes the actor from it; the subscription keeps
        /// this skill referenced by the characteristic.
        /// </summary>
        public AdvancedSkills(string name, Characteristic basicSkill)
        {
            this.name = name;
            this.basicSkill = basicSkill.Name;
            advanced = new Number(0);
            basicSkill.PropertyChanged += CharChangedEventHandler;
            actor = basicSkill.Actor;
            ID = Guid.NewGuid();

        }
        /// <summary>
        /// Takes no actor from the characteristic, so SetActor must run before Value, Original,
        /// Modification or Modifiers is read.
        /// </summary>
        public AdvancedSkills(string name, Characteristic basicSkill, Number advanced)
        {
            this.name = name;
            this.basicSkill = basicSkill.Name;
            this.advanced = advanced;
            basicSkill.PropertyChanged += CharChangedEventHandler;
            ID = Guid.NewGuid();
        }

        /// <summary>
        /// Example: Name "Lore" with Specialisation "Law" gives "Lore (Law)"; a null or blank
        /// specialisation gives "Lore". The setter discards its value.
        /// </summary>
        public string SpecialisationDescription { get => String.IsNullOrWhiteSpace(Specialisation) ? Name : Name + " (" + Specialisation + ")"; set => _ = value; }


        public string Name => name;

        /// <summary>
        /// Example: Original 35, Advanced 10 and Modification -20 give 25.
        /// </summary>
        public Number Value => new Number(Original.Value + Advanced.Value + Modification);

        /// <summary>
        /// First throws InvalidOperationException when no characteristic carries the stored name;
        /// the setter discards its value.
        /// </summary>
        public Number Original { get => actor.Characteristics.First(a => a.Name == basicSkill).Value; set => _ = value; }
        /// <summary>
        /// Also raises Value, since the total depends on the advance.
        /// </summary>
        public Number Advanced { get => advanced; set { advanced = value; OnPropertyChanged(nameof(Advanced)); OnPropertyChanged(nameof(Value)); } }
        public Guid ID { get; private set; }


        /// <summary>
        /// Matches StatName against Name exactly, not against the specialised description; with no
        /// matching modifier the sum is 0.
        /// </summary>
        public int Modification => actor.Conditions.SelectMany(c => c.Modifiers).Where(m => m.StatName == Name).Select(m => m.Value).Sum();
        public string Modifiers
        {
            get
            {
                // Example result: "Lore has the following modfiers: -10 from Drunk".
                var answer = Name + " has the following modfiers:";

                foreach (var mod in actor.Conditions.SelectMany(c => c.Modifiers).Where(m => m.StatName == Name))
                {
                    answer += " " + mod.Value.ToString() + " from " + mod.Name;
                }
                return answer;
            }
        }

        /// <summary>
        /// Example: an advance of 95 plus 10 becomes 100 through Number's clamp.
        /// </summary>
        public void UpdateAdvance(int update)
        {
            advanced = new Number(advanced.Value + update);
        }

        public string Specialisation { get => specialisation; set { specialisation = value; OnPropertyChangedOther(nameof(SpecialisationDescription)); OnPropertyChanged(nameof(Specialisation)); } }
        private string name;
        private string basicSkill;

        private Number advanced;
        private IActor actor;

        // Create the OnPropertyChanged method to raise the event
        protected void OnPropertyChangedOther(string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
        protected void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        public void CharChangedEventHandler(object sender, PropertyChangedEventArgs e)
        {
            // Any property change on the characteristic, whatever its name, is passed on as a
            // change of Value.
            OnPropertyChanged(nameof(CharChangedEventHandler));
            OnPropertyChanged(nameof(Value));
        }

        /// <summary>
        /// Writes the advance as a plain int and leaves out the actor and ID; the keys must match
        /// the serialization constructor.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", name, typeof(string));
            info.AddValue("basicSkill", basicSkill, typeof(string));
            info.AddValue("advanced", advanced.Value, typeof(int));
            info.AddValue("specialisation", specialisation, typeof(string));

        }

        public void SetActor(IActor actor)
        {
            this.actor = actor;
        }

        /// <summary>
        /// Restores no actor and no characteristic subscription, and gives a new ID. SetActor must
        /// follow before use.
        /// </summary>
        public AdvancedSkills(SerializationInfo info, StreamingContext context)
        {
            basicSkill = (string)info.GetValue("basicSkill", typeof(string));

            specialisation = (string)info.GetValue("specialisation", typeof(string));
            advanced = new Number((int)info.GetValue("advanced", typeof(int)));
            name = (string)info.GetValue("Name", typeof(string));
            ID = Guid.NewGuid();
        }
    }

}
