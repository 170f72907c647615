/*
 * Adds advantage to an opposed test: each side's advantage becomes its modifier, worth 10 on its
 * target and 1 on its success levels. After the exchange the winner's advantage rises by one and
 * the loser's drops to 0.
 */
using RPGHelper.Tests.DifficultyModifiers;

namespace RPGHelper.Tests
{
    public class Melee : OpposedTest, ICombatTest
    {
        private int attackAdvantage;
        private int defenceAdvantage;

        public Melee(Number attackSkill, Roll attackRoll, Number defenceSkill, Roll defenceRoll, int attackAdvantage, int defenceAdvantage, DifficultyTable attackTable, DifficultyTable defenceTable) 
            : base(attackSkill, attackRoll, defenceSkill, defenceRoll, attackTable, defenceTable)
        {
            this.attackAdvantage = attackAdvantage;
            this.defenceAdvantage = defenceAdvantage;
            attackerModifier = attackAdvantage;
            defenderModifier = defenceAdvantage;
        }

        public int NewAttackerAdvantage
        {
            get { int newAdvantage = 0;
                // An attacker on 2 advantage who wins moves to 3; whenever AttackDefeatsDefence is
                // false, the attacker's new advantage is 0.
                if (AttackDefeatsDefence)
                    newAdvantage = attackAdvantage + 1;
                return newAdvantage;
            }
        }

        public int NewDefenderAdvantage
        {
            get { int newAdvantage = 0;
                if (!AttackDefeatsDefence)
                    newAdvantage = defenceAdvantage + 1;
                return newAdvantage;
            }
        }

        public CriticalType AttackerCrit => AttackerCrits;

        public CriticalType DefenderCrit => DefenderCrits;
    }
}
