using System;
using System.IO;
using System.Linq;
using RPGHelper.Actors;
using RPGHelper.Stats;
using RPGHelper.Actions;
using System.Collections.Generic;
using System.Collections.ObjectModel;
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
        public void NewActor(string name)
        {
            if (!Actors.Any(a => a.Name == name))
            {
                var newActor = new Standard(name, this);
                AddActor(newActor);
            }
        }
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
        public List<DTO.Input> GetActionInputs(Guid id)
        {
            return Actions.First(a => a.ID == id).ActionInputs.Select(a => DTO.Input.GetInput(a)).ToList();
        }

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
        public void TakeAction(Guid id)
        {
            var action = Actions.First(a => a.ID == id);
            if (!action.Completed)
            {
                action.TakeTest();
                NoifyGameHasUpdated();
            }
        }

        public List<string> AdventureLog()
        {
            return Effects.Select(e => e.Description).ToList();
        }

        public void SaveGame(string folderNameChoice = null)
        {
            var folderName = DateTime.Now.ToString("ss-mm-HH dd-MM-yyyy");
            if(!string.IsNullOrWhiteSpace(folderNameChoice))
            {
                folderName = folderNameChoice;
            }
            Directory.CreateDirectory(folderName);
            ExprotEffects(folderName);
            ExprotPlayers(folderName);
        }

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


        public void LoadGame(string folder)
        {
            ImportEffects(folder);
            ImportPlayers(Path.Combine(folder, "Players"));
            NoifyGameHasUpdated();
        }

        private void ImportEffects(string folder)
        {
            var fileName = Path.Combine(folder, "Effects.xml");
            var formatter = new SoapFormatter();
            object effectsObject;
            using (var fs = File.OpenRead(fileName))
            {
                effectsObject = formatter.Deserialize(fs);
            }
            Effects = new ObservableCollection<IEffect>(effectsObject as IEffect[]);
        }
        
        private void ImportPlayers(string folder)
        {
            Actors.Clear();
            PlayerCards.Clear();
            foreach(var file in Directory.GetFiles(folder, "*.xml"))
            {
               ImportPlayer(file);
            }
        }
        private void ImportPlayer(string fileName)
        {
            var formatter = new SoapFormatter();
            object actorObj;
            using (var fs = File.OpenRead(fileName))
            {
                actorObj = formatter.Deserialize(fs);
            }
            var aObj = actorObj as IActor;
            aObj.Game = this;
            AddActor(aObj);
        }
    }
}
