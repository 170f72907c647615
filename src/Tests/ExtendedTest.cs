/*
 * Builds up success levels over repeated rolls toward a target total. Each TakeTest adds that
 * roll's levels, which may be negative, and Success holds once the running sum reaches
 * totalTestLevels, while Crits reports only the latest roll.
 */
using RPGHelper.Tests.DifficultyModifiers;
using System;

namespace RPGHelper.Tests
{
    public class ExtendedTest : BaseTest, ITest
    {
        private int totalTestLevels;
        private int currentTestLevel;
        private CriticalType currentCrit;

        public ExtendedTest(DifficultyTable testDifficulty, int totalTestlevels)
        {
            this.testDifficulty = testDifficulty;
            this.totalTestLevels = totalTestlevels;
            currentTestLevel = 0;
            currentCrit = CriticalType.None;
        }

        public CriticalType TakeTest(Number skill, Roll roll)
        {
            // With a target of 5, rolls worth 3 and then 2 levels bring the sum to 5, and Success
            // becomes true.
            currentTestLevel += (skill.Decimal + TestDifficultyLevel.Decimal) - roll.Decimal;
            // This local only feeds the crit check for this roll; it hides the Success property,
            // which judges the running total instead.
            bool Success = roll.Value < skill.Value + TestDifficultyLevel.Value;
            currentCrit = roll.CheckForCrits(Success);

            return currentCrit;
        }

        public override bool Success => (currentTestLevel >= totalTestLevels);

        public override int SuccessLevels => currentTestLevel;

        public override CriticalType Crits => currentCrit;

   
    }
}
