/*
 * Gives callers card-ID access to player actions. Each public method finds the game's PlayerCard
 * by ID and forwards the call with the remaining arguments. Card IDs come from Game.GetPlayerCard,
 * so a caller gets an ID there before using this service, and IDs from before a LoadGame stop
 * resolving once the cards are cleared.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using RPGHelper.Game.DTO;

namespace RPGHelper.Game.Services
{
    public class PlayerService
    {
        private Game game;

        public PlayerService(Game game)
        {
            this.game = game;
        }

        /// <summary>
        /// This is a linear search over the game's cards. An unknown ID throws
        /// InvalidOperationException from First, and that applies to every method below.
        /// </summary>
        private PlayerCard GetPlayerCard(Guid id)
        {
            return game.PlayerCards.First(pc => pc.ID == id);
        }
        public string GetActor(Guid id)
        {
            return GetPlayerCard(id).GetActor();
        }

        /// <summary>
        /// The card ID comes first and the stat ID last here, while PlayerCard takes the new value
        /// before the stat ID.
        /// </summary>
        public void SetOriginalStat(Guid id, int newValue, Guid statID)
        {
            GetPlayerCard(id).SetOriginalStat(newValue, statID);
        }
        public void SetAdvanceStat(Guid id, int newValue, Guid statID)
        {
            GetPlayerCard(id).SetAdvanceStat(newValue, statID);
        }
        public void SetAdvanceStatSpecial(Guid id, string newValue, Guid statId)
        {
            GetPlayerCard(id).SetAdvanceStatSpecial(newValue, statId);
        }
        public List<Stat> GetStats(Guid id)
        {
            return GetPlayerCard(id).GetStats();
        }
        /// <summary>
        /// The result stays a lazy query over the actor's current actions.
        /// </summary>
        public IEnumerable<Tuple<Guid, string>> GetActions(Guid id)
        {
            return GetPlayerCard(id).GetActions();
        }

        public IEnumerable<string> GetPossibleSkills(Guid id)
        {
            return GetPlayerCard(id).GetPossibleSkills();
        }

        public void AddSkill(Guid id, string skill, string basic)
        {
            GetPlayerCard(id).AddSkill(skill, basic);
        }

        public IEnumerable<string> GetPossibleActions(Guid id)
        {
            return GetPlayerCard(id).GetPossibleActions();
        }

        public void AddAction(Guid id, string action, string description)
        {
            GetPlayerCard(id).AddAction(action, description);
        }

        /// <summary>
        /// actionId is looked up in the game's shared action list, not only among this card's
        /// actor's actions.
        /// </summary>
        public List<Input> GetActionInputs(Guid id, Guid actionId)
        {
            return GetPlayerCard(id).GetActionInputs(actionId);
        }
        public List<Weapon> GetWeapons(Guid id)
        {
            return GetPlayerCard(id).GetWeapons();
        }
        public void AddWeapon(Guid id, string wep)
        {
            GetPlayerCard(id).AddWeapon(wep);
        }
        public List<string> GetPossibleWeapons(Guid id)
        {
            return GetPlayerCard(id).GetPossibleWeapons();
        }
        public void AddArmour(Guid id, string name)
        {
            GetPlayerCard(id).AddArmour(name);
        }
        public List<String> GetPossibleArmour(Guid id)
        {
            return GetPlayerCard(id).GetPossibleArmour();
        }
        public List<ArmourPieace> GetArmour(Guid id)
        {
            return GetPlayerCard(id).GetArmour();
        }

        /// <summary>
        /// Throws when the name matches no condition available to the card's actor.
        /// </summary>
        public void AddCondition(Guid id, string name)
        {
            GetPlayerCard(id).AddCondition(name);
        }
        public List<String> GetPossibleConditions(Guid id)
        {
            return GetPlayerCard(id).GetPossibleConditions();
        }
        public List<Condition> GetConditions(Guid id)
        {
            return GetPlayerCard(id).GetConditions();
        }
        /// <summary>
        /// The three turn methods only forward to the card, which forwards to its actor.
        /// </summary>
        public bool TurnStarted(Guid id)
        {
            return GetPlayerCard(id).TurnStarted();
        }
        public void StartTurn(Guid id)
        {
            GetPlayerCard(id).StartTurn();
        }
        public void EndTurn(Guid id)
        {
            GetPlayerCard(id).EndTurn();
        }
    }
}
