/*
 * Describes a weapon by damage, range, group and a set of quality flags, and uses those flags to
 * shift success levels for attacks, defences and shots, appending a phrase to a caller-supplied
 * description for each shift. Damage can add the wielder's strength bonus. Serialization writes
 * the scalar fields plus every bool or int property of the quality set by reflection, and the
 * serialization constructor reads them back under the same keys. Static factories build preset
 * weapons, each call returning a new instance with its own quality object, and MeleeWeps gathers
 * one of each.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RPGHelper.Weps
{
    [Serializable]
    public class StandardWep : IWep,ISerializable
    {
        /// <summary>
        /// Leaves WepQualitys null, so a weapon built by hand needs it set before ModifyAttack,
        /// ModifyDefence or ModifyShot, which read its flags directly.
        /// </summary>
        public StandardWep()
        {
        }


        /// <summary>
        /// Imprecise and Precise exclude each other here: Imprecise always costs 1, and Precise
        /// adds 1 only when the SL is already 0 or more. Example: SL 2 with a Precise, Accurate
        /// weapon against a Slow defender gives 2+1+1+1 = 5. SL -1 with the same weapon against a
        /// non-Slow defender gets only the Accurate +1, giving 0.
        /// </summary>
        public int ModifyAttack(int attackSL, IWep defender, ref string description)
        {
            if (WepQualitys.Imprecise)
            {
                description += " the strike is inprecise (-1 SL)";
                attackSL--;
            }
            else if (attackSL >= 0 && WepQualitys.Precise)
            {
                description += " the strike is precise (+1 SL)";
                attackSL++;
            }
          
            // Checked regardless of the SL and of this weapon's own flags, so a Slow opposing
            // weapon always gives the attack one more SL.
            if (defender.WepQualitys.Slow)
            {
                description += " the defence is slow (+1 SL to Attack)";
                attackSL++;
            }
            // Stacks with Precise, so a weapon with both flags gains 2 from a non-negative SL.
            if (WepQualitys.Accurate)
            {
                description += " the weapon is accurate (+1 SL to hit)";
                attackSL++;
            }
            return attackSL;
        }

        /// <summary>
        /// The first adjustment needs this weapon to be Fast, the other weapon not Fast, and this
        /// weapon not Slow, and it lowers SL by 1; a Defensive other weapon raises SL by 1.
        /// Example: a Foil (Fast) against a Shield (Defensive) with SL 1 gives 1-1+1 = 1, since
        /// both checks fire.
        /// </summary>
        public int ModifyDefence(int SL, IWep defender, ref string description)
        {
            if (WepQualitys.Fast && (!defender.WepQualitys.Fast) && !WepQualitys.Slow)
            {
                SL -= 1;
                description += " the attack is fast (+1 SL)";
            }
            if (defender.WepQualitys.Defensive)
            {
                description += " the defensive wepeon is 'defensive' (+1 SL)";
                SL += 1;
            }
            return SL;
        }

        /// <summary>
        /// Follows the same Imprecise, Precise and Accurate rules as ModifyAttack, with no opposing
        /// weapon. Example: the elf bow with elf arrow preset (Precise and Accurate) turns SL 0
        /// into 2, while SL -2 becomes only -1 because Precise is skipped below zero.
        /// </summary>
        public int ModifyShot(int attackSL, ref string description)
        {
            if (WepQualitys.Imprecise)
            {
                description += " the shot is inprecise (-1 SL)";
                attackSL--;
            }
            else if (attackSL >= 0 && WepQualitys.Precise)
            {
                description += " the shot is precise (+1 SL)";
                attackSL++;
            }
      
            if (WepQualitys.Accurate)
            {
                description += " the weapon is accurate (+1 SL to hit)";
                attackSL++;
            }
            return attackSL;
        }

        /// <summary>
        /// Decides whether GetDammage adds the strength bonus; stored under the key
        /// UsesStrengthBonus.
        /// </summary>
        public bool SB { get; set; }

        public bool UsesSB => SB;

        public int Dammage { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Stays 0 for the melee presets, which never set it.
        /// </summary>
        public int Range { get; set; }

        public Group Group { get; set; }

        public Qualties.Qualitys WepQualitys { get; set; }

        /// <summary>
        /// Example: Hand Weapon (4) with sb 3 gives 7; Crossbow (9, SB false) gives 9 for any sb.
        /// </summary>
        public int GetDammage(int sb)
        {
            if (SB) { return sb + Dammage; }
            return Dammage;
        }

        /// <summary>
        /// Reads back exactly the keys GetObjectData writes; info.GetValue throws for a key that is
        /// absent, so every current bool or int property of Qualitys must have a stored value.
        /// </summary>
        public StandardWep(SerializationInfo info, StreamingContext context)
        {
            SB = (bool)info.GetValue("UsesStrengthBonus", typeof(bool));
            Dammage = (int)info.GetValue("Dammage", typeof(int));
            Name = (string)info.GetValue("Name", typeof(string));
            Range = (int)info.GetValue("Range", typeof(int));
            // Group travels as its enum name; Enum.Parse throws ArgumentException for a name that
            // Group does not define.
            Group = (Group)Enum.Parse(typeof(Group), (string)info.GetValue("Group", typeof(string)));
            // A fresh quality set is filled by reflection: each public bool or int property gets
            // the value stored under "Qualty." plus its name, and properties of other types keep
            // their defaults.
            WepQualitys = new Qualties.Qualitys();
            foreach (var prop in typeof(Qualties.Qualitys).GetProperties())
            {
                if(prop.PropertyType.Equals(typeof(bool))) 
                    prop.SetValue(WepQualitys, info.GetValue("Qualty." +prop.Name,typeof(bool)));
                if (prop.PropertyType.Equals(typeof(int)))
                    prop.SetValue(WepQualitys, info.GetValue("Qualty." + prop.Name, typeof(int)));

            }
        }
        /// <summary>
        /// The keys must match the serialization constructor. Only bool and int properties of
        /// Qualitys are written, so a property of any other type is not carried through a round
        /// trip.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("UsesStrengthBonus", SB, typeof(bool));
            info.AddValue("Dammage", Dammage, typeof(int));
            info.AddValue("Name", Name, typeof(string));
            info.AddValue("Range", Range, typeof(int));
            // Written as the enum name rather than its number, so reordering Group's members keeps
            // stored data readable, while renaming a member does not.
            info.AddValue("Group", Group.ToString(), typeof(string));
            foreach (var prop in typeof(Qualties.Qualitys).GetProperties())
            {
                if (prop.PropertyType.Equals(typeof(bool)))
                    info.AddValue("Qualty." + prop.Name, prop.GetValue(WepQualitys), typeof(bool));
                if(prop.PropertyType.Equals(typeof(int)))
                    info.AddValue("Qualty." + prop.Name, prop.GetValue(WepQualitys), typeof(int));

            }
        }

        /// <summary>
        /// Each preset builds a new Qualitys and a new weapon per call, so changing a returned
        /// weapon or its flags never alters later presets. Hand Weapon sets no quality flags and
        /// adds the strength bonus to 4.
        /// </summary>
        public static StandardWep GetHandWeapon()
        {
            var qualities = new Qualties.Qualitys();
            return new StandardWep() { WepQualitys = qualities, Name = "Hand Weapon", SB = true, Dammage = 4, Group = Group.Basic };
        }
        public static StandardWep GetImprovisedWeapon()
        {
            var qualities = new Qualties.Qualitys() { Undamaging = true };
            return new StandardWep() { WepQualitys = qualities, Name = "Improvised Weapon", SB = true, Dammage = 1, Group = Group.Basic };
        }
        public static StandardWep GetDagger()
        {
            var qualities = new Qualties.Qualitys( );
            return new StandardWep() { WepQualitys = qualities, Name = "Dagger", SB = true, Dammage = 2, Group = Group.Basic };
        }
        public static StandardWep GetKnife()
        {
            var qualities = new Qualties.Qualitys{ Undamaging = true };
            return new StandardWep() { WepQualitys = qualities, Name = "Knife", SB = true, Dammage = 1, Group = Group.Basic };
        }
        /// <summary>
        /// The three shield presets scale together: Sheild 1, 2 and 3 with damage 1, 2 and 3. All
        /// are Defensive, so each adds 1 in ModifyDefence when it is the other weapon.
        /// </summary>
        public static StandardWep GetBuckler()
        {
            var qualities = new Qualties.Qualitys() { Undamaging = true, Sheild = 1, Defensive = true };
            return new StandardWep() { WepQualitys = qualities, Name = "Buckler", SB = true, Dammage = 1, Group = Group.Basic };
        }
        public static StandardWep GetSheild()
        {
            var qualities = new Qualties.Qualitys() { Undamaging = true, Sheild = 2, Defensive = true };
            return new StandardWep() { WepQualitys = qualities, Name = "Sheild", SB = true, Dammage = 2, Group = Group.Basic };
        }
        public static StandardWep GetBigSheild()
        {
            var qualities = new Qualties.Qualitys() { Undamaging = true, Sheild = 3, Defensive = true };
            return new StandardWep() { WepQualitys = qualities, Name = "Large Sheild", SB = true, Dammage = 3, Group = Group.Basic };
        }


        /// <summary>
        /// Fast and Precise: ModifyDefence applies its Fast adjustment against any non-Fast weapon,
        /// and ModifyAttack gains 1 from a non-negative SL.
        /// </summary>
        public static StandardWep GetFoil()
        {
            var qualities = new Qualties.Qualitys() { Undamaging = true, Precise = true, Impale = true, Fast = true};
            return new StandardWep() { WepQualitys = qualities, Name = "Foil", SB = true, Dammage = 3, Group = Group.Fencing };
        }
        /// <summary>
        /// Fast like the Foil but not Precise, so it gets the Fast adjustment in ModifyDefence and
        /// no Precise bonus in ModifyAttack.
        /// </summary>
        public static StandardWep GetRapier()
        {
            var qualities = new Qualties.Qualitys() { Impale = true, Fast = true };
            return new StandardWep() { WepQualitys = qualities, Name = "Rapier", SB = true, Dammage = 4, Group = Group.Fencing };
        }
        public static StandardWep GetCavHammer()
        {
            var qualities = new Qualties.Qualitys() { Pummel = true };
            return new StandardWep() { WepQualitys = qualities, Name = "Cavalry Hammer", SB = true, Dammage = 5, Group = Group.Cavalry };
        }
        public static StandardWep GetLance()
        {
            var qualities = new Qualties.Qualitys() { Impact = true, Impale = true };
            return new StandardWep() { WepQualitys = qualities, Name = "Lance", SB = true, Dammage = 6, Group = Group.Cavalry };
        }
        /// <summary>
        /// Damage 0, so GetDammage returns exactly the strength bonus passed in.
        /// </summary>
        public static StandardWep GetUnarmed()
        {
            var qualities = new Qualties.Qualitys() { Undamaging = true };
            return new StandardWep() { WepQualitys = qualities, Name = "Unarmed", SB = true, Dammage = 0, Group = Group.Brawling };
        }
        public static StandardWep GetKnuckleDusters()
        {
            var qualities = new Qualties.Qualitys() {};
            return new StandardWep() { WepQualitys = qualities, Name = "Knuckle Dusters", SB = true, Dammage = 2, Group = Group.Brawling };
        }
        /// <summary>
        /// Imprecise, so ModifyAttack and ModifyShot always subtract 1 and never reach the Precise
        /// check.
        /// </summary>
        public static StandardWep GetGrainFlail()
        {
            var qualities = new Qualties.Qualitys() {Imprecise = true, Wrap = true };
            return new StandardWep() { WepQualitys = qualities, Name = "Grain Flail", SB = true, Dammage = 3, Group = Group.Flail };
        }
        public static StandardWep GetFlail()
        {
            var qualities = new Qualties.Qualitys() { Wrap = true};
            return new StandardWep() { WepQualitys = qualities, Name = "Flail", SB = true, Dammage = 5, Group = Group.Flail };
        }
        public static StandardWep GetMilataryFlail()
        {
            var qualities = new Qualties.Qualitys() { Wrap = true, Impact = true, Tiring = true};
            return new StandardWep() { WepQualitys = qualities, Name = "Milatary Flail", SB = true, Dammage = 6, Group = Group.Flail };
        }
        /// <summary>
        /// The two parry presets differ only in name and damage; both are Defensive and add 1 in
        /// ModifyDefence when they are the other weapon.
        /// </summary>
        public static StandardWep GetMainGauche()
        {
            var qualities = new Qualties.Qualitys() { Defensive = true};
            return new StandardWep() { WepQualitys = qualities, Name = "Main Gauche", SB = true, Dammage = 2, Group = Group.Parry };
        }
        public static StandardWep GetSwordBreaker()
        {
            var qualities = new Qualties.Qualitys() { Defensive = true };
            return new StandardWep() { WepQualitys = qualities, Name = "Sword Breaker", SB = true, Dammage = 3, Group = Group.Parry };
        }
        /// <summary>
        /// Defensive like the parry presets, so it raises SL in ModifyDefence when it is the other
        /// weapon.
        /// </summary>
        public static StandardWep GetHalberd()
        {
            var qualities = new Qualties.Qualitys() { Defensive = true, Hack = true, Impale = true};
            return new StandardWep() { WepQualitys = qualities, Name = "Halberd", SB = true, Dammage = 4, Group = Group.Polearm };
        }
        public static StandardWep GetSpear()
        {
            var qualities = new Qualties.Qualitys() { Impale = true };
            return new StandardWep() { WepQualitys = qualities, Name = "Spear", SB = true, Dammage = 4, Group = Group.Polearm };
        }
        public static StandardWep GetPike()
        {
            var qualities = new Qualties.Qualitys() {Impale = true };
            return new StandardWep() { WepQualitys = qualities, Name = "Pike", SB = true, Dammage = 4, Group = Group.Polearm };
        }
        public static StandardWep GetQuaterStaff()
        {
            var qualities = new Qualties.Qualitys() { Defensive = true, Pummel = true};
            return new StandardWep() { WepQualitys = qualities, Name = "Quarter Staff", SB = true, Dammage = 4, Group = Group.Polearm };
        }
        public static StandardWep GetBastardSword()
        {
            var qualities = new Qualties.Qualitys() { Defensive = true, Damaging = true };
            return new StandardWep() { WepQualitys = qualities, Name = "Bastard Sword", SB = true, Dammage = 5, Group = Group.TwoHanded };
        }
        /// <summary>
        /// Slow, so ModifyAttack gives 1 extra SL to an attack made against it, and ModifyDefence
        /// never applies the Fast adjustment for it.
        /// </summary>
        public static StandardWep GetGreatAxe()
        {
            var qualities = new Qualties.Qualitys() { Hack = true, Impact =true, Slow = true, Tiring = true};
            return new StandardWep() { WepQualitys = qualities, Name = "Great Axe", SB = true, Dammage = 6, Group = Group.TwoHanded };
        }
        /// <summary>
        /// Also Slow, with the same two effects as the Great Axe.
        /// </summary>
        public static StandardWep GetPick()
        {
            var qualities = new Qualties.Qualitys() { Damaging = true, Impale = true, Slow = true };
            return new StandardWep() { WepQualitys = qualities, Name = "Pick", SB = true, Dammage = 5, Group = Group.TwoHanded };
        }
        public static StandardWep GetWarhammer()
        {
            var qualities = new Qualties.Qualitys() { Damaging = true, Pummel= true };
            return new StandardWep() { WepQualitys = qualities, Name = "Warhammer", SB = true, Dammage = 6, Group = Group.TwoHanded };
        }
        public static StandardWep GetZweihander()
        {
            var qualities = new Qualties.Qualitys() { Damaging = true, Hack = true};
            return new StandardWep() { WepQualitys = qualities, Name = "Zweihander", SB = true, Dammage = 5, Group = Group.TwoHanded };
        }
        /// <summary>
        /// The ranged presets carry a Range; the elf arrow variants raise damage by 1 and range by
        /// 50 and add Accurate and Penetrating, so Bow is 3 at 50 while Bow with elf arrow is 4 at
        /// 100.
        /// </summary>
        public static StandardWep GetBow()
        {
            var qualities = new Qualties.Qualitys() { Impale = true };
            return new StandardWep() { WepQualitys = qualities, Name = "Bow", SB = true, Dammage = 3,Range = 50, Group = Group.Bow };
        }
        public static StandardWep GetBowElfArrow()
        {
            var qualities = new Qualties.Qualitys() { Accurate = true,Impale = true, Penetrating = true};
            return new StandardWep() { WepQualitys = qualities, Name = "Bow Ammo = Elf Arrow", SB = true, Dammage = 4, Range = 100, Group = Group.Bow };
        }
        public static StandardWep GetLongBow()
        {
            var qualities = new Qualties.Qualitys() { Impale = true,Damaging = true };
            return new StandardWep() { WepQualitys = qualities, Name = "Long Bow", SB = true, Dammage = 4,Range = 100, Group = Group.Bow };
        }
        public static StandardWep GetLongBowElfArrow()
        {
            var qualities = new Qualties.Qualitys() { Accurate = true, Impale = true, Penetrating = true, Damaging = true };
            return new StandardWep() { WepQualitys = qualities, Name = "Long Bow Ammo = Elf Arrow", SB = true, Dammage = 5, Range = 150, Group = Group.Bow };
        }
        /// <summary>
        /// Precise without Accurate: ModifyShot gains 1 only from SL 0 or more.
        /// </summary>
        public static StandardWep GetEflLongBow()
        {
            var qualities = new Qualties.Qualitys() { Impale = true, Damaging = true,Precise = true };
            return new StandardWep() { WepQualitys = qualities, Name = "Elf Bow", SB = true, Dammage = 4,Range = 150, Group = Group.Bow };
        }
        /// <summary>
        /// Both Precise and Accurate are set, so ModifyShot adds 2 from SL 0 or more and only 1
        /// below zero.
        /// </summary>
        public static StandardWep GetElfLongBowElfArrow()
        {
            var qualities = new Qualties.Qualitys() { Accurate = true, Impale = true, Penetrating = true, Damaging = true,Precise = true };
            return new StandardWep() { WepQualitys = qualities, Name = "Elf Bow Ammo = Elf Arrow", SB = true, Dammage = 5,Range = 200, Group = Group.Bow };
        }
        public static StandardWep GetShortBow()
        {
            var qualities = new Qualties.Qualitys() { Impale = true};
            return new StandardWep() { WepQualitys = qualities, Name = "Short Bow", SB = true, Dammage = 2,Range = 20, Group = Group.Bow };
        }
        public static StandardWep GetShortBowElfArrow()
        {
            var qualities = new Qualties.Qualitys() { Accurate = true, Impale = true, Penetrating = true};
            return new StandardWep() { WepQualitys = qualities, Name = "Short Bow Ammo = Elf Arrow", SB = true, Dammage = 3,Range = 70, Group = Group.Bow };
        }
        /// <summary>
        /// The black-powder, repeater and crossbow presets clear SB, so GetDammage ignores the
        /// strength bonus and returns their fixed damage of 7 to 10.
        /// </summary>
        public static StandardWep GetBlunderBussBullets()
        {
            var qualities = new Qualties.Qualitys() { Dangerous = true, Impale = true, Penetrating = true, Damaging = true };
            return new StandardWep() { WepQualitys = qualities, Name = "BlunderBuss Ammo = bullets", SB = false, Dammage =9,Range = 20, Group = Group.BlackPoweder };
        }
        /// <summary>
        /// The only BlackPoweder preset with both Accurate and Precise, so its shots gain up to 2
        /// SL in ModifyShot.
        /// </summary>
        public static StandardWep GetHochlandLongRifleBullets()
        {
            var qualities = new Qualties.Qualitys() {  Accurate = true, Precise = true, Impale = true, Penetrating = true, Damaging = true };
            return new StandardWep() { WepQualitys = qualities, Name = "HochlandLongRifle Ammo = bullets", SB = false, Dammage = 10,Range = 100, Group = Group.BlackPoweder };
        }
        public static StandardWep GetHandGunBullets()
        {
            var qualities = new Qualties.Qualitys() {  Dangerous = true, Impale = true, Penetrating = true, Damaging = true };
            return new StandardWep() { WepQualitys = qualities, Name = "Handgun Ammo = bullets", SB = false, Dammage = 10, Range =100, Group = Group.BlackPoweder };
        }
        public static StandardWep GetPistolBullets()
        {
            var qualities = new Qualties.Qualitys() { Impale = true, Penetrating = true, Damaging = true };
            return new StandardWep() { WepQualitys = qualities, Name = "Pistol Ammo = bullets", SB = false, Dammage = 9,Range = 20, Group = Group.BlackPoweder };
        }
        /// <summary>
        /// The repeaters sit in the Engieneering group rather than BlackPoweder but share the
        /// bullet qualities, with damage 10 and 9 and shorter ranges.
        /// </summary>
        public static StandardWep GetRepeaterHandgun()
        {
            var qualities = new Qualties.Qualitys() { Impale = true, Penetrating = true, Damaging = true, Dangerous=true };
            return new StandardWep() { WepQualitys = qualities, Name = "Repeater Handgun = bullets", SB = false, Dammage = 10,Range = 30,  Group = Group.Engieneering };
        }
        public static StandardWep GetRepeaterPistol()
        {
            var qualities = new Qualties.Qualitys() { Impale = true, Penetrating = true, Damaging = true, Dangerous = true };
            return new StandardWep() { WepQualitys = qualities, Name = "Repeater Pistol = bullets", SB = false, Dammage = 9, Range = 10, Group = Group.Engieneering };
        }
        /// <summary>
        /// Crossbow presets only set Impale, plus Damaging for the heavy one, so ModifyShot leaves
        /// their SL unchanged.
        /// </summary>
        public static StandardWep GetCrossbowPistol()
        {
            var qualities = new Qualties.Qualitys() { Impale = true};
            return new StandardWep() { WepQualitys = qualities, Name = "Crossbow Pistol", SB = false, Dammage = 7,Range = 10, Group = Group.CrossBow };
        }
        public static StandardWep GetHeavyCrossbow()
        {
            var qualities = new Qualties.Qualitys() { Impale = true, Damaging = true };
            return new StandardWep() { WepQualitys = qualities, Name = "Heavy Crossbow", SB = false, Dammage = 9,Range = 100, Group = Group.CrossBow };
        }
        public static StandardWep GetCrossbow()
        {
            var qualities = new Qualties.Qualitys() { Impale = true};
            return new StandardWep() { WepQualitys = qualities, Name = "Crossbow", SB = false, Dammage = 9, Range = 60, Group = Group.CrossBow };
        }

        /// <summary>
        /// Builds a new list on every read, holding one new weapon from each of the 44 factories
        /// above, ranged presets included; repeated reads return distinct, unrelated instances.
        /// </summary>
        public static List<StandardWep> MeleeWeps
        {
            get => new List<StandardWep>() { GetZweihander(),
                GetWarhammer(),
                GetPick(),
                GetGreatAxe(),
                GetBastardSword(),
                GetQuaterStaff(),
                GetPike(),
                GetSpear(),
                GetHalberd(),
                GetSwordBreaker(),
                GetMainGauche(),
                GetMilataryFlail(),
                GetFlail(),
                GetGrainFlail(),
                GetKnuckleDusters(),
                GetUnarmed(),
                GetLance(),
                GetCavHammer(),
                GetBigSheild(),
                GetSheild(),
                GetBuckler(),
                GetKnife(),
                GetDagger(),
                GetImprovisedWeapon(),
                GetHandWeapon(),
                GetRapier(),
                GetFoil(),
                GetBow(),
                GetBowElfArrow(),
                GetLongBow(),
                GetLongBowElfArrow(),
                GetEflLongBow(),
                GetElfLongBowElfArrow(),
                GetShortBow(),
                GetShortBowElfArrow(),
                GetBlunderBussBullets(),
                GetHochlandLongRifleBullets(),
                GetHandGunBullets(),
                GetPistolBullets(),
                GetRepeaterHandgun(),
                GetRepeaterPistol(),
                GetCrossbowPistol(),
                GetHeavyCrossbow(),
                GetCrossbow()
            };
        }


    }
}
