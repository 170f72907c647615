/*
 * Resolves an attacker's roll against a defender's, each with its own skill, difficulty level and
 * modifier. Each side's success level is worked out separately, the higher one wins, and
 * SuccessLevels reports the margin. The BaseTest members report the attacker's side: Success is
 * whether the attack wins, and Crits are the attacker's crits. The modifier fields stay 0 unless a
 * subclass sets them, as Melee does with advantage.
 */
using RPGHelper.Tests.DifficultyModifiers;
using System;

namespace RPGHelper.Tests
{
    public class OpposedTest:BaseTest, ITest
    {

        private Number attackSkill;
        private Roll attackRoll;
        private Number defenceSkill;
        private Roll defenceRoll;
        protected int attackerModifier;
        protected int defenderModifier;
        protected DifficultyTable testDifficultyDefence;

        public OpposedTest(Number attackSkill, Roll attackRoll, Number defenceSkill, Roll defenceRoll, DifficultyTable testDifficultyAttack, DifficultyTable testDifficultyDefence)
        {
            testDifficulty = testDifficultyAttack;
            this.testDifficultyDefence = testDifficultyDefence;
            this.attackSkill = attackSkill;
            this.attackRoll = attackRoll;
            this.defenceSkill = defenceSkill;
            this.defenceRoll = defenceRoll;
        }

        public bool SuccessfulAttack
        {
            get
            {
                // Passes when the roll is at or below the target, so skill 40, modifier 1 (worth
                // 10) and a +20 level succeed on any roll up to 70.
                return (0 <= attackSkill.Value + (attackerModifier * 10) + TestDifficultyLevel.Value - attackRoll.Value);
            }
        }

        public bool SuccessfulDefence
        {
            get
            {
                return (0 <= defenceSkill.Value + (defenderModifier * 10) + DefenceDifficultyLevel.Value - defenceRoll.Value);
            }
        }

        public int AttackSuccessLevel
        {
            get
            {
                // The modifier is added once here, unscaled, while the success checks above
                // multiply it by 10.
                return (attackSkill.Decimal + TestDifficultyLevel.Decimal - attackRoll.Decimal)+attackerModifier ;
            }
        }

        public int DefenceSuccessLevel
        {
            get
            {
                return (defenceSkill.Decimal + DefenceDifficultyLevel.Decimal - defenceRoll.Decimal)+defenderModifier;
            }
        }

        public bool AttackDefeatsDefence
        {
            get
            {
                bool success = false;
                if (AttackSuccessLevel > DefenceSuccessLevel)
                {
                    success = true;
                }
                else if (((AttackSuccessLevel == DefenceSuccessLevel)) && (attackSkill.Value > defenceSkill.Value))
                {
                    success = true;
                }
                return success;
            }
        }

        public int TestSuccessLevels
        {
            get
            {
                // Positive when the attack has more levels, negative when the defence does.
                return AttackSuccessLevel - DefenceSuccessLevel;
            }
        }

        public CriticalType AttackerCrits => attackRoll.CheckForCrits(SuccessfulAttack);
        public CriticalType DefenderCrits => defenceRoll.CheckForCrits(SuccessfulDefence);

        public override bool Success => AttackDefeatsDefence;

        public override int SuccessLevels => TestSuccessLevels;

        public override CriticalType Crits => AttackerCrits;

        public virtual Number DefenceDifficultyLevel => TestDifficulty.TestDifficultyToModifier(testDifficultyDefence);
    }
}
