/*
 * Adds up the modifiers for a list of difficulty levels: levels worth +20 and -10 give 10, and an
 * empty list gives 0.
 */
using System.Collections.Generic;

namespace RPGHelper.Tests.DifficultyModifiers
{
    public static class ModifierTables
    {
        public static int CalulateModifiers(List<DifficultyTable> Values)
        {
            int modifier = 0;
            foreach (DifficultyTable value in Values)
            {

                modifier += TestDifficulty.TestDifficultyToModifier(value).Value;

            }
            return modifier;
        }
    }
}
