/*
 * Converts between DifficultyTable levels and modifiers through one shared array, position for
 * position, in steps of 10 from +90 down to -90.
 */
using System;
using System.Linq;

namespace RPGHelper.Tests.DifficultyModifiers
{
    public static class TestDifficulty
    {
        public static int[] testDifficultyModifier = { 90, 80, 70, 60, 50, 40, 30, 20, 10, 0, -10, -20, -30, -40, -50, -60, -70, -80, -90 };

        public static Number TestDifficultyToModifier(Enum difficultyTable)
        {
           
            // The level's integer value is used as the array index, so it must lie between 0 and
            // 18.
            return new Number(testDifficultyModifier[Convert.ToInt32(difficultyTable)]);
        }

        public static DifficultyTable ModifierToTestDifficulty(int modifier)
        {
            int modifierFit = Math.Max(-90, Math.Min(modifier, 90));
      
                // After the clamp, 120 becomes 90 and gives index 0; a value that is not a
                // multiple of 10, such as 35, is not found, and IndexOf's -1 is cast as it is.
                return (DifficultyTable)Array.IndexOf(testDifficultyModifier, modifierFit);
            }
        }
    }
