/*
 * Checks one roll against skill plus the difficulty modifier, and Success needs the roll strictly
 * below that target: skill 40 at +20 passes on 59 and fails on 60. SuccessLevels and Crits are
 * worked out again on each read from the stored skill and roll.
 */
using RPGHelper.Tests.DifficultyModifiers;
using System;

namespace RPGHelper.Tests
{
    public class Test : BaseTest
    {
        private Number skill;
        private Roll roll;

        public Test(Number skill, Roll roll, DifficultyTable testDifficulty)
        {
            this.skill = skill;
            this.roll = roll;
            this.testDifficulty = testDifficulty;
        }
        

        public override bool Success
        {
            get { return roll.Value < skill.Value + TestDifficultyLevel.Value; }
        }

        public override int SuccessLevels => (skill.Decimal + TestDifficultyLevel.Decimal) - roll.Decimal;

        public override CriticalType Crits => roll.CheckForCrits(Success);
    }
}
