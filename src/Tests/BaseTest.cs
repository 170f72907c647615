/*
 * Common base for the tests: each subclass sets testDifficulty in its constructor, and
 * TestDifficultyLevel turns that level into the number added to the target.
 */
using RPGHelper.Tests.DifficultyModifiers;

namespace RPGHelper.Tests
{
    public abstract class BaseTest : ITest
    {
        protected DifficultyTable testDifficulty;

        public virtual Number TestDifficultyLevel => TestDifficulty.TestDifficultyToModifier(testDifficulty);
 

        public abstract bool Success { get; }

        public abstract int SuccessLevels { get; }


        public abstract CriticalType Crits { get; }
    }
}
