/*
 * Turns a critical hit on a defender into narrative text and applies its result. An odd critical
 * success against impenetrable armour at the hit position is deflected. A defender who chooses to
 * sacrifice armour that covers the position takes one point of damage to a piece instead.
 * Otherwise a critical condition chosen from the roll and position is added to the defender with
 * its wounds.
 */
using RPGHelper.Armour;
using RPGHelper.Conditions.CriticalCondition;
using RPGHelper.Conditions.MedicalConditons;
using RPGHelper.Tests;
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace RPGHelper.Actions.Effects
{
    [Serializable()]
    class CriticalCombatEffect : EffectBase
    {
        public CriticalCombatEffect(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
        public CriticalCombatEffect(Actors.IActor def, ArmourPostion ap, Roll roll, bool sacrificeArmour, CriticalType crit)
        {
            // Pieces whose position flags include the hit position and that still have armour
            // points. The query is deferred, so each use below re-reads the current AP values.
            var armour = def.Armour.SelectMany(a => a.Pieaces).Where(p => p.Postion.HasFlag(ap) && p.APs > 0);
            if (crit == CriticalType.OddCritcalSuccess && armour.Any(t => t.Qualitys.Inpentrable))
            {
                description += $"{def.Name}s inpentranble armour deflects the odd critical";
                return;
            }
            if (sacrificeArmour && armour.Any())
            {
                // The piece damaged is the one reported: the lowest layer covering this position.
                description += $"{def.Name} takes 1 peice of armour dammage to {armour.Where(p => p.Postion == ap && p.APs > 0).OrderBy(a => a.Layer).First().Name}";
                // Ordering by Layer ascending puts the lowest layer number first among all the
                // matching pieces.
                armour.OrderBy(a => a.Layer).First().TakeDammage(1);
                return;
            }
            CriticalCondition condition;
            condition = CriticalConditionProvider.GetConditon(roll, ap, def) as CriticalCondition;
            // Plain assignment, since this branch starts the text, while the early-return branches
            // append with +=.
            description = $"{def.Name}was hit in the {ap} and  suffered a {condition.Name}";
            description += $" receiving {condition.Wounds} wounds. {condition.Description}";
            def.AddCondition(condition);
            // Wounds are recorded against the hit position, alongside the condition added above.
            Wound.AddWounds(def, ap, condition.Wounds);
            

        }
    }
}
