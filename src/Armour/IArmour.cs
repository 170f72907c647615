/*
 * An armour item with its qualities, layer, metal flag and the per-location pieces whose APs
 * HitSuccess sums.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RPGHelper.Armour
{
    public interface IArmour : ISerializable
    {
        ArmourQualitys Qualitys { get; }
        int MaxAPs { get; }
        string Name { get; }
        List<IArmourSubsection> Pieaces { get; }
        ArmourLayer Layer { get; }
        bool Metal { get; }
    }
}
