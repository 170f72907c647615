/*
 * Drives the game the way a front end does. Each test builds characters on its own Table, gives
 * action inputs by name, takes the actions, then checks the adventure log, the action list, wounds
 * and what each card holds. An action takes effect only through TakeAction once its inputs are
 * given. Follow-up actions such as bleeding-out checks, criticals and fumbles are found again by
 * their descriptions and run the same way. The later tests cover saving to a folder and loading
 * into a fresh or a used game, listeners that count updates, and the rules classes called directly
 * without a game.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using Xunit;
using RPGHelper;
using RPGHelper.Game;
using RPGHelper.Tests;
using RPGHelper.Tests.DifficultyModifiers;
using RPGHelper.Weps.RangedWeps;

namespace RPGHelperTests
{
    /// <summary>
    /// One test for each job in jobs.md, through Game and PlayerService as a front end uses them.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for every test, so each test starts from its
        /// own empty Table and nothing carries over between tests.
        /// </summary>
        private readonly Table t = new Table();

        [Fact]
        public void Job01_Characters()
        {
            // Adding Bob a second time must not make a second actor; the list keeps creation order
            // with one entry per name.
            t.Game.NewActor("Bob");
            t.Game.NewActor("Bob");
            t.Game.NewActor("Ann");
            Assert.Equal(new[] { "Bob", "Ann" }, t.Game.GetAvailaibleActors());
            var card = t.Game.GetPlayerCard("Bob");
            // A card id stays the same across lookups, and an unknown name gives Guid.Empty rather
            // than throwing.
            Assert.Equal(card, t.Game.GetPlayerCard("Bob"));
            Assert.Equal("Bob", t.Players.GetActor(card));
            Assert.Equal(Guid.Empty, t.Game.GetPlayerCard("Nobody"));
        }

        [Fact]
        public void Job02_Stats()
        {
            // Stats are passed to the card helper as Name=value strings; here WS starts at 40.
            var bob = t.Card("Bob", "WS=40");
            t.Players.SetAdvanceStat(bob, 5, t.StatId(bob, "WS"));
            var ws = t.Players.GetStats(bob).First(s => s.Name == "WS");
            // Value is initial plus advance: 40 + 5 = 45.
            Assert.Equal(new[] { 40, 5, 45 }, new[] { ws.Intial, ws.Advance, ws.Value });
            // Melee (Basic) rests on WS, so its value is WS's 45 plus its own advance of 10,
            // giving 55.
            t.Players.SetAdvanceStat(bob, 10, t.StatId(bob, "Melee (Basic)"));
            Assert.Equal(55, t.Stat(bob, "Melee (Basic)"));
            t.Players.AddSkill(bob, "Lore", "Int");
            // A specialisation renames the skill to "Lore (Magic)", and it no longer counts as
            // basic.
            t.Players.SetAdvanceStatSpecial(bob, "Magic", t.StatId(bob, "Lore"));
            Assert.Contains(t.Players.GetStats(bob), s => s.Name == "Lore (Magic)" && !s.Basic);
        }

        [Fact]
        public void Job03_Skills()
        {
            var bob = t.Card("Bob", "Int=35");
            // Possible skills come back as "Name,Characteristic" strings, the same pair that
            // AddSkill takes.
            Assert.Contains("Lore,Int", t.Players.GetPossibleSkills(bob));
            t.Players.AddSkill(bob, "Lore", "Int");
            // A fresh skill with no advance is worth its characteristic, Int 35.
            Assert.Equal(35, t.Stat(bob, "Lore"));
        }

        [Fact]
        public void Job04_Weapons()
        {
            var bob = t.Card("Bob");
            // A new card holds only the Unarmed weapon, so the added weapon is read from the end
            // of the list.
            Assert.Equal("Unarmed", t.Players.GetWeapons(bob).Single().Name);
            Assert.Contains("Hand Weapon", t.Players.GetPossibleWeapons(bob));
            t.Players.AddWeapon(bob, "Hand Weapon");
            var wep = t.Players.GetWeapons(bob).Last();
            Assert.Equal(new[] { "Hand Weapon", "SB+4", "Basic" }, new[] { wep.Name, wep.Dammage, wep.Group });
        }

        [Fact]
        public void Job05_Armour()
        {
            var bob = t.Card("Bob");
            Assert.Contains("Mail Coat", t.Players.GetPossibleArmour(bob));
            // The Jerkin covers a location the Jack already covers, and the assertion shows that
            // only the Jack's three pieces are kept.
            t.Players.AddArmour(bob, "Leather Jack");
            t.Players.AddArmour(bob, "Leather Jerkin");
            Assert.Equal(new[] { "Leather Jack: LeftArm", "Leather Jack: RightArm", "Leather Jack: Body" }, t.Players.GetArmour(bob).Select(a => a.Name));
            t.Players.AddArmour(bob, "Mail Coat");
            // Mail Coat adds three more pieces, and the last one is listed with an AP of 2/2.
            Assert.Equal(6, t.Players.GetArmour(bob).Count);
            Assert.Equal("2/2", t.Players.GetArmour(bob).Last().AP);
            t.Players.AddArmour(bob, "Mail Coif");
            Assert.Equal("Mail Coif: Head", t.Players.GetArmour(bob).Last().Name);
        }

        [Fact]
        public void Job06_Conditions()
        {
            var bob = t.Card("Bob");
            Assert.Contains("Jarred Arm", t.Players.GetPossibleConditions(bob));
            // Adding a condition twice stacks it into one entry whose full name carries the count.
            t.Players.AddCondition(bob, "Bleeding");
            t.Players.AddCondition(bob, "Bleeding");
            var bleeding = t.Players.GetConditions(bob).Single();
            Assert.Equal(new[] { "Bleeding(2)", "MedicalConditons" }, new[] { bleeding.FullName, bleeding.Group });
        }

        [Fact]
        public void Job07_TurnsBleedAndQueueChecks()
        {
            var bob = t.Card("Bob");
            t.Players.AddCondition(bob, "Bleeding");
            t.Players.AddCondition(bob, "Bleeding");
            t.Players.AddCondition(bob, "Ablaze");
            // TurnStarted is asserted true before any StartTurn, then false after the turn ends.
            Assert.True(t.Players.TurnStarted(bob));
            t.Players.EndTurn(bob);
            t.Players.EndTurn(bob);
            Assert.False(t.Players.TurnStarted(bob));
            // Two end turns with two Bleeding and one Ablaze leave Bob on 2 wounds. A " burning "
            // action is then expected in the list, and its description must match exactly, spaces
            // included.
            Assert.Equal(2, t.Wounds(bob));
            Assert.Contains(t.Game.GetActions(), a => a.Description == " burning ");
            // The bleeding-out check is queued as its own action. A roll of 25 closes it without a
            // death, while a later check after more turns, with a roll of 15, kills Bob.
            var deathCheck = t.Queued("beleeding out");
            t.Give(deathCheck, "Test Roll", "25");
            t.Game.TakeAction(deathCheck);
            Assert.False(t.Open(deathCheck));
            Assert.DoesNotContain("died", t.Log);
            t.Players.EndTurn(bob);
            t.Players.StartTurn(bob);
            t.Players.EndTurn(bob);
            deathCheck = t.Queued("beleeding out");
            t.Give(deathCheck, "Test Roll", "15");
            t.Game.TakeAction(deathCheck);
            Assert.Contains("Bob has died from", t.Log);
        }

        [Fact]
        public void Job07_ThreeAblazeBurnForOneD10PlusTwo()
        {
            // Three stacks of Ablaze burn for one d10 plus two, so the rolled 5 becomes 7; the
            // asserted 3 wounds are what is left once Bob's T 41 resists.
            var bob = t.Card("Bob", "T=41");
            for (int i = 0; i < 3; i++) t.Players.AddCondition(bob, "Ablaze");
            t.Burn(bob, "5", "Body");
            Assert.Equal(3, t.Wounds(bob));
        }

        [Fact]
        public void Job08_StandardTest()
        {
            var bob = t.Card("Bob", "Ag=40");
            var id = t.Start(bob, "Standard Test");
            // Inputs are asked for under these exact names, and Give must use them verbatim.
            Assert.Equal(new[] { "Test Difficulty", "Test Roll", "Test Skill" }, t.Game.GetActionInputs(id).Select(i => i.Name));
            t.Give(id, "Test Difficulty", "Average");
            t.Give(id, "Test Roll", "33");
            t.Give(id, "Test Skill", "Athletics");
            t.Game.TakeAction(id);
            // With Ag 40 at Average difficulty, a 33 succeeds by 3. Being a double of odd digits,
            // it also adds a critical-success line.
            Assert.Equal(new[] { "Bob a standard Test and succedes by 3", "Bob rolled a critical Success, by rolling double odds." }, t.Game.AdventureLog());
            t.Standard(bob, "Athletics", "88");
            // The helper's 88 fails by -4, and the expected text joins its two lines with a
            // newline.
            Assert.Contains("Bob a standard Test and fails by -4\nBob rolled a critical fail, by rolling double evens.", t.Log);
        }

        [Fact]
        public void Job09_ExtendedTest()
        {
            var bob = t.Card("Bob", "Ag=40");
            // The first TakeAction, with no roll yet, logs nothing; after that, each roll is given
            // and taken on its own.
            var id = t.Start(bob, "Extended Test");
            t.Give(id, "Test Difficulty", "Challenging");
            t.Give(id, "Number Of success Levels", "3");
            t.Give(id, "Test Skill", "Athletics");
            t.Game.TakeAction(id);
            foreach (var roll in new[] { "25", "75" })
            {
                t.Give(id, "Test Roll", roll);
                t.Game.TakeAction(id);
            }
            // After a 25 and a 75, the levels still to gain have grown from 1 to 4, so the action
            // stays open.
            Assert.True(t.Open(id));
            Assert.Equal(new[] {
                "Bob makes progress at a extended Test, gaining 2 success Levels, leaving 1 Success levels to abtain",
                "Bob fails to make progress at a extended Test, loosing 3 success Levels, leaving 4 Success levels to abtain" }, t.Game.AdventureLog());
            // A roll of 5 completes the test, closes the action and logs the success.
            t.Give(id, "Test Roll", "5");
            t.Game.TakeAction(id);
            Assert.False(t.Open(id));
            Assert.Equal("Bob a extended Test and succedes by 3", t.Game.AdventureLog().Last());
        }

        [Fact]
        public void Job10_OpposedTest()
        {
            var bob = t.Card("Bob", "Fel=40");
            t.Card("Ann", "WP=30");
            var id = t.Start(bob, "Opposed Test");
            t.Give(id, "Opponenet", "Ann");
            // The opponent is taken first; the rolls, skills and difficulties for both sides
            // follow in a second TakeAction, and the " Defence Test Difficulty" name starts with a
            // space.
            t.Game.TakeAction(id);
            t.Give(id, "Test Roll", "21");
            t.Give(id, "Test Skill", "Charm");
            t.Give(id, "Defenders Roll", "25");
            t.Give(id, "Defenders Skill", "Cool");
            t.Give(id, "Test Difficulty", "Challenging");
            t.Give(id, " Defence Test Difficulty", "Challenging");
            t.Game.TakeAction(id);
            // Bob's Charm on Fel 40 rolling 21 beats Ann's Cool on WP 30 rolling 25.
            Assert.Equal("Bob succecedes at a opposed Test against Ann", t.Log);
        }

        [Fact]
        public void Job11_MeleeUsesTheDefendersOwnAdvantage()
        {
            var bob = t.Card("Bob", "WS=41", "S=30");
            var ann = t.Card("Ann", "WS=41", "T=30");
            t.Players.AddWeapon(bob, "Hand Weapon");
            t.Melee(bob, "Ann", "Hand Weapon", "38", "Unarmed", "97", "2", "0");
            Assert.StartsWith("Bob hits Ann in the LeftLeg with 8 sucess", t.Log);
            // A roll of 38 lands in the LeftLeg with 8 success levels, and Ann's wounds are
            // asserted as 8 + 7 - 3 = 12.
            Assert.Equal(8 + 7 - 3, t.Wounds(ann));
        }

        [Fact]
        public void Job11_MeleeCriticalAndFumbleQueueActions()
        {
            var bob = t.Card("Bob", "WS=41");
            t.Card("Ann", "WS=41");
            // A 22 is a double of even digits and succeeds, while a 99 is a double of odd digits
            // and fails. The melee therefore queues a critical for Bob and a fumble for Ann.
            t.Melee(bob, "Ann", "Unarmed", "22", "Unarmed", "99");
            Assert.Contains(t.Game.GetActions(), a => a.Description == "Bob scores a critical success, by rolling double evens.");
            Assert.Contains(t.Game.GetActions(), a => a.Description == "Ann fumbles against Bob");
        }

        [Fact]
        public void Job12_Ranged()
        {
            var bob = t.Card("Bob", "BS=40", "S=30");
            var ann = t.Card("Ann", "T=30");
            t.Players.AddWeapon(bob, "Bow");
            // A 35 with BS 40 at Short range hits the Body with 3 success levels and leaves the
            // action closed.
            var id = t.Ranged(bob, "Ann", "Bow", "35", "Body", "Short");
            Assert.False(t.Open(id));
            Assert.StartsWith("Bob hits Ann in the Body with 3 sucess", t.Log);
            // Wounds are asserted as 3 + 6 - 3 = 6 for Ann with T 30.
            Assert.Equal(3 + 6 - 3, t.Wounds(ann));
        }

        [Fact]
        public void Job13_Critical()
        {
            var bob = t.Card("Bob");
            // Location 21 reads as the LeftArm. A critical roll of 5, without sacrificing armour,
            // gives a Jarred Arm and 1 wound.
            t.Critical(t.Start(bob, "Critical"), "21", "5", false);
            Assert.Contains(t.Players.GetConditions(bob), c => c.Name == "Jarred Arm" && c.Group == "CriticalCondition");
            Assert.Equal(1, t.Wounds(bob));
            Assert.StartsWith("Bobwas hit in the LeftArm and  suffered a Jarred Arm receiving 1 wounds.", t.Log);
            // Here the Sacrifice Armour input is submitted as the action already holds it, through
            // SubmitTestInputs rather than Give. The critical still lands and takes Bob to 2
            // wounds.
            var unticked = t.Start(bob, "Critical");
            t.Give(unticked, "Location Roll", "21");
            t.Give(unticked, "Critical Roll", "5");
            var action = t.Game.Actions.Single(a => a.ID == unticked);
            action.SubmitTestInputs(action.ActionInputs.Where(i => i.Name == "Sacrifice Armour").ToList());
            t.Game.TakeAction(unticked);
            Assert.Equal(2, t.Wounds(bob));
        }

        [Fact]
        public void Job14_SufferWounds()
        {
            var bob = t.Card("Bob");
            var id = t.Start(bob, "Suffer wounds");
            // Suffer wounds applies the given 4 straight to the Head; Bob wears no armour, so all
            // 4 land.
            t.Give(id, "Test Roll", "4");
            t.Give(id, "Location", "Head");
            t.Game.TakeAction(id);
            Assert.Equal(4, t.Wounds(bob));
        }

        [Fact]
        public void Job15_FollowUpsRun()
        {
            var bob = t.Card("Bob", "WS=41");
            var ann = t.Card("Ann", "WS=41");
            // The melee's roll of 22 queues a critical and the 99 a fumble; both are found again
            // by part of their descriptions and run.
            t.Melee(bob, "Ann", "Unarmed", "22", "Unarmed", "99");
            var wounds = t.Wounds(ann);
            // Location 30 and critical roll 45 give Ann a Sliced Ear and 2 more wounds on top of
            // those from the hit.
            t.Critical(t.Queued("scores a critical"), "30", "45", false);
            Assert.Contains(t.Players.GetConditions(ann), c => c.Name == "Sliced Ear");
            Assert.Equal(wounds + 2, t.Wounds(ann));
            var oops = t.Queued("fumbles");
            t.Give(oops, "Critical Roll", "65");
            t.Game.TakeAction(oops);
            // The fumble's Critical Roll of 65 picks the stumble result, which is logged straight
            // after Ann's name.
            Assert.Equal("Ann fumbles You stumble badly, finding it hard to right yourself.Lose your next Move.", t.Game.AdventureLog().Last());
        }

        [Fact]
        public void Job16_ActionList()
        {
            var bob = t.Card("Bob");
            t.Card("Ann");
            var id = t.Start(bob, "Melee");
            // Before an opponent is given, only the attacker is listed as involved.
            Assert.Equal("Bob", t.Game.GetActions().Single().ActorsInvolved);
            t.Give(id, "Opponenet", "Ann");
            t.Game.TakeAction(id);
            var item = t.Game.GetActions().Single();
            // Taking the action with just the opponent set adds Ann to the actors and builds the
            // description from the action type and both names.
            Assert.Equal(new[] { "Bob, Ann", "Melee:Standard Melee:  Bob attacks Ann" }, new[] { item.ActorsInvolved, item.Description });
            var ann = t.Game.GetPlayerCard("Ann");
            // The opponent's card also lists the action, with its id as the first item of the
            // tuple.
            Assert.Equal(id, t.Players.GetActions(ann).Single().Item1);
            t.Players.AddWeapon(bob, "Bow");
            // A Bow is added before the ranged shot so there is a ranged weapon to name in its
            // Weapon input.
            var shot = t.Start(bob, "Ranged");
            t.Give(shot, "Opponenet", "Ann");
            t.Give(shot, "Weapon", "Bow");
            t.Game.TakeAction(shot);
            Assert.Equal("Bob, Ann", t.Game.GetActions().Last().ActorsInvolved);
            Assert.Contains(t.Players.GetActions(ann), a => a.Item1 == shot);
        }

        [Fact]
        public void Job17_AdventureLog()
        {
            var bob = t.Card("Bob", "Ag=40");
            t.Standard(bob, "Athletics", "35");
            t.Standard(bob, "Athletics", "75");
            // The log keeps one line per finished test, in the order the tests were taken.
            Assert.Equal(new[] { "Bob a standard Test and succedes by 1", "Bob a standard Test and fails by -3" }, t.Game.AdventureLog());
        }

        [Fact]
        public void Job18_SaveLoadKeepsStatsCardsAndListeners()
        {
            // Bob carries a stat change, a condition and one logged test, so the save has
            // something of each to keep.
            var bob = t.Card("Bob", "T=30", "WS=45");
            t.Players.AddCondition(bob, "Bleeding");
            t.Standard(bob, "Athletics", "75");
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            t.Game.SaveGame(folder);
            // A save writes Effects.xml at the top of the folder and one file per actor under
            // Players.
            Assert.True(File.Exists(Path.Combine(folder, "Effects.xml")) && File.Exists(Path.Combine(folder, "Players", "Bob.xml")));

            // The listener is registered before LoadGame, and the count rising after a change on
            // the loaded card shows that it still gets updates.
            var loaded = new Table();
            var listener = new CountingListener();
            loaded.Game.RegisterListner(listener);
            loaded.Game.LoadGame(folder);
            Assert.Equal(t.Game.AdventureLog(), loaded.Game.AdventureLog());
            var card = loaded.Game.GetPlayerCard("Bob");
            // The loaded card can be changed: T takes the new 77 while WS keeps its saved 45.
            loaded.Players.SetOriginalStat(card, 77, loaded.StatId(card, "T"));
            Assert.Equal(new[] { 77, 45 }, new[] { loaded.Stat(card, "T"), loaded.Stat(card, "WS") });
            var heard = listener.Updates;
            loaded.Players.AddWeapon(card, "Dagger");
            Assert.True(listener.Updates > heard);
            // The weapon added through the loaded card's id shows up on the one actor in
            // Game.Actors.
            Assert.Contains(loaded.Game.Actors.Single().Weps, w => w.Name == "Dagger");
            Assert.Equal("Bleeding(1)", loaded.Players.GetConditions(card).Single().FullName);

            // This loads over a game that already has state. The card found afterwards works, and
            // the log ends with 2 lines: the saved one and the new one.
            t.Game.LoadGame(folder);
            var again = t.Game.GetPlayerCard("Bob");
            t.Players.AddWeapon(again, "Dagger");
            Assert.Contains(t.Game.Actors.Single().Weps, w => w.Name == "Dagger");
            t.Standard(again, "Athletics", "75");
            Assert.Equal(2, t.Game.AdventureLog().Count);

            // Effects.xml is replaced by a SOAP-serialized Version object, and loading the folder
            // into a new game then throws SerializationException.
            using (var fs = File.Create(Path.Combine(folder, "Effects.xml")))
            {
                new SoapFormatter().Serialize(fs, new Version(1, 0));
            }
            Assert.Throws<SerializationException>(() => new Game().LoadGame(folder));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void Job19_Listeners()
        {
            var listener = new CountingListener();
            // The listener is registered before the card is made, so creating the card already
            // counts as at least one update.
            t.Game.RegisterListner(listener);
            var bob = t.Card("Bob");
            var afterNew = listener.Updates;
            Assert.True(afterNew > 0);
            t.Players.AddCondition(bob, "Bleeding");
            // Adding a condition raises a further update.
            Assert.True(listener.Updates > afterNew);
        }

        [Fact]
        public void Job20_PublicRulesHelpers()
        {
            // These helpers are used without a Game; each is built only from Numbers, Rolls and
            // difficulties.
            var ch = DifficultyTable.Challenging;
            // Skill 40 rolling 35 at Challenging gives 1 success level.
            Assert.Equal(1, new Test(new Number(40), new Roll(35), ch).SuccessLevels);
            // In this opposed test, skill 40 rolling 20 meets 30 rolling 25, and the attacker
            // wins.
            Assert.True(new OpposedTest(new Number(40), new Roll(20), new Number(30), new Roll(25), ch, ch).Success);
            var melee = new Melee(new Number(41), new Roll(38), new Number(41), new Roll(97), 2, 0, ch, ch);
            // Starting from advantages of 2 and 0, a hit with 8 success levels leaves the attacker
            // at 3 and the defender at 0.
            Assert.Equal(new[] { 8, 3, 0 }, new[] { melee.SuccessLevels, melee.NewAttackerAdvantage, melee.NewDefenderAdvantage });
            // The extended test needs 3 success levels, and rolls of 25 and 35 against 40 reach
            // them over two tests.
            var extended = new ExtendedTest(ch, 3);
            extended.TakeTest(new Number(40), new Roll(25));
            extended.TakeTest(new Number(40), new Roll(35));
            Assert.True(extended.Success);
            var range = new RangeTest(new Number(40), new Roll(35), new List<DifficultyTable> { DifficultyTable.Average, DifficultyTable.Easy });
            Assert.Equal(7, range.SuccessLevels);
            // Hard is worth -40, so three Hards add up to -120.
            Assert.Equal(-40, TestDifficulty.TestDifficultyToModifier(DifficultyTable.Hard).Value);
            Assert.Equal(-120, ModifierTables.CalulateModifiers(new List<DifficultyTable> { DifficultyTable.Hard, DifficultyTable.Hard, DifficultyTable.Hard }));
            Assert.Equal(DifficultyTable.Easy, Categories.Range.Options["Point Blank"]);
            // A distance of 20 against a range of 50 falls in the Short band.
            Assert.Equal("Short", RangeAndDistance.DistanceToRange(20, 50));
            // Zero reads differently by constructor: a two-argument Roll of 0 and 0 is 100, and a
            // one-argument Roll of 0 is 1. A two-argument Number of 0 and 0 is 100, and a
            // one-argument Number of 0 stays 0.
            Assert.Equal(new[] { 100, 1, 100, 0 }, new[] { new Roll(0, 0).Value, new Roll(0).Value, new Number(0, 0).Value, new Number(0).Value });
        }
    }

    /// <summary>
    /// Counts GameUpdate calls so a test can check that a change reached the listeners.
    /// </summary>
    class CountingListener : IGameListner
    {
        public int Updates;
        public void GameUpdate() { Updates++; }
    }
}
