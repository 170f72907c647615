/*
 * One location-bound piece of an armour item; HitSuccess sums its current APs and hacks it with
 * TakeDammage(1).
 */
using System.Runtime.Serialization;

namespace RPGHelper.Armour
{
    public interface IArmourSubsection : ISerializable
    {
        int APs { get; }
        int MaxAPs { get; }
        ArmourPostion Postion { get; }
        string Name { get; }
        ArmourQualitys Qualitys { get; }
        ArmourLayer Layer { get; }
        bool Metal { get; }
        void TakeDammage(int dammage);
        void RepairArmour(int repair);
        void SetArmour(IArmour armour);
    }
}
