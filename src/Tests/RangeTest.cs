/*
 * Folds a list of difficulty levels into one: their modifiers are summed, clamped and turned back
 * into a level, so +20, +20 and -10 become the level worth +30, which a plain Test then uses.
 */
using RPGHelper.Tests.DifficultyModifiers;
using System.Collections.Generic;

namespace RPGHelper.Tests
{
    public class RangeTest : Test, ICombatTest
    {
        public RangeTest(Number skill, Roll roll, List<DifficultyTable> difficultyModifiers) : base(skill, roll, TestDifficulty.ModifierToTestDifficulty(ModifierTables.CalulateModifiers(difficultyModifiers)))
        {
        }

        public CriticalType AttackerCrit => Crits;

        /// <summary>
        /// With no defending roll in this test, the defender never crits.
        /// </summary>
        public CriticalType DefenderCrit => CriticalType.None;
    }
}
