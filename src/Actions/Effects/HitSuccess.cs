/*
 * Describes a weapon hit and applies its wounds to the defender. Both non-deserialising
 * constructors call HitSuccessSetup. It picks the hit location, adjusts SL for weapon qualities,
 * totals armour points at that location and adds the shield. It then subtracts armour and
 * toughness from SL plus weapon damage and passes the result to Wound.AddWounds, and hacks the
 * armour last. The text builds up in the inherited description field as each step runs.
 */
using RPGHelper.Actors;
using RPGHelper.Armour;
using RPGHelper.Conditions.MedicalConditons;
using RPGHelper.Stats;
using RPGHelper.Weps;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace RPGHelper.Actions.Effects
{
    [Serializable]
    class HitSuccess : EffectBase
    {
        public HitSuccess(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }

        public HitSuccess(IActor attacker, IActor defender, int successLevels, IWep wep, Roll roll, IWep defWep)
        {
            // ArmourPostion.None makes the setup roll the hit location from the dice.
            HitSuccessSetup(attacker, defender, successLevels, wep, roll, defWep, ArmourPostion.None);
        }

        public HitSuccess(IActor attacker, IActor defender, int successLevels, IWep wep, Roll roll, IWep defWep, ArmourPostion hitLocal)
        {
            HitSuccessSetup(attacker, defender, successLevels, wep, roll, defWep, hitLocal);
        }

        public void HitSuccessSetup(IActor attacker, IActor defender, int successLevels, IWep wep, Roll roll, IWep defWep, ArmourPostion hitLocal)
        {
            var hitPos = hitLocal != ArmourPostion.None ? hitLocal : EffectHelper.GetHitPos(roll);

            var attackSL = successLevels;

            // Damaging swaps SL for the units die only when the units die is larger. For example,
            // SL 2 with units 5 gives 5, and Impact then adds the units again to make 10.
            if (wep.WepQualitys.Damaging == true && wep.WepQualitys.Undamaging == false && roll.Units > successLevels)
            {
                attackSL = roll.Units;

                description += $" The {wep.Name} is excspecially damageing and does {attackSL} levels of success (units instead of SL)";
            }

            if (wep.WepQualitys.Impact && wep.WepQualitys.Undamaging == false)
            {
                attackSL = attackSL + roll.Units;

                description += $" The {wep.Name} has a massive impact blow and does {attackSL} levels of success (+units)";
            }

            // This is prepended so the headline comes before the quality notes. The advantage
            // shown is attacker.Advantage + 1 in text only; nothing is changed here.
            description = $"{attacker.Name} hits {defender.Name} in the {hitPos} with {attackSL} sucess and now has {attacker.Advantage + 1} advantage." + description;

            List<IArmourSubsection> pos;

            // On an even roll, if any worn armour is partial, the partial pieces at the location
            // are left out of the sum.
            if (roll.Even && defender.Armour.Any(a => a.Qualitys.Parital))
            {
                description += $" the {wep.Name} slipped through a gap in the armour";

                pos = defender.Armour.SelectMany(a => a.Pieaces).Where(p => p.Postion == hitPos && p.Qualitys.Parital == false).ToList();
            }
            else
            {
                pos = defender.Armour.SelectMany(a => a.Pieaces).Where(p => p.Postion == hitPos).ToList();
            }

            int aps;

            // Penetrating ignores non-metal pieces entirely. Each metal piece loses 1 AP, down to
            // 0. For example, metal pieces of 2 and 3 AP give 1 + 2 = 3.
            if (wep.WepQualitys.Penetrating)
            {
                description += $"The hit pentrates armour, ignoring {string.Join(",", pos.Where(a => a.Metal == false).Select(a => a.Name))} and 1 ap off all others";

                aps = pos.Where(a => a.Metal).Sum(a => Math.Max(a.APs - 1, 0));
            }
            else
            {
                aps = pos.Select(a => a.APs).Sum();
            }

            if (defWep.WepQualitys.Sheild > 0)
            {
                description += $"{defender.Name}s sheild adds {defWep.WepQualitys.Sheild} aps";

                aps = aps + defWep.WepQualitys.Sheild;
            }
            // Doubling comes after the shield bonus, so 3 AP plus a shield of 2 becomes 10.
            if (wep.WepQualitys.Undamaging)
            {
                description += $" {wep.Name} is undamaging, aps doubled";

                aps = aps + aps;
            }

            // First throws if no characteristic is named T, and the same holds for S below.
            var toughness = defender.Characteristics.First(a => a.Name == "T").Value.Decimal;

            description += $"{defender.Name} has {aps} armour points and a toughness bonus of{toughness}. {attacker.Name} has a hit strength of " +
                $"{wep.GetDammage(attacker.Characteristics.First(c => c.Name == "S").Value.Decimal) + attackSL}";

            // For example, 3 SL plus weapon damage 7 minus (2 AP + toughness 3) gives 5. The
            // result is not clamped and may be zero or negative.
            var wounds = attackSL + wep.GetDammage(attacker.Characteristics.First(c => c.Name == "S").Value.Decimal) - (aps + toughness);

            description += $". {defender.Name}takes {wounds}wounds";

            Wound.AddWounds(defender, hitPos, wounds);

            // Hacking runs after the wounds, so it only lowers AP for later hits. It touches every
            // piece at the location, including pieces skipped above.
            if (wep.WepQualitys.Hack)
            {
                foreach (var p in defender.Armour.SelectMany(a => a.Pieaces).Where(p => p.Postion == hitPos))
                {
                    description += $" {p.Name} is hacked down by 1 ap, ";
                    p.TakeDammage(1);
                }
            }

        }
    }
}
