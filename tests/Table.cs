/*
 * Drives a game the way a player would, with every value passed as text. Each helper either reads
 * state from the shared Game or adds an action, submits named inputs to it and then runs it with
 * TakeAction. Start and Queued return an action's Guid, which is what Give, Open, Critical and the
 * Take calls all work on. Melee and Ranged each call TakeAction twice: once after the opponent is
 * named, and again after the remaining inputs are given.
 */
using System;
using System.Linq;
using RPGHelper.Game;
using RPGHelper.Game.Services;

namespace RPGHelperTests
{
    /// <summary>
    /// Plays a game the way a front end does: through Game and its PlayerService, every input given as text.
    /// </summary>
    class Table
    {
        /// <summary>
        /// Every helper works on this single Game, so characters and actions made in one call are
        /// visible to all the later calls.
        /// </summary>
        public readonly Game Game = new Game();
        public PlayerService Players => Game.PlayerService;

        /// <summary>Makes a character and sets characteristics given as "WS=41".</summary>
        public Guid Card(string name, params string[] stats)
        {
            Game.NewActor(name);
            var card = Game.GetPlayerCard(name);
            // Each entry is split on '=', so "WS=41" gives name "WS" and value 41; an entry
            // without '=' fails at stat[1], and a non-numeric value makes int.Parse throw.
            foreach (var stat in stats.Select(s => s.Split('=')))
            {
                Players.SetOriginalStat(card, int.Parse(stat[1]), StatId(card, stat[0]));
            }
            return card;
        }
        /// <summary>
        /// First throws if no stat on the card has exactly this name.
        /// </summary>
        public Guid StatId(Guid card, string stat) => Players.GetStats(card).First(s => s.Name == stat).ID;
        public int Stat(Guid card, string stat) => Players.GetStats(card).First(s => s.Name == stat).Value;
        /// <summary>
        /// Adds the Number of every condition named "Wound", so Wound conditions of 2 and 3 give 5,
        /// and no wounds give 0.
        /// </summary>
        public int Wounds(Guid card) => Players.GetConditions(card).Where(c => c.Name == "Wound").Sum(c => c.Number);

        public Guid Start(Guid card, string action)
        {
            Players.AddAction(card, action, "");
            // Treats the last action in GetActions as the one just added.
            return Game.GetActions().Last().Guid;
        }
        /// <summary>
        /// Picks the most recent action whose description contains the text (case-sensitive) and
        /// throws if there is none.
        /// </summary>
        public Guid Queued(string description) => Game.GetActions().Last(a => a.Description.Contains(description)).Guid;
        public void Give(Guid action, string input, params string[] values) => Game.SubmitInput(action, input, values.ToList());
        /// <summary>
        /// An action counts as still needing input while it lists any inputs.
        /// </summary>
        public bool Open(Guid action) => Game.GetActionInputs(action).Any();
        public string Log => string.Join("\n", Game.AdventureLog());

        /// <summary>Runs a Standard Test of a skill at a difficulty.</summary>
        public Guid Standard(Guid card, string skill, string roll, string difficulty = "Challenging")
        {
            var id = Start(card, "Standard Test");
            Give(id, "Test Difficulty", difficulty);
            Give(id, "Test Roll", roll);
            Give(id, "Test Skill", skill);
            Game.TakeAction(id);
            return id;
        }

        /// <summary>Runs both steps of a Melee action, both sides on Melee (Basic) at Challenging.</summary>
        public Guid Melee(Guid attacker, string defender, string attackWep, string attackRoll, string defendWep, string defendRoll,
            string attackAdvantage = "0", string defendAdvantage = "0")
        {
            var id = Start(attacker, "Melee");
            Give(id, "Opponenet", defender);
            // The first TakeAction comes after only the opponent is given; the remaining inputs
            // are submitted before the second TakeAction.
            Game.TakeAction(id);
            Give(id, "Attackers advantage", attackAdvantage);
            Give(id, "Attackers Skill", "Melee (Basic)");
            Give(id, "Attackers Roll", attackRoll);
            Give(id, "Attackers Wep", attackWep);
            Give(id, "Defenders advantage", defendAdvantage);
            Give(id, "Defenders Skill", "Melee (Basic)");
            Give(id, "Defenders Roll", defendRoll);
            Give(id, "Defenders Wep", defendWep);
            Give(id, "Test Difficulty", "Challenging");
            Give(id, " Defence Test Difficulty", "Challenging");
            Game.TakeAction(id);
            return id;
        }

        /// <summary>Runs both steps of a Ranged action.</summary>
        public Guid Ranged(Guid shooter, string target, string wep, string roll, string location, params string[] difficulty)
        {
            var id = Start(shooter, "Ranged");
            Give(id, "Opponenet", target);
            Give(id, "Weapon", wep);
            Game.TakeAction(id);
            // All the difficulty strings go in as one value list for this input.
            Give(id, "Range Difficulty", difficulty);
            Give(id, "Range Roll", roll);
            Give(id, "Range Skill", "Ranged (Basic)");
            Give(id, "Range Helper", "10");
            Give(id, "Defenders Wep", "Unarmed");
            Give(id, "Location", location);
            Game.TakeAction(id);
            return id;
        }

        /// <summary>Ends the character's turn and runs the burning wounds it queues.</summary>
        public void Burn(Guid card, string roll, string location)
        {
            // StartTurn comes before EndTurn; the burning action is then found by its description.
            Players.StartTurn(card);
            Players.EndTurn(card);
            var burning = Queued("burning");
            Give(burning, "Test Roll", roll);
            Give(burning, "Location", location);
            Game.TakeAction(burning);
        }

        /// <summary>Runs a critical action, queued or started, from its location and critical rolls.</summary>
        public void Critical(Guid action, string locationRoll, string criticalRoll, bool sacrificeArmour)
        {
            Give(action, "Location Roll", locationRoll);
            Give(action, "Critical Roll", criticalRoll);
            // bool.ToString submits "True" or "False".
            Give(action, "Sacrifice Armour", sacrificeArmour.ToString());
            Game.TakeAction(action);
        }
    }
}
