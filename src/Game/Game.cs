/*
 * Holds one game session: its actors, running actions, recorded effects and the player cards built
 * over actors. Changes to any of the three observable collections, or to a property of an actor
 * added through AddActor, are passed to every registered listener through NoifyGameHasUpdated.
 * Player cards are created on demand by GetPlayerCard, and PlayerService finds them by card ID.
 * SaveGame writes effects and each actor as SOAP files in a folder, and LoadGame reads them back,
 * replacing the effects and rebuilding the actors.
 */
using System;
using System.IO;
using System.Linq;
using RPGHelper.Actors;
using RPGHelper.Stats;
using RPGHelper.Actions;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using RPGHelper.Game.Services;
using RPGHelper.Game.DTO;
using RPGHelper.Conditions;
using RPGHelper.Actions.Effects;
using RPGHelper.Weps;
using RPGHelper.Armour;

namespace RPGHelper.Game
{
    public class Game
    {
        /// <summary>
        /// Each collection gets its change handler before anything is added, so every later add or
        /// remove notifies listeners.
        /// </summary>
        public Game()
        {
            Actors = new ObservableCollection<IActor>();
            Actors.CollectionChanged += Actors_CollectionChanged;
            PlayerCards = new List<PlayerCard>();

            Actions = new ObservableCollection<IAction>();
            Actions.CollectionChanged += Actions_CollectionChanged;

            Effects = new ObservableCollection<IEffect>();
            Effects.CollectionChanged += Effects_CollectionChanged;
            PlayerService = new PlayerService(this);

            // The listener list is created last. The collections start empty, so no notification
            // runs before it exists.
            listners = new List<IGameListner>();
        }

        private void Effects_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            NoifyGameHasUpdated();
        }

        private void Actions_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            NoifyGameHasUpdated();
        }

        /// <summary>
        /// All three collection handlers do the same thing: they tell the listeners that the game
        /// changed, whatever the kind of change.
        /// </summary>
        private void Actors_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            NoifyGameHasUpdated();
        }

        public ObservableCollection<IActor> Actors { get; set; }
        public PlayerService PlayerService { get; private set; }
        public ObservableCollection<IAction> Actions { get; set; }
        public ObservableCollection<IEffect> Effects{ get; set; }
        public List<PlayerCard> PlayerCards { get; set; }
        public PlayerService GetPlayerService()
        {
            return PlayerService;
        }
        /// <summary>
        /// A name already used by an actor is ignored, so names made here stay distinct. A new name
        /// becomes a Standard actor tied to this game.
        /// </summary>
        public void NewActor(string name)
        {
            if (!Actors.Any(a => a.Name == name))
            {
                var newActor = new Standard(name, this);
                AddActor(newActor);
            }
        }
        /// <summary>
        /// Adding the actor fires the collection notification. After that, the subscription makes
        /// each later property change of the actor notify the listeners as well.
        /// </summary>
        public void AddActor(IActor actor)
        {
            Actors.Add(actor);
            actor.PropertyChanged += Actor_PropertyChanged;
        }
        private void Actor_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            NoifyGameHasUpdated();
        }
        private List<IGameListner> listners;
        /// <summary>
        /// Listeners are called in registration order. The same listener registered twice is called
        /// twice.
        /// </summary>
        public void RegisterListner(IGameListner gs)
        {
            listners.Add(gs);
        }
        private void NoifyGameHasUpdated()
        {
            foreach (var listner in listners)
            {
                listner.GameUpdate();
            }
        }
        public List<string> GetAvailaibleActors()
        {
            return Actors.Select(a => a.Name).ToList();
        }
        public List<ActionListItem> GetActions()
        {
            return ActionListItem.GetItems(Actions.ToList());
        }

        /// <summary>
        /// Returns the ID of the existing card for the actor's name, and creates the card the first
        /// time that name is asked for. An unknown name gives Guid.Empty and creates nothing.
        /// </summary>
        public Guid GetPlayerCard(string name)
        {
            Guid retval = Guid.Empty;
            if (PlayerCards.Any(pc => pc.Actor == name))
            {
                retval = PlayerCards.First(pc => pc.Actor == name).ID;
            }
            else if (Actors.Any(pc => pc.Name == name))
            {
                PlayerCards.Add(new PlayerCard(this, Actors.First(pc => pc.Name == name)));
                retval = PlayerCards.First(pc => pc.Actor == name).ID;
            }
            return retval;
        }
        /// <summary>
        /// First throws InvalidOperationException when no action has the ID.
        /// </summary>
        public List<DTO.Input> GetActionInputs(Guid id)
        {
            return Actions.First(a => a.ID == id).ActionInputs.Select(a => DTO.Input.GetInput(a)).ToList();
        }

        /// <summary>
        /// Sets the named input's values and submits only that input to the action. Completed
        /// actions and unknown input names are skipped, but listeners are notified in every case.
        /// An unknown action ID throws from First.
        /// </summary>
        public void SubmitInput(Guid actionID, string name, List<string> values)
        {
            var action = Actions.First(a => a.ID == actionID);
            if (!action.Completed)
            {
                if (action.ActionInputs.Any(i => i.Name == name))
                {
                    var input = action.ActionInputs.First(i => i.Name == name);
                    DTO.Input.SetInput(input, values);
                    action.SubmitTestInputs(new List<IInput>() { input });
                }
            }
            NoifyGameHasUpdated();
        }
        /// <summary>
        /// Listeners hear about it only when the action was still open and its test ran.
        /// </summary>
        public void TakeAction(Guid id)
        {
            var action = Actions.First(a => a.ID == id);
            if (!action.Completed)
            {
                action.TakeTest();
                NoifyGameHasUpdated();
            }
        }

        /// <summary>
        /// The log is each effect's description, in collection order.
        /// </summary>
        public List<string> AdventureLog()
        {
            return Effects.Select(e => e.Description).ToList();
        }

        /// <summary>
        /// With no usable name given, the folder is named after the current local time in
        /// seconds-minutes-hours day-month-year order. A relative name resolves against the current
        /// directory.
        /// </summary>
        public void SaveGame(string folderNameChoice = null)
        {
            var folderName = DateTime.Now.ToString("ss-mm-HH dd-MM-yyyy");
            if(!string.IsNullOrWhiteSpace(folderNameChoice))
            {
                folderName = folderNameChoice;
            }
            // CreateDirectory does nothing when the folder already exists, so saving again under
            // the same name overwrites the files inside it.
            Directory.CreateDirectory(folderName);
            ExprotEffects(folderName);
            ExprotPlayers(folderName);
        }

        /// <summary>
        /// All effects are written as one array in Effects.xml; File.Create truncates any earlier
        /// file of that name.
        /// </summary>
        private void ExprotEffects(string folderName)
        {
            var fileName = Path.Combine(folderName, "Effects.xml");
            var formatter = new SoapFormatter();
            using (var fs = File.Create(fileName))
            {
                formatter.Serialize(fs, Effects.ToArray());
            }
        }

        private void ExprotPlayers(string folderName)
        {
            // Each actor is written to Players/<actor name>.xml, so the file names follow the
            // actor names.
            Directory.CreateDirectory(Path.Combine(folderName, "Players"));
            foreach (var ply in Actors)
            {
                ExportPlayer(ply, folderName);
            }
        }
        
        private void ExportPlayer(IActor actor, string folderName)
        {
            var fileName = Path.Combine(folderName, "Players", actor.Name + ".xml");
            var formatter = new SoapFormatter();
            using (var fs = File.Create(fileName))
            {
                formatter.Serialize(fs, actor);
            }
        }


        /// <summary>
        /// Effects are read first, then players. The final notification comes after both, although
        /// clearing and adding actors along the way also notify listeners.
        /// </summary>
        public void LoadGame(string folder)
        {
            ImportEffects(folder);
            ImportPlayers(Path.Combine(folder, "Players"));
            NoifyGameHasUpdated();
        }

        /// <summary>
        /// The loaded array replaces the Effects property with a new collection, not the contents
        /// of the old one.
        /// </summary>
        private void ImportEffects(string folder)
        {
            var fileName = Path.Combine(folder, "Effects.xml");
            // The same SavedGameTypes instance type serves as binder and surrogate selector, so
            // every type named in the file is checked both ways.
            var formatter = new SoapFormatter() { Binder = new SavedGameTypes(), SurrogateSelector = new SavedGameTypes() };
            object effectsObject;
            using (var fs = File.OpenRead(fileName))
            {
                effectsObject = formatter.Deserialize(fs);
            }
            Effects = new ObservableCollection<IEffect>(effectsObject as IEffect[]);
        }
        
        /// <summary>
        /// Clearing the cards means card IDs handed out before the load no longer resolve.
        /// GetPlayerCard makes fresh ones for the loaded actors.
        /// </summary>
        private void ImportPlayers(string folder)
        {
            Actors.Clear();
            PlayerCards.Clear();
            foreach(var file in Directory.GetFiles(folder, "*.xml"))
            {
               ImportPlayer(file);
            }
        }
        /// <summary>
        /// The actor gets this game as its Game before AddActor subscribes to its property changes.
        /// </summary>
        private void ImportPlayer(string fileName)
        {
            var formatter = new SoapFormatter() { Binder = new SavedGameTypes(), SurrogateSelector = new SavedGameTypes() };
            object actorObj;
            using (var fs = File.OpenRead(fileName))
            {
                actorObj = formatter.Deserialize(fs);
            }
            var aObj = actorObj as IActor;
            aObj.Game = this;
            AddActor(aObj);
        }

        /// <summary>
        /// A saved game holds only this library's own types, their arrays, strings and primitives, so a save file
        /// naming any other type is refused before anything of that type is made. Mono looks up the framework's own
        /// types without asking the binder, but it asks the surrogate selector about every type that it reads.
        /// </summary>
        private class SavedGameTypes : SerializationBinder, ISurrogateSelector
        {
            /// <summary>
            /// Only the simple assembly name is compared, so version and culture in the stored name
            /// do not matter. The type name is then looked up inside this assembly.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                var own = typeof(Game).Assembly;
                var type = new System.Reflection.AssemblyName(assemblyName).Name == own.GetName().Name ? own.GetType(typeName) : null;
                if (type == null)
                {
                    throw new SerializationException("A saved game holds no " + typeName);
                }
                return type;
            }

            /// <summary>
            /// The check applies to an array's element type, and returning null lets a permitted
            /// type be read the normal way without a surrogate.
            /// </summary>
            public ISerializationSurrogate GetSurrogate(Type type, StreamingContext context, out ISurrogateSelector selector)
            {
                selector = null;
                var element = type.IsArray ? type.GetElementType() : type;
                if (element.Assembly != typeof(Game).Assembly && !element.IsPrimitive && element != typeof(string))
                {
                    throw new SerializationException("A saved game holds no " + type);
                }
                return null;
            }

            /// <summary>
            /// This selector stands alone: chaining is ignored and there is no next selector.
            /// </summary>
            public void ChainSelector(ISurrogateSelector selector) { }

            public ISurrogateSelector GetNextSelector() { return null; }
        }
    }
}
