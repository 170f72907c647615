/*
 * Gives a view of one actor through a card with its own generated ID. It reads and changes the
 * actor's stats, skills, actions, weapons, armour, conditions and turn state, and turns the
 * results into DTO objects or plain strings. Game creates cards, and PlayerService finds them by
 * ID and forwards each call here. Action inputs are looked up in the game's shared Actions list,
 * which is why the card keeps a reference to the game.
 */
using System;
using System.Linq;
using RPGHelper.Weps;
using RPGHelper.Armour;
using RPGHelper.Stats;
using RPGHelper.Actors;
using RPGHelper.Conditions;
using System.Collections.Generic;
using RPGHelper.Game.DTO;

namespace RPGHelper.Game
{
    public class PlayerCard
    {
        private Game game;

        private IActor actor;

        private Guid id;
        /// <summary>
        /// Each card gets a new Guid, so cards rebuilt after a load have different IDs.
        /// </summary>
        public PlayerCard(Game game, IActor actor)
        {
            this.game = game;
            id = Guid.NewGuid();
            this.actor = actor;
            this.actor.PropertyChanged += Actor_PropertyChanged;
        }
        
        private void Actor_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Not read or set anywhere in this class.
        /// </summary>
        public string PlayerName { get; set; }
        public Guid ID { get => id; }
        public string Actor { get => actor.Name; }
        public string GetActor()
        {
            return Actor;
        }
        /// <summary>
        /// The stat is found by ID, and First throws when none matches. Its Original value is
        /// replaced with a new Number rather than changed in place.
        /// </summary>
        public void SetOriginalStat(int newValue, Guid id)
        {
            GetActorCurrent().Stats.First(s => s.ID == id).Original = new Number(newValue);
        }
        public void SetAdvanceStat(int newValue, Guid id)
        {
            GetActorCurrent().Stats.First(s => s.ID == id).Advanced = new Number(newValue);
        }

        /// <summary>
        /// A stat that is not AdvancedSkills is left unchanged without error. A missing ID still
        /// throws from First.
        /// </summary>
        public void SetAdvanceStatSpecial(string newValue, Guid id)
        {
            var stat = GetActorCurrent().Stats.First(s => s.ID == id) as AdvancedSkills;
            if (stat != null)
            {
                stat.Specialisation = newValue;
            }
        }
        public List<Stat> GetStats()
        {
            return GetActorCurrent().Stats.Select(s => Stat.GetStat(s)).ToList();
        }
        /// <summary>
        /// The query is lazy, so it reads the actor's actions again on each enumeration.
        /// </summary>
        public IEnumerable<Tuple<Guid,string>> GetActions()
        {
            return GetActorCurrent().Actions.Select(a => new Tuple<Guid, string>(a.ID, a.Description));
        }

        public IEnumerable<string> GetPossibleSkills()
        {
            return GetActorCurrent().PossibleSkills;
        }

        public void AddSkill(string skill, string basic)
        {
            GetActorCurrent().AddSkill(skill, basic);
        }

        public IEnumerable<string> GetPossibleActions()
        {
            return GetActorCurrent().PossibleActions();
        }

        public void AddAction(string action, string description)
        {
            GetActorCurrent().StartAction(action, description);
        }

        /// <summary>
        /// Looks in the game's whole Actions list by ID, not only at this actor's actions.
        /// </summary>
        public List<Input> GetActionInputs(Guid id)
        {
            return game.Actions.First(a => a.ID == id).ActionInputs.Select(i => Input.GetInput(i)).ToList();
        }

        /// <summary>
        /// Reads the actor field directly; GetActorCurrent returns the same field.
        /// </summary>
        public List<Weapon> GetWeapons()
        {
            return actor.Weps.Select(w => Weapon.GetWeapon(w)).ToList();
        }

        public List<string> GetPossibleWeapons()
        {
            return actor.AvailableWeps;
        }

        public void AddWeapon(string wep)
        {
            GetActorCurrent().AddWep(wep);
        }

        public List<String> GetPossibleArmour()
        {
            return actor.AvailableArmour;
        }

        public void AddArmour(string name)
        {
            GetActorCurrent().AddArmour(name);
        }

        /// <summary>
        /// The name must match a condition that ConditionProvider builds for this actor; otherwise
        /// First throws InvalidOperationException.
        /// </summary>
        public void AddCondition(string name)
        {
            GetActorCurrent().AddCondition(ConditionProvider.AllConditons(actor).First(c => c.Name == name));
        }

        public List<String> GetPossibleConditions()
        {
            return actor.AvailableConditions;
        }

        public List<DTO.Condition> GetConditions()
        {
            return actor.Conditions.Select(p => DTO.Condition.GetCondition(p)).ToList();
        }


        /// <summary>
        /// Flattens the pieces of every armour item into one list, in armour order and then in
        /// piece order.
        /// </summary>
        public List<ArmourPieace> GetArmour()
        {
            return actor.Armour.SelectMany(w => w.Pieaces).Select(p => ArmourPieace.GetArmourPieace(p)).ToList();
        }

        /// <summary>
        /// The turn methods pass straight through to the actor.
        /// </summary>
        public bool TurnStarted()
        {
            return actor.TurnStarted;
        }

        public void StartTurn()
        {
            actor.StartTurn();
        }
        public void EndTurn()
        {
            actor.EndTurn();
        }
        /// <summary>
        /// Returns the actor the card was built with.
        /// </summary>
        private IActor GetActorCurrent()
        {
            return actor;
        }
    }
}
