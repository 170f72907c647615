/*
 * Defines the input record that actions ask for and the factory that builds each one. Each factory
 * method fills a concrete input type with a fixed name, a default value, the actor it belongs to
 * and an Opponent flag marking defending-side inputs. It also sets options drawn from that actor
 * or its game. Actions look up submitted values by these names through ActionBase.GetInput, so
 * these constants and the string literals the actions use must stay identical.
 */
using RPGHelper.Actors;
using RPGHelper.Weps;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RPGHelper.Actions {
    /// <summary>
    /// Base for every input kind; unless a subclass overrides them, an input presents as a roll
    /// with a single standard interface option.
    /// </summary>
    public abstract class Input : IInput {
        public string Name { get; set; }
        public bool Opponent { get; set; }
        /// <summary>
        /// Holds whatever the action will later cast it to, such as a Roll, an IStat, an int, a
        /// bool, a weapon or an actor, depending on the input kind.
        /// </summary>
        public object InputValue {get;set;}
        /// <summary>
        /// Holds what the interface can choose from, such as skill lists, weapons, game actors,
        /// modifier categories or a plain range number.
        /// </summary>
        public object Options { get; set; }
        public IActor Actor { get; set; }
        public virtual InputType InputType => InputType.Roll;
        public virtual List<Tuple<string,string>> InterfaceOptions { get=>new List<Tuple<string,string>>() { new Tuple<string,string>("standard options","standard input")};}

        /// <summary>
        /// Default parsing takes only the first string and converts it with Convert.ToInt32, which
        /// throws on non-numeric text; an empty list throws from First.
        /// </summary>
        public virtual void SetInputValue(List<string> inputs) {
            this.InputValue = Convert.ToInt32(inputs.First());
        }
    }

    
    /// <summary>
    /// Each call builds a new instance, so a value set on one input never carries over to another.
    /// </summary>
    public static class Inputs {
        public const string TestDifficultyName = "Test Difficulty";
        /// <summary>
        /// The leading space is part of the name, and MeleeAction looks the input up with that same
        /// leading space.
        /// </summary>
        public const string DefenceTestDifficultyName = " Defence Test Difficulty";
        public const string TestRollName = "Test Roll";
        public const string TestSkillName = "Test Skill";
        public const string NumberOfSLName = "Number Of success Levels";
        public const string DefendersRollName = "Defenders Roll";
        public const string DefendersWepName = "Defenders Wep";
        public const string AttackersWepName = "Attackers Wep";
        public const string AttackersRollName = "Attackers Roll";
        public const string DefendersSkillName = "Defenders Skill";
        public const string AttackersSkillName = "Attackers Skill";
        public const string DefendersAdvantageName = "Defenders advantage";
        public const string AttackersAdvantageName = "Attackers advantage";
        public const string RangeDifficultyName = "Range Difficulty";
        public const string RangeRollName="Range Roll";
        public const string RangeSkillName="Range Skill";
        public const string RangeWepsName="Weapon";
        public const string RangeHelperName = "Range Helper";
        /// <summary>
        /// This exact spelling is the lookup key MeleeAction uses in SetupSpecific.
        /// </summary>
        public const string OpponentName = "Opponenet";
        public const string InputHelperName = "RangeHelper";
        public const string LocationRollName = "Location Roll";
        public const string CriticalRollName = "Critical Roll";
        public const string SacrificeArmourName = "Sacrifice Armour";
       
        public const string LocationName = "Location";

        public static IInput TestDifficulty(IActor actor) {
            return new InputTypes.Modifiers() { Name = TestDifficultyName, Options = Tests.DifficultyModifiers.Categories.StandardCats ,Actor=actor, Opponent=false};
        }
        public static IInput DefenceTestDifficulty(IActor actor) {
            return new InputTypes.Modifiers() { Name = DefenceTestDifficultyName, Options = Tests.DifficultyModifiers.Categories.StandardCats, Actor=actor,Opponent=true };
        }
        public static IInput TestRoll(IActor actor) {
            return new InputTypes.Roll() { Name = TestRollName, InputValue = new Roll(0), Actor = actor, Opponent = false };
        }
        public static IInput TestSkill(IActor actor) {
            // Offers all of the actor's advances as the skills to choose from.
            return new InputTypes.Skill() { Name = TestSkillName, InputValue = new Roll(0) ,Actor=actor, Opponent=false, Options=actor.Advances};
        }
        public static IInput NumberOfSL(IActor actor) {
            return new InputTypes.NumberOfSL() { Name = NumberOfSLName, InputValue = 0 ,Actor=actor, Opponent=false};

        }
        public static IInput DefendersRoll(IActor actor) {
            return new InputTypes.Roll() { Name = DefendersRollName, InputValue = new Roll(0), Actor=actor, Opponent=true};
        }
        public static IInput DefendersWep(IActor actor) {
            return new InputTypes.Wep() { Name = DefendersWepName, Options = actor.Weps, Actor=actor, Opponent=true };
        }
        public static IInput AttackersWep(IActor actor) {
            return new InputTypes.Wep() { Name = AttackersWepName, Options = actor.Weps ,Actor=actor, Opponent=false};
        }
        public static IInput AttackersRoll(IActor actor) {
           return new InputTypes.Roll() { Name = AttackersRollName, InputValue = new Roll(0),Actor=actor, Opponent=false};
        }
        public static IInput DefendersSkill(IActor actor) {
            return new InputTypes.Skill() { Name = DefendersSkillName, InputValue = new Number(0), Actor=actor, Options=actor.Advances, Opponent=true};
        }
        public static IInput AttackersSkill(IActor actor) {
            // Attacker and ranged skill inputs offer only the matching skill subsets, while the
            // defender skill input offers all advances.
            return new InputTypes.Skill() { Name = AttackersSkillName, InputValue = new Number(0),Options= actor.MeleeSkills.ToList(), Actor = actor, Opponent = false };
        }
        public static IInput DefendersAdvantage(IActor actor) {
            return new InputTypes.Advantage() { Name = DefendersAdvantageName, Options = actor.Advantage, InputValue = 0, Actor = actor, Opponent = true };
        }
        public static IInput AttackersAdvantage(IActor actor) {
            return new InputTypes.Advantage() { Name = AttackersAdvantageName, Options = actor.Advantage,InputValue=0,Actor=actor, Opponent=false };
        }
        public static IInput RangeDifficulty(IActor actor) {
            return new InputTypes.Modifiers() { Name = RangeDifficultyName, Options = Tests.DifficultyModifiers.Categories.RangedCats , Actor= actor, Opponent = false };
        }
        public static IInput RangeRoll(IActor actor) {
            return new InputTypes.Roll() { Name = RangeRollName, InputValue = new Roll(0), Actor=actor, Opponent=false };
        }
        public static IInput RangeSkill(IActor actor) {
            return new InputTypes.Skill() { Name = RangeSkillName, InputValue = new Number(0), Options = actor.RangedSkills.ToList(),Actor=actor, Opponent=false};
        }
        public static IInput RangeWep(IActor actor) {
            // Only weapons with a positive range are offered.
            return new InputTypes.Wep() { Name = RangeWepsName, Options = actor.Weps.Where(a => a.Range > 0).ToList(), Actor=actor, Opponent=false};
        }
        public static IInput RangeHelper(IActor actor, int range) {
            // Options carries the range number itself rather than a list.
            return new InputTypes.RangeHelper() { Name = RangeHelperName, Options = range,Actor=actor, Opponent=false};
        }
        public static IInput Opponent(IActor actor) {
            // Offers every actor in the actor's game, with no value chosen yet.
            return new InputTypes.Opponent() { Name = OpponentName, InputValue=null, Options=actor.Game.Actors,Actor=actor, Opponent=true};
        }
        public static IInput InputHelper(IActor actor, IWep wep){
            return new InputTypes.Opponent() { Name = OpponentName, InputValue = null, Options = actor.Game.Actors, Actor = actor, Opponent = true };
            }

        public static IInput LocationRoll(IActor actor) {
            return new InputTypes.Roll() { Name = LocationRollName, InputValue = new Roll(0), Actor = actor, Opponent = false };
        }
        public static IInput CriticalRoll(IActor actor) {
            return new InputTypes.Roll() { Name = CriticalRollName, InputValue = new Roll(0), Actor = actor, Opponent = false };
        }

        public static IInput SacrificeArmour(IActor actor) {
            // Options holds the checkbox label; the value starts false, and the input is marked
            // for the defending side.
            return new InputTypes.CheckBox() { Name = SacrificeArmourName, InputValue = false, Actor = actor, Options = "Sacrifice armour", Opponent = true };
        }

        public static IInput Location(IActor actor) {
            // No default value is set, so a location must be chosen before an action can read it.
            return new InputTypes.Location() { Name = LocationName, Actor = actor, Opponent = false };
        }
    }
}
