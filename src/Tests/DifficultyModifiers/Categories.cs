/*
 * Defines the named difficulty categories offered to the user, each mapping option labels to a
 * DifficultyTable level, and groups them into the lists used for standard and ranged tests. Every
 * category is a single static instance, so the lists share them: RangedCats and StandardCats hold
 * the same Custom object, and a Selected value set through one list is seen through the other.
 * Each Catergory starts with Selected set to the label of its Challenging option.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RPGHelper.Tests.DifficultyModifiers
{
    public static class Categories
    {
        /// <summary>
        /// Labels run from easiest to hardest, and the keys must be unique within a category,
        /// because a duplicate key makes the dictionary initializer throw ArgumentException.
        /// </summary>
        public static Catergory TargetSize = new Catergory("Target Size",
        new Dictionary<string, DifficultyTable>
        {
            {"Monstrous",DifficultyTable.VeryEasy},
            {"Enormous",DifficultyTable.Easy},
            {"Large",DifficultyTable.Average},
            {"Average Size",DifficultyTable.Challenging},
            {"Small",DifficultyTable.Difficult},
            {"Little",DifficultyTable.Hard},
            {"Tiny",DifficultyTable.VeryHard}
        });

        public static Catergory Custom = new Catergory("Custom", new Dictionary<string, DifficultyTable>
            {
            { "Very Very Very Very Easy",DifficultyTable.VeryVeryVeryVeryEasy},
            { "Very Very Very Easy",DifficultyTable.VeryVeryVeryEasy},
            { "Very Very Easy",DifficultyTable.VeryVeryEasy},
            {"Very Easy",DifficultyTable.VeryEasy},
            {"Easy",DifficultyTable.Easy},
            {"Quite Easy",DifficultyTable.QuiteEasy},
            {"Average",DifficultyTable.Average},
            {"Quite Challenging",DifficultyTable.QuiteChallenging},
            {"Challenging",DifficultyTable.Challenging},
            {"Quite Difficult",DifficultyTable.QuiteDifficult},
            {"Difficult",DifficultyTable.Difficult},
            { "Quite Hard",DifficultyTable.QuiteHard},
            {"Hard",DifficultyTable.Hard},
            {"Really Hard",DifficultyTable.ReallyHard},
            {"Very Hard",DifficultyTable.VeryHard},
            { "Very Very Hard",DifficultyTable.VeryVeryHard},
            { "Very Very Very Hard",DifficultyTable.VeryVeryVeryHard},
            { "Very Very Very Very Hard",DifficultyTable.VeryVeryVeryVeryHard}
            });
        public static Catergory TargetNumber = new Catergory("Target Number",
        new Dictionary<string, DifficultyTable>
        {
        {"Crowd",DifficultyTable.VeryEasy},
        {"Large Group",DifficultyTable.Easy},
        {"Small Group",DifficultyTable.Average},
        {"One Target", DifficultyTable.Challenging}
        


        });
        public static Catergory Range = new Catergory("Range", new Dictionary<string, DifficultyTable>
        {
        {"Point Blank", DifficultyTable.Easy},
        {"Short", DifficultyTable.Average},
        {"Average Range", DifficultyTable.Challenging},
        {"Long", DifficultyTable.Difficult},
        {"Extreame", DifficultyTable.VeryHard}
        });
        public static Catergory Aiming = new Catergory("Aiming", new Dictionary<string, DifficultyTable>
        {
        {"One Turn", DifficultyTable.Average},
        {"No Turns", DifficultyTable.Challenging}
        });
        public static Catergory AttackerProne = new Catergory("Attacker Prone", new Dictionary<string, DifficultyTable>
        {
        {"Not Prone", DifficultyTable.Challenging},
        {"Prone", DifficultyTable.Difficult}
        });
        public static Catergory Weather = new Catergory("Weather",
        new Dictionary<string, DifficultyTable>
        {
        {"Fine", DifficultyTable.Challenging},
        {"Heavy Rain", DifficultyTable.Difficult},
        {"Blizard Monsoon Extreame", DifficultyTable.Hard}
        });
        public static Catergory ShootingOnTheMove = new Catergory("Shooting On The Move", new Dictionary<string, DifficultyTable>
        {
        {"No", DifficultyTable.Challenging},
        {"Moving", DifficultyTable.Difficult}
        });
        public static Catergory Cover = new Catergory("Cover", new Dictionary<string, DifficultyTable>
        {
        {"No Cover", DifficultyTable.Challenging},
        {"Soft", DifficultyTable.Difficult},
        {"Medium", DifficultyTable.Hard},
        {"Hard", DifficultyTable.VeryHard}
        });
        public static Catergory PickATarget = new Catergory("Pick Bodypart", new Dictionary<string, DifficultyTable>
        {
        {"Centermass", DifficultyTable.Challenging},
        {"Body part", DifficultyTable.Hard}
        });
        public static Catergory ShootingLightLevels = new Catergory("Light Levels", new Dictionary<string, DifficultyTable>
        {
        {"Light", DifficultyTable.Challenging},
        {"Dark", DifficultyTable.VeryHard}
        });
        public static Catergory Offhanded = new Catergory("Witch Hand",
        new Dictionary<string, DifficultyTable>
        {
        {"GoodHand", DifficultyTable.Challenging},
        {"OffHand (Ambidexstrous)", DifficultyTable.QuiteHard},
        {"OffHand", DifficultyTable.Hard}
        }
        );
        public static Catergory Visabilty = new Catergory("Visabilty", new Dictionary<string, DifficultyTable>
        {
        {"Clear Air", DifficultyTable.Challenging},
        {"Fog Or Mist", DifficultyTable.Hard}
        });
        /// <summary>
        /// These lists must stay below the categories they name: static fields are initialized in
        /// textual order, so a list declared above them would capture null references.
        /// </summary>
        public static List<Catergory> StandardCats = new List<Catergory>
        {
        Custom
        };
        /// <summary>
        /// Custom comes last and is the same instance held by StandardCats.
        /// </summary>
        public static List<Catergory> RangedCats = new List<Catergory>
        {
        TargetSize,
        TargetNumber,
        Range,
        Aiming,
        AttackerProne,
        Weather,
        ShootingOnTheMove,
        Cover,
        PickATarget,
        ShootingLightLevels,
        Offhanded,
        Visabilty,
        Custom
        };

    }
    /// <summary>
    /// Pairs a category name with its label-to-level options and remembers which label is selected;
    /// Selected is a plain string and is not checked against Options.
    /// </summary>
    public class Catergory
    {
        private Dictionary<string, DifficultyTable> options;

        public Catergory(string name, Dictionary<string, DifficultyTable> options)
        {
            Name = name;
            this.options = options;
            // Options must be assigned first because Default reads it, and a category with no
            // Challenging option would make this constructor throw.
            Selected = Default;
        }

        public string Name { get; set; }

        public string Selected { get; set; }
        /// <summary>
        /// Hands out the dictionary itself, so a caller can change a category's options in place.
        /// </summary>
        public Dictionary<string, DifficultyTable> Options => options;

        /// <summary>
        /// First throws InvalidOperationException when no option maps to Challenging; every
        /// category defined above has one, such as "Not Prone" for Attacker Prone.
        /// </summary>
        public string Default => Options.First(o=>o.Value==DifficultyTable.Challenging).Key;
    }
}
