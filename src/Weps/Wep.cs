/*
 * Weapon contract: damage from a strength bonus, qualities, group and range, plus hooks that
 * adjust SL and append to a description passed by ref.
 */
using RPGHelper.Weps.Qualties;
using System;
using System.Runtime.Serialization;

namespace RPGHelper.Weps
{
    public interface IWep : ISerializable
    {
        string Name { get; set; }
        int GetDammage(int SB);
        bool UsesSB { get; }
        Qualitys WepQualitys { get; set; }
        Group Group { get; }
        int Range { get; }
        /// <summary>
        /// ref lets the weapon append its own notes to the caller's text.
        /// </summary>
        int ModifyAttack(int attackSL, IWep defender, ref string description);
        int ModifyDefence(int sl, IWep defender, ref string description);
        int ModifyShot(int attackSL, ref string description);
    }

    /// <summary>
    /// Numbering starts at 1, so default(Group), which is 0, is not a named group.
    /// </summary>
    public enum Group
    {
        Basic = 1,

        Cavalry = 2,

        Fencing = 3,

        Brawling = 4,

        Flail = 5,

        Parry = 6,

        Polearm = 7,

        TwoHanded = 8,

        BlackPoweder = 9,

        Bow = 10,

        CrossBow = 11,

        Explosives = 12,

        Sling = 13,

        Throwing = 14,

        Engieneering = 15
    }
}
