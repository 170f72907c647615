using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using RPGHelper.Game;

namespace RPGHelperExample
{
    /// <summary>
    /// A front end's part, and no more: it makes two characters, runs one melee from the dice the players typed in,
    /// prints the adventure log, then saves the game and loads it into a new one.
    /// </summary>
    static class Program
    {
        class UpdateCounter : IGameListner
        {
            public int Updates;
            public void GameUpdate() { Updates++; }
        }

        static void Main()
        {
            var game = new Game();
            var counter = new UpdateCounter();
            game.RegisterListner(counter);
            var players = game.PlayerService;

            game.NewActor("Bob");
            game.NewActor("Ann");
            var bob = game.GetPlayerCard("Bob");
            var ann = game.GetPlayerCard("Ann");
            foreach (var card in new[] { bob, ann })
            {
                foreach (var stat in players.GetStats(card).Where(s => s.Name == "WS" || s.Name == "S" || s.Name == "T"))
                {
                    players.SetOriginalStat(card, 41, stat.ID);
                }
            }
            players.AddWeapon(bob, "Hand Weapon");
            players.AddArmour(ann, "Leather Jack");

            // What the players typed in, by the name of the input the action asks for.
            var typed = new Dictionary<string, string>
            {
                { "Opponenet", "Ann" },
                { "Attackers advantage", "1" }, { "Attackers Skill", "Melee (Basic)" }, { "Attackers Roll", "34" },
                { "Attackers Wep", "Hand Weapon" }, { "Test Difficulty", "Challenging" },
                { "Defenders advantage", "0" }, { "Defenders Skill", "Melee (Basic)" }, { "Defenders Roll", "72" },
                { "Defenders Wep", "Unarmed" }, { " Defence Test Difficulty", "Challenging" },
            };
            players.AddAction(bob, "Melee", "a sword swing");
            var melee = game.GetActions().Last().Guid;
            // A melee takes the opponent first, then both sides' inputs.
            for (int step = 0; step < 2; step++)
            {
                foreach (var input in game.GetActionInputs(melee))
                {
                    game.SubmitInput(melee, input.Name, new List<string> { typed[input.Name] });
                }
                game.TakeAction(melee);
            }

            Console.WriteLine("Adventure log:");
            foreach (var line in game.AdventureLog())
            {
                Console.WriteLine("  " + line);
            }

            var folder = Path.Combine(Path.GetTempPath(), "rpghelper-example");
            game.SaveGame(folder);
            var loaded = new Game();
            loaded.LoadGame(folder);
            var loadedAnn = loaded.GetPlayerCard("Ann");
            Console.WriteLine($"Saved to {folder} and loaded: {string.Join(", ", loaded.GetAvailaibleActors())}, " +
                $"Ann with {string.Join(", ", loaded.PlayerService.GetConditions(loadedAnn).Select(c => c.FullName))}, " +
                $"{loaded.AdventureLog().Count} log line(s). The listener heard {counter.Updates} updates.");
        }
    }
}
