/*
 * Pins down the rules the actions rely on, some through the rule classes directly and some through
 * a Table that plays out an action and reads back its log, wounds and armour. Each assertion fixes
 * one rule with concrete rolls. These cover where the target counts as a pass, how ties and
 * criticals are settled, and how hit location, armour, shields and weapon qualities change what
 * lands. The rest cover how difficulties add up and clamp, how inputs are waited for, and what a
 * save and reload keeps.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Xunit;
using RPGHelper;
using RPGHelper.Tests;
using RPGHelper.Tests.DifficultyModifiers;
using RPGHelper.Weps;
using RPGHelper.Weps.RangedWeps;

namespace RPGHelperTests
{
    /// <summary>
    /// The rules the jobs rest on: tests and success levels, criticals, hit location, armour and weapon qualities,
    /// difficulty sums, inputs, and what a saved game keeps.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// xUnit makes a new instance per test, so every test has its own empty Table.
        /// </summary>
        private readonly Table t = new Table();
        /// <summary>
        /// A shared Challenging difficulty for the rule classes that are built directly.
        /// </summary>
        private static readonly DifficultyTable Ch = DifficultyTable.Challenging;

        [Fact]
        public void RollOnTheTargetFailsAStandardTestButPassesAnOpposedOne()
        {
            // Rolling exactly the target of 40 fails a standard test with 0 success levels. The
            // same roll still makes a successful attack in an opposed test against a defender
            // rolling 90.
            var test = new Test(new Number(40), new Roll(40), Ch);
            Assert.False(test.Success);
            Assert.Equal(0, test.SuccessLevels);
            Assert.True(new OpposedTest(new Number(40), new Roll(40), new Number(30), new Roll(90), Ch, Ch).SuccessfulAttack);
        }

        [Fact]
        public void OpposedTiesGoToTheHigherSkillThenToTheDefence()
        {
            // Both sides tie on success levels here, so the higher skill, 45 over 35, wins on
            // whichever side it sits.
            Assert.True(new OpposedTest(new Number(45), new Roll(25), new Number(35), new Roll(15), Ch, Ch).Success);
            Assert.False(new OpposedTest(new Number(35), new Roll(15), new Number(45), new Roll(25), Ch, Ch).Success);
            // With equal skills and a tie at 0 success levels, the test is not a success, which
            // leaves it with the defence.
            var even = new OpposedTest(new Number(40), new Roll(21), new Number(40), new Roll(23), Ch, Ch);
            Assert.Equal(0, even.SuccessLevels);
            Assert.False(even.Success);
        }

        /// <summary>
        /// Each case gives a roll and whether it passed, and the critical type is read from the
        /// roll. For example, 99 passing is an odd double success, 90 failing is a decimal fail,
        /// and 100 gives none.
        /// </summary>
        [Theory]
        [InlineData(99, true, CriticalType.OddCritcalSuccess)]
        [InlineData(44, false, CriticalType.EvenCriticalFail)]
        [InlineData(90, false, CriticalType.DecimalCritcalFail)]
        [InlineData(19, false, CriticalType.CriticalNineFail)]
        [InlineData(100, true, CriticalType.None)]
        public void CriticalsAreReadFromTheRollInOrder(int roll, bool success, CriticalType expected)
        {
            Assert.Equal(expected, new Roll(roll).CheckForCrits(success));
        }

        [Fact]
        public void DecimalCriticalsCountOnlyForImpalingWeapons()
        {
            var bob = t.Card("Bob", "WS=41");
            t.Card("Ann", "WS=41");
            t.Players.AddWeapon(bob, "Hand Weapon");
            t.Players.AddWeapon(bob, "Rapier");
            // A 30 ends in zero. With the Hand Weapon no critical follow-up is queued, so the
            // action list holds a single entry.
            t.Melee(bob, "Ann", "Hand Weapon", "30", "Unarmed", "97");
            Assert.Single(t.Game.GetActions());
            // The same roll with the Rapier, an impaling weapon, queues a critical success.
            t.Melee(bob, "Ann", "Rapier", "30", "Unarmed", "97");
            Assert.Equal("Bob scores a critical success, Impaling weps crit on decimals", t.Game.GetActions().Last().Description);
        }

        [Fact]
        public void ANineFumblesOnlyADangerousWeapon()
        {
            var bob = t.Card("Bob", "BS=40");
            t.Card("Ann");
            t.Players.AddWeapon(bob, "Bow");
            t.Players.AddWeapon(bob, "BlunderBuss Ammo = bullets");
            // A 79 with BS 40 fails on a nine. The Bow does not fumble on it, while the
            // BlunderBuss, a dangerous weapon, does.
            t.Ranged(bob, "Ann", "Bow", "79", "Body", "Short");
            Assert.DoesNotContain(t.Game.GetActions(), a => a.Description.Contains("fumbles"));
            t.Ranged(bob, "Ann", "BlunderBuss Ammo = bullets", "79", "Body", "Short");
            Assert.Equal("Bob fumbles against Ann", t.Game.GetActions().Last().Description);
        }

        [Fact]
        public void ImpenetrableArmourDeflectsAnOddCritical()
        {
            var bob = t.Card("Bob", "WS=41");
            var ann = t.Card("Ann", "WS=41");
            t.Players.AddArmour(ann, "Bracers");
            // An 11 is an odd double and queues a critical. With location 21 it strikes the
            // LeftArm, where Ann's Bracers deflect it instead of giving a Jarred Arm.
            t.Melee(bob, "Ann", "Unarmed", "11", "Unarmed", "97");
            t.Critical(t.Queued("scores a critical"), "21", "5", false);
            Assert.Equal("Anns inpentranble armour deflects the odd critical", t.Game.AdventureLog().Last());
            Assert.DoesNotContain(t.Players.GetConditions(ann), c => c.Name == "Jarred Arm");
        }

        [Fact]
        public void SacrificedArmourTakesTheCriticalInstead()
        {
            var bob = t.Card("Bob");
            t.Players.AddArmour(bob, "Mail Coat");
            t.Players.AddArmour(bob, "Leather Jack");
            var id = t.Start(bob, "Critical");
            // Sacrificing armour moves the critical onto the Leather Jack's LeftArm piece. Its AP
            // drops to 0 of 1, the Mail Coat stays at 2/2, and Bob takes no wounds.
            t.Critical(id, "21", "5", true);
            Assert.False(t.Open(id));
            Assert.Equal("Bob takes 1 peice of armour dammage to Leather Jack: LeftArm", t.Log);
            Assert.Equal(new[] { "2/2", "0/1" }, t.Players.GetArmour(bob).Where(a => a.BodyPart == "LeftArm").Select(a => a.AP));
            Assert.Equal(0, t.Wounds(bob));
        }

        /// <summary>
        /// Each location roll maps to a body part with its digits swapped: 42 is read as 24, the
        /// LeftArm, and a single digit such as 8 is read as 80, the LeftLeg.
        /// </summary>
        [Theory]
        [InlineData("90", "Head")]
        [InlineData("42", "LeftArm")]
        [InlineData("52", "RightArm")]
        [InlineData("54", "Body")]
        [InlineData("8", "LeftLeg")]
        [InlineData("9", "RightLeg")]
        public void TheLocationRollIsReadWithItsDigitsReversed(string locationRoll, string location)
        {
            var bob = t.Card("Bob");
            t.Critical(t.Start(bob, "Critical"), locationRoll, "5", false);
            Assert.StartsWith($"Bobwas hit in the {location} ", t.Log);
        }

        [Fact]
        public void AnEvenRollSlipsPastPartialArmour()
        {
            var bob = t.Card("Bob", "WS=41");
            var ann = t.Card("Ann", "WS=41");
            t.Players.AddArmour(ann, "Mail Coif");
            t.Players.AddArmour(ann, "Helm");
            t.Players.AddWeapon(bob, "Hand Weapon");
            // A roll of 40 swapped is 04, the Head. Because the roll is even, the Hand Weapon
            // slips through a gap, and Ann is logged with 2 armour points.
            t.Melee(bob, "Ann", "Hand Weapon", "40", "Unarmed", "97");
            Assert.Contains("in the Head", t.Log);
            Assert.Contains("the Hand Weapon slipped through a gap in the armourAnn has 2 armour points", t.Log);
        }

        [Fact]
        public void PenetratingIgnoresSoftArmourAndTakesOneOffMetal()
        {
            var bob = t.Card("Bob", "BS=40");
            var ann = t.Card("Ann");
            t.Players.AddArmour(ann, "Leather Jerkin");
            t.Players.AddArmour(ann, "Mail Coat");
            t.Players.AddWeapon(bob, "Bow Ammo = Elf Arrow");
            // The Elf Arrow ignores the soft Leather Jerkin on the Body and takes 1 AP off the
            // Mail Coat, leaving Ann with 1.
            t.Ranged(bob, "Ann", "Bow Ammo = Elf Arrow", "35", "Body", "Short");
            Assert.Contains("ignoring Leather Jerkin: Body and 1 ap off all othersAnn has 1 armour points", t.Log);
            var cal = t.Card("Cal");
            t.Players.AddArmour(cal, "Mail Coat");
            // Two sacrificed criticals at location 54, the Body, wear down Cal's Mail Coat first.
            // The arrow's extra point off then still ends at 0 armour points.
            for (int i = 0; i < 2; i++) t.Critical(t.Start(cal, "Critical"), "54", "5", true);
            t.Ranged(bob, "Cal", "Bow Ammo = Elf Arrow", "35", "Body", "Short");
            Assert.Contains("1 ap off all othersCal has 0 armour points", t.Log);
        }

        [Fact]
        public void AShieldAddsPointsThatUndamagingDoubles()
        {
            var bob = t.Card("Bob", "WS=41");
            var ann = t.Card("Ann", "WS=41");
            t.Players.AddWeapon(bob, "Improvised Weapon");
            t.Players.AddWeapon(ann, "Sheild");
            // Ann's Sheild adds 2 AP, and the Improvised Weapon's undamaging quality doubles the
            // total, which is logged as 4.
            t.Melee(bob, "Ann", "Improvised Weapon", "35", "Sheild", "97");
            Assert.Contains("Anns sheild adds 2 aps Improvised Weapon is undamaging, aps doubledAnn has 4 armour points", t.Log);
        }

        [Fact]
        public void DamagingImpactAndHackShowInTheLog()
        {
            var bob = t.Card("Bob", "WS=41");
            var ann = t.Card("Ann", "WS=41");
            t.Players.AddWeapon(bob, "Bastard Sword");
            t.Players.AddWeapon(bob, "Great Axe");
            t.Players.AddArmour(ann, "Leather Leggings");
            // A Bastard Sword roll of 38 hits the LeftLeg with 8 success levels, and the log notes
            // its damaging quality.
            t.Melee(bob, "Ann", "Bastard Sword", "38", "Unarmed", "97");
            Assert.StartsWith("Bob hits Ann in the LeftLeg with 8 sucess and now has 1 advantage. The Bastard Sword is excspecially damageing", t.Log);
            // The Great Axe on the same roll reaches 14 success levels and logs its impact. Its
            // hack lowers the Leather Leggings' LeftLeg piece to 0 of 1.
            t.Melee(bob, "Ann", "Great Axe", "38", "Unarmed", "97");
            var hit = t.Game.AdventureLog().Last();
            Assert.Contains("with 14 sucess", hit);
            Assert.Contains("The Great Axe has a massive impact blow", hit);
            Assert.EndsWith("Leather Leggings: LeftLeg is hacked down by 1 ap, ", hit);
            Assert.Equal("0/1", t.Players.GetArmour(ann).First(a => a.BodyPart == "LeftLeg").AP);
        }

        [Fact]
        public void ResistedWoundsCountArmourAndToughnessButAlwaysLandOne()
        {
            var bob = t.Card("Bob", "T=40");
            t.Players.AddArmour(bob, "Leather Jerkin");
            t.Players.AddCondition(bob, "Ablaze");
            // The first burn lands 9 less the 5 held off by armour and toughness. The second burn,
            // of 5, is fully resisted but still lands one, giving 9 - 5 + 1 = 5.
            t.Burn(bob, "9", "Body");
            t.Burn(bob, "5", "Body");
            Assert.Equal(9 - 5 + 1, t.Wounds(bob));
        }

        [Fact]
        public void WeaponQualitiesShiftSuccessLevels()
        {
            // d is the description passed by ref to every call; only the returned success levels
            // are checked.
            var d = "";
            var unarmed = StandardWep.GetUnarmed();
            // Foil adds one to a positive 2 but leaves a negative -1 alone, and the Grain Flail
            // takes one off.
            Assert.Equal(3, StandardWep.GetFoil().ModifyAttack(2, unarmed, ref d));
            Assert.Equal(-1, StandardWep.GetFoil().ModifyAttack(-1, unarmed, ref d));
            Assert.Equal(1, StandardWep.GetGrainFlail().ModifyAttack(2, unarmed, ref d));
            // ModifyAttack on the Hand Weapon with a Great Axe as the other weapon turns 2 into 3.
            // The Rapier's ModifyDefence drops 2 to 1 against Unarmed but keeps 2 against a Foil.
            Assert.Equal(3, StandardWep.GetHandWeapon().ModifyAttack(2, StandardWep.GetGreatAxe(), ref d));
            Assert.Equal(1, StandardWep.GetRapier().ModifyDefence(2, unarmed, ref d));
            Assert.Equal(2, StandardWep.GetRapier().ModifyDefence(2, StandardWep.GetFoil(), ref d));
            // ModifyDefence on the Hand Weapon with a Sheild as the other weapon turns 2 into 3,
            // and the Hochland long rifle bullets add 2 to a shot of 0.
            Assert.Equal(3, StandardWep.GetHandWeapon().ModifyDefence(2, StandardWep.GetSheild(), ref d));
            Assert.Equal(2, StandardWep.GetHochlandLongRifleBullets().ModifyShot(0, ref d));
        }

        [Fact]
        public void DifficultiesAddUpClampAndASharedNameCountsInEveryCategory()
        {
            // Modifiers beyond the table clamp to its ends: -120 gives the hardest entry and +60
            // gives VeryEasy.
            Assert.Equal(DifficultyTable.VeryVeryVeryVeryHard, TestDifficulty.ModifierToTestDifficulty(-120));
            Assert.Equal(DifficultyTable.VeryEasy, TestDifficulty.ModifierToTestDifficulty(60));
            var bob = t.Card("Bob", "BS=40");
            t.Card("Ann");
            t.Players.AddWeapon(bob, "Bow");
            // Hard here is also a name in another category, so it counts in each one, and a 25
            // against BS 40 misses by -7.
            t.Ranged(bob, "Ann", "Bow", "25", "Body", "Hard");
            Assert.EndsWith("and misses by -7", t.Log);
        }

        [Theory]
        [InlineData(5, "Point Blank")]
        [InlineData(25, "Short")]
        [InlineData(50, "Medium")]
        [InlineData(100, "Long")]
        [InlineData(150, "Extreame")]
        [InlineData(151, "Out Of Range")]
        public void DistanceFallsIntoTheWeaponsRangeBands(int distance, string band)
        {
            // Against a range of 50, a distance of 150 is still Extreame and only 151 is Out Of
            // Range.
            Assert.Equal(band, RangeAndDistance.DistanceToRange(distance, 50));
        }

        [Fact]
        public void AnActionWaitsForAllItsInputsAndIgnoresTheRest()
        {
            var bob = t.Card("Bob", "Ag=40");
            var id = t.Start(bob, "Standard Test");
            // The action takes no effect until every input it asks for is given, and an unknown
            // input name is ignored.
            t.Give(id, "Test Roll", "35");
            t.Give(id, "No Such Input", "1");
            t.Game.TakeAction(id);
            Assert.True(t.Open(id));
            Assert.Empty(t.Game.AdventureLog());
            // Input values are parsed when given, so a roll that is not a number throws
            // FormatException straight from Give.
            Assert.Throws<FormatException>(() => t.Give(id, "Test Roll", "thirty"));
            t.Give(id, "Test Skill", "Athletics");
            t.Give(id, "Test Difficulty", "Challenging");
            t.Game.TakeAction(id);
            // After the action closes on the 35, giving a roll of 95 and taking the action again
            // leaves the logged result as the success by 1.
            t.Give(id, "Test Roll", "95");
            t.Game.TakeAction(id);
            Assert.Equal("Bob a standard Test and succedes by 1", t.Log);

            // A melee asks only for its opponent first, so an attacker's roll given early is
            // dropped and the opponent is the one input still asked for.
            var melee = t.Start(bob, "Melee");
            t.Give(melee, "Attackers Roll", "35");
            t.Game.TakeAction(melee);
            Assert.Equal("Opponenet", t.Game.GetActionInputs(melee).Single().Name);
        }

        [Fact]
        public void ASavedCharacterKeepsArmourWeaponsAndConditionsThatStillTick()
        {
            // Armour damaged by a sacrificed critical, a Great Axe and two stacks of Bleeding all
            // go into the save. The save is deleted right after loading, so the checks use only
            // the loaded game.
            var bob = t.Card("Bob", "T=30");
            t.Players.AddArmour(bob, "Leather Jack");
            t.Critical(t.Start(bob, "Critical"), "21", "5", true);
            t.Players.AddWeapon(bob, "Great Axe");
            t.Players.AddCondition(bob, "Bleeding");
            t.Players.AddCondition(bob, "Bleeding");
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            t.Game.SaveGame(folder);

            var loaded = new Table();
            loaded.Game.LoadGame(folder);
            Directory.Delete(folder, true);
            var card = loaded.Game.GetPlayerCard("Bob");
            // Armour pieces with their AP, and weapons with their damage and qualities, come back
            // in the same order.
            Assert.Equal(t.Players.GetArmour(bob).Select(a => a.Name + a.AP), loaded.Players.GetArmour(card).Select(a => a.Name + a.AP));
            Assert.Equal(t.Players.GetWeapons(bob).Select(w => w.Name + w.Dammage + w.Qualitys), loaded.Players.GetWeapons(card).Select(w => w.Name + w.Dammage + w.Qualitys));
            // The loaded Bleeding still ticks: ending a turn lands 2 wounds and queues the "
            // beleeding out " check.
            loaded.Players.EndTurn(card);
            Assert.Equal(2, loaded.Wounds(card));
            Assert.Contains(loaded.Game.GetActions(), a => a.Description == " beleeding out ");
        }
    }
}
