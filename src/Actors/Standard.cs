/*
 * A character that owns its stats, conditions, weapons and armour, builds a default set of
 * characteristics and skills when constructed, and raises PropertyChanged after each change to
 * them. StartAction turns an action name into an action object, adds it to the shared Game's
 * action list and returns its ID; the Actions property reads that same list back, filtered to
 * actions involving this character. Turn handling passes start and end of turn on to every held
 * condition. Serialization writes name, advantage, turn flag and the four lists, but not Game.
 * Game must therefore be assigned after deserialization before StartAction or Actions are used.
 */
using RPGHelper.Actions;
using RPGHelper.Armour;
using RPGHelper.Conditions;
using RPGHelper.Stats;
using RPGHelper.Weps;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace RPGHelper.Actors
{
    /// <summary>
    /// A standard character
    /// </summary>
    [Serializable]
    public class Standard : IActor,INotifyPropertyChanged, ISerializable
    {

        /// <summary>
        /// Sets up every list so none of them is null, and passes this actor into the stat set.
        /// Each new character starts with the unarmed weapon in Weps.
        /// </summary>
        public Standard(string name, Game.Game game)
        {
            this.Game = game;
            Name = name;
            conditions = new List<ICondition>();
            // Each created Characteristic is given this actor so it can ask the actor how to work
            // out its value.
            stats = StandardStats(this);
            Advantage = 0;
            weps = new List<IWep>();
            armour = new List<IArmour>();
            weps.Add(StandardWep.GetUnarmed());
        }

        /// <summary>
        /// Holds both Characteristic and AdvancedSkills entries; Characteristics, Advances,
        /// MeleeSkills and RangedSkills are all filtered views of this one list.
        /// </summary>
        private List<IStat> stats;

        private List<ICondition> conditions;

        private List<IWep> weps;

        private List<IArmour> armour;

        /// <summary>
        /// All conditions this character has
        /// </summary>
        public List<ICondition> Conditions {
            get {
                return conditions;
            }
        }

        public Game.Game Game { get; set; }

        /// <summary>
        /// All stats this character has
        /// </summary>
        public List<IStat> Stats {
            get {
                return stats;
            }
        }

        /// <summary>
        /// Just the characteristics this character possess
        /// </summary>
        public List<Characteristic> Characteristics {
            get {
                // Compares exact runtime types, so a subclass of Characteristic would not be
                // included. ToList builds a new list on each read, so adding to the result does
                // not change stats.
                return stats.Where(s => s.GetType().Equals(typeof(Characteristic))).Select(s => s as Characteristic).ToList();
            }
        }
        /// <summary>
        /// Just the basic and advanced skills this character possess
        /// </summary>
        public List<AdvancedSkills> Advances {
            get {
                // Same exact-type filter as Characteristics, giving a fresh list of AdvancedSkills
                // entries on each read.
                return stats.Where(s => s.GetType().Equals(typeof(AdvancedSkills))).Select(s => s as AdvancedSkills).ToList();
            }
        }

        public IEnumerable<AdvancedSkills> MeleeSkills {
            get {
                // Case-sensitive substring match on the name, so both "Melee (Basic)" and "Melee"
                // match, as would any later skill such as "Melee (Fencing)".
                return Advances.Where(s => s.Name.Contains("Melee"));
            }
        }

        public IEnumerable<AdvancedSkills> RangedSkills {
            get {
                return Advances.Where(s => s.Name.Contains("Ranged"));
            }
        }

        /// <summary>
        /// a list of possible skills from the predefined list
        /// </summary>
        public IEnumerable<string> PossibleSkills {
            get {
                // Here AdvancedSkills resolves to the static dictionary below, not the type. Each
                // entry becomes "name,characteristic", for example "Heal,Int".
                return AdvancedSkills.Select(p => p.Key + "," + p.Value);
            }
        }

        /// <summary>
        /// Get the standard characteristics and basic skills for an actor
        /// </summary>
        /// <param name="actor"></param>
        /// <returns></returns>
        public static List<IStat> StandardStats(IActor actor)
        {
            // Characteristics must be added before skills, because each skill looks up its
            // characteristic in this same list with First. A missing name would make First throw
            // InvalidOperationException.
            List<IStat> stats = new List<IStat>();

            //defines our standard characteristics
            stats.Add(new Characteristic("WS", actor));
            stats.Add(new Characteristic("BS", actor));
            stats.Add(new Characteristic("S", actor));
            stats.Add(new Characteristic("T", actor));
            stats.Add(new Characteristic("I", actor));
            stats.Add(new Characteristic("Ag", actor));
            stats.Add(new Characteristic("Dex", actor));
            stats.Add(new Characteristic("Int", actor));
            stats.Add(new Characteristic("WP", actor));
            stats.Add(new Characteristic("Fel", actor));

            //defines our standard skills
            stats.Add(new AdvancedSkills("Art", stats.First(s => s.Name == "Dex") as Characteristic));
            stats.Add(new AdvancedSkills("Athletics", stats.First(s => s.Name == "Ag") as Characteristic));
            stats.Add(new AdvancedSkills("Bribery", stats.First(s => s.Name == "Fel") as Characteristic));
            stats.Add(new AdvancedSkills("Charm", stats.First(s => s.Name == "Fel") as Characteristic));
            stats.Add(new AdvancedSkills("Charm Animal", stats.First(s => s.Name == "WP") as Characteristic));
            stats.Add(new AdvancedSkills("Climb", stats.First(s => s.Name == "S") as Characteristic));
            stats.Add(new AdvancedSkills("Cool", stats.First(s => s.Name == "WP") as Characteristic));
            stats.Add(new AdvancedSkills("Consume Alchol", stats.First(s => s.Name == "T") as Characteristic));
            stats.Add(new AdvancedSkills("Dodge", stats.First(s => s.Name == "Ag") as Characteristic));
            stats.Add(new AdvancedSkills("Drive", stats.First(s => s.Name == "Ag") as Characteristic));
            stats.Add(new AdvancedSkills("Endurance", stats.First(s => s.Name == "T") as Characteristic));
            stats.Add(new AdvancedSkills("Entertain", stats.First(s => s.Name == "Fel") as Characteristic));
            stats.Add(new AdvancedSkills("Gamble", stats.First(s => s.Name == "Int") as Characteristic));
            stats.Add(new AdvancedSkills("Gossip", stats.First(s => s.Name == "Fel") as Characteristic));
            stats.Add(new AdvancedSkills("Haggle", stats.First(s => s.Name == "Fel") as Characteristic));
            stats.Add(new AdvancedSkills("Intimidate", stats.First(s => s.Name == "S") as Characteristic));
            stats.Add(new AdvancedSkills("Intution", stats.First(s => s.Name == "I") as Characteristic));
            stats.Add(new AdvancedSkills("Leadership", stats.First(s => s.Name == "Fel") as Characteristic));
            stats.Add(new AdvancedSkills("Melee (Basic)", stats.First(s => s.Name == "WS") as Characteristic));
            stats.Add(new AdvancedSkills("Melee", stats.First(s => s.Name == "WS") as Characteristic));
            stats.Add(new AdvancedSkills("Navigation", stats.First(s => s.Name == "I") as Characteristic));
            stats.Add(new AdvancedSkills("Outdoor Survival", stats.First(s => s.Name == "Int") as Characteristic));
            stats.Add(new AdvancedSkills("Perception", stats.First(s => s.Name == "I") as Characteristic));
            stats.Add(new AdvancedSkills("Ride", stats.First(s => s.Name == "Ag") as Characteristic));
            stats.Add(new AdvancedSkills("Row", stats.First(s => s.Name == "S") as Characteristic));
            stats.Add(new AdvancedSkills("Stealth", stats.First(s => s.Name == "Ag") as Characteristic));
            stats.Add(new AdvancedSkills("Ranged (Basic)", stats.First(s => s.Name == "BS") as Characteristic));

            return stats;

        }

        public void AddSkill(string name, string basic)
        {
            // basic must equal the Name of an existing stat, otherwise First throws. If it names a
            // skill rather than a Characteristic, the as cast passes null. No check stops
            // duplicate skill names.
            stats.Add(new AdvancedSkills(name, stats.First(s => s.Name == basic) as Characteristic));
            this.OnPropertyChangedNamed("Stats");
        }




        /// <summary>
        /// the name to display to the user
        /// </summary>
        public string Name { get; set; }


        /// <summary>
        /// Predefined Advanced Skills, all basic skills are created per actor
        /// </summary>
        public static Dictionary<string, string> AdvancedSkills = new Dictionary<string, string>()
        {
            {"Evaluate","Int"}, {"Heal","Int"}, {"Language","Int"}, {"Lore","Int"}, {"Melee","WS"},
            {"Entertain","Fel"},{"Channelling","WP"}, {"Art","Dex"}, {"Animal Training","Int"},{"Perform","Ag"},
            {"Pick Lock","Dex"}, {"Play","Dex"},{"Pray","Fel"}, {"Ranged","BS"}, {"Research","Int"}, {"Ride","Ag"},
            {"Sail","Ag"},{"Secret Signs","Ag"}, {"Set Trap","Dex"},  {"Slight of hand","Dex"}, {"Stealth","Ag"},
            {"Swim","S"}, {"Track","I"}, {"Trade","Dex"}
        };

        /// <summary>
        /// Raised when properties change
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Uses the calling member's name as the property name, so it only fits calls made from
        /// inside a property.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string name = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Takes the property name explicitly; the Add and turn methods use this one because the
        /// caller's name would be the method's name, not the property's.
        /// </summary>
        protected void OnPropertyChangedNamed(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }


        /// <summary>
        /// what actions can this character do
        /// </summary>
        /// <returns></returns>
        public List<string> PossibleActions()
        {
            // Each string matches a case label in StartAction; changing one without the other
            // makes StartAction return Guid.Empty for it.
            return new List<string>() { "Standard Test", "Extended Test", "Opposed Test", "Melee","Ranged","Critical","Suffer wounds" };
        }

        /// <summary>
        /// Start an action using overridable names from PossibleActions()
        /// </summary>
        /// <param name="action"></param>
        public Guid StartAction(string action, string description)
        {
            // Every case replaces a blank or whitespace description with a default, builds the
            // action with this actor, appends it to Game.Actions and returns its ID. An unknown
            // name adds nothing.
            switch (action)
            {
                case "Standard Test":
                    if (string.IsNullOrWhiteSpace(description))
                    {
                        description = "a standard Test";
                    }
                    StandardAction standardAction = new StandardAction(description, this);
                    Game.Actions.Add(standardAction);
                    return standardAction.ID;
                case "Extended Test":
                    if (string.IsNullOrWhiteSpace(description))
                    {
                        description = "a extended Test";
                    }
                    ExtendedAction extendedAction = new ExtendedAction(description, this);
                    Game.Actions.Add(extendedAction);
                    return extendedAction.ID;
                case "Opposed Test":
                    if (string.IsNullOrWhiteSpace(description))
                    {
                        description = "a opposed Test";
                    }
                    OpposedAction opposedAction = new OpposedAction(description, this);
                    Game.Actions.Add(opposedAction);
                    return opposedAction.ID;
                case "Melee":
                    if (string.IsNullOrWhiteSpace(description))
                    {
                        description = "Standard Melee: ";
                    }
                    MeleeAction meleeAction = new MeleeAction(description, this);
                    Game.Actions.Add(meleeAction);
                    return meleeAction.ID;
                case "Ranged":
                    if (string.IsNullOrWhiteSpace(description))
                    {
                        description = "Standard Range ";
                    }
                    RangeAction rangeAction = new RangeAction(description, this);
                    Game.Actions.Add(rangeAction);
                    return rangeAction.ID;
                case "Critical":
                    if (string.IsNullOrWhiteSpace(description))
                    {
                        description = " critical recieved ";
                    }
                    // The critical and wound actions take the actor before the description, unlike
                    // the other action types.
                    InflictCriticalAction inflictCriticalAction = new InflictCriticalAction(this, description);
                    Game.Actions.Add(inflictCriticalAction);
                    return inflictCriticalAction.ID;
                case "Suffer wounds":
                    if (string.IsNullOrWhiteSpace(description))
                    {
                        description = " wounds suffered ";
                    }
                    SufferWoundsAction sufferWoundsAction = new SufferWoundsAction(this, description,false,0);
                    Game.Actions.Add(sufferWoundsAction);
                    return sufferWoundsAction.ID;
            }
            // Reached only when action matches no case label.
            return Guid.Empty;
        }

        /// <summary>
        /// Get all actions heppening involving this character
        /// </summary>
        public List<IAction> Actions
        {
            get
            {
                // Scans the whole game action list on every read and returns a new list each time.
                return Game.Actions.Where(a => a.Actors.Contains(this)).ToList();
            }
        }

        /// <summary>
        /// the bonus the actor has when participating in actions. 
        /// </summary>
        public int Advantage { get; set; }

        /// <summary>
        /// All weps stats this character has (Melee and ranged)
        /// </summary>
        public List<IWep> Weps
        {
            get
            {
                return weps;
            }
        }

        /// <summary>
        /// All armour this character is wearing
        /// </summary>
        public List<IArmour> Armour
        {
            get
            {
                return armour;
            }
        }

        public List<String> AvailableWeps
        {
            get
            {
                // Only names from StandardWep.MeleeWeps are offered.
                return StandardWep.MeleeWeps.Select(a => a.Name).ToList();
            }
        }

        public List<String> AvailableConditions
        {
            get
            {
                return ConditionProvider.AllConditons(this).Select(c => c.Name).ToList();
            }
        }

        public void AddWep(String name)
        {
            // name must match a name in StandardWep.MeleeWeps or First throws. Adding the same
            // weapon twice is allowed.
            weps.Add(StandardWep.MeleeWeps.First(a => a.Name == name));
            this.OnPropertyChangedNamed("Weps");
        }

        public List<String> AvailableArmour
        {
            get
            {
                return RPGHelper.Armour.Armour.GetArmours().Select(a => a.Name).ToList();
            }
        }

        public void AddArmour(String name)
        {
            // An unknown name makes First throw before anything changes.
            IArmour newArmour = RPGHelper.Armour.Armour.GetArmours().First(a => a.Name == name);
            // The new armour is accepted only if no worn armour on the same Layer has a piece at a
            // Postion used by one of its pieces. For example, a worn layer 1 piece on the same
            // position as one of the new layer 1 armour's pieces makes the Join non-empty, so it
            // is rejected. Armour on another layer is accepted.
            if (!Armour.Where(a => a.Layer == newArmour.Layer).SelectMany(a => a.Pieaces).Join(newArmour.Pieaces, o => o.Postion, n => n.Postion, (k, c) => k).Any())
            {
                this.Armour.Add(newArmour);

            }
            // Raised whether or not the armour was added.
            this.OnPropertyChangedNamed("Armour");
        }

        public void AddCondition(ICondition con)
        {
            // Conditions are kept unique by Name: a repeat calls Stack on the held one, and the
            // passed object is not stored.
            if (conditions.Any(c => c.Name == con.Name))
            {
                conditions.First(c => c.Name == con.Name).Stack();
            }
            else
            {
                conditions.Add(con);
            }
            this.OnPropertyChangedNamed("Conditions");
        }

        /// <summary>
        /// Starts true, so the first EndTurn call runs EndGo on each condition.
        /// </summary>
        private bool turnStarted = true;

        public void EndTurn()
        {
            // The guard makes repeated EndTurn calls do nothing until StartTurn runs, and it
            // notifies only when the state actually changes.
            if (turnStarted == true)
            {
                // Iterates a copy so that changes to conditions made during EndGo do not break the
                // enumeration.
                foreach (ICondition c in new List<ICondition>(conditions))
                {
                    c.EndGo();
                }
                turnStarted = false;
                this.OnPropertyChangedNamed("TurnStarted");
            }
        }

        public void StartTurn()
        {
            // Mirrors EndTurn, but the notification below is raised even when the turn had already
            // started.
            if (turnStarted == false)
            {
                // Iterates a copy for the same reason as in EndTurn.
                foreach (ICondition c in new List<ICondition>(conditions))
                {
                    c.StartGo();
                }
                turnStarted = true;
            }
            this.OnPropertyChangedNamed("TurnStarted");
        }

        /// <summary>
        /// Game and the raw arrays are not written out. The lists are stored as arrays under the
        /// same names the deserialization constructor reads.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", this.Name, typeof(string));
            info.AddValue("Advantage", this.Advantage, typeof(int));
            info.AddValue("TurnStarted", this.TurnStarted, typeof(bool));
            info.AddValue("Stats", this.stats.ToArray(), typeof(object));
            info.AddValue("Weps", this.weps.ToArray(), typeof(object));
            info.AddValue("Armour", this.armour.ToArray(), typeof(object));
            info.AddValue("Conditions", this.conditions.ToArray(), typeof(object));
        }

        /// <summary>
        /// Only scalar values are restored here; the list fields stay null until
        /// SetValuesOnDeserialized runs.
        /// </summary>
        public Standard(SerializationInfo info, StreamingContext context)
        {
            this.Name = (string)info.GetValue("Name", typeof(string));
            this.Advantage = (int)info.GetValue("Advantage", typeof(int));
            this.turnStarted = (bool)info.GetValue("TurnStarted", typeof(bool));

            //these all get set in OnDeserialised where we construct things again
            this.rawStats = info.GetValue("Stats", typeof(object)) as IStat[];
            this.rawWeps = info.GetValue("Weps", typeof(object)) as IWep[];
            this.rawArmour = info.GetValue("Armour", typeof(object)) as IArmour[];
            this.rawConditions = info.GetValue("Conditions", typeof(object)) as ICondition[];
        }

        /// <summary>
        /// These four arrays are used only to pass data from the deserialization constructor to
        /// SetValuesOnDeserialized.
        /// </summary>
        private IStat[] rawStats;

        private IWep[] rawWeps;

        private IArmour[] rawArmour;

        private ICondition[] rawConditions;

        [OnDeserialized]
        private void SetValuesOnDeserialized(StreamingContext context)
        {
            //for the basic stats we need to set the actor so it knwos how to get the correct value (its up to the actor to determine how to calculate value)
            this.stats = new List<IStat>(rawStats);
            foreach (IStat s in stats)
            {
                s.SetActor(this);
            }


            // Weapons and armour are not given the actor back; only stats and conditions get
            // SetActor.
            this.weps = new List<IWep>(rawWeps);


            this.armour = new List<IArmour>(rawArmour);
            this.conditions = new List<ICondition>(rawConditions);
            // Conditions need the actor again so that StartGo and EndGo act on this character
            // after loading.
            foreach (ICondition c in conditions)
            {
                c.SetActor(this);
            }
        }

        /// <summary>
        /// Read-only; changed only by StartTurn, EndTurn and deserialization.
        /// </summary>
        public bool TurnStarted { get => turnStarted;}
    }
}
