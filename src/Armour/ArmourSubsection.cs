/*
 * Tracks current armour points for one body position of an armour item, clamped between zero and
 * the parent's MaxAPs, and reads every other property from the parent. Only points and position
 * are serialized, so after reading, SetArmour must supply the parent before the delegating
 * properties work.
 */
using System;
using System.Runtime.Serialization;

namespace RPGHelper.Armour
{
    [Serializable()]
    public class ArmourSubsection : IArmourSubsection, ISerializable
    {
        protected ArmourPostion postion;
        protected IArmour armour;

        public ArmourSubsection(IArmour armour, ArmourPostion postion)
        {
            this.postion = postion;
            this.armour = armour;
            APs = armour.MaxAPs;
        }

        public int APs { get; set; }

        public ArmourPostion Postion { get { return postion; } }

        public string Name { get { return (armour.Name + ": " + postion.ToString()); } }

        public int MaxAPs { get { return armour.MaxAPs; } }

        public ArmourQualitys Qualitys { get { return armour.Qualitys; } }

        public void RepairArmour(int repair)
        {
            // With MaxAPs 2, APs 1 and repair 3, the sum is 4, which is clamped to 2.
            APs += repair;
            if (APs > armour.MaxAPs)
            {
                APs = armour.MaxAPs;
            }
        }

        public void TakeDammage(int dammage)
        {
            // With APs 1 and dammage 3, the result is -2, which is clamped to 0.
            APs -= dammage;
            if (APs < 0)
            {
                APs = 0;
            }
        }

        public ArmourLayer Layer { get { return armour.Layer; } }

        public bool Metal { get { return armour.Metal; } }

        public void SetArmour(IArmour armour)
        {
            this.armour = armour;
        }

        //Deserialisation Constructor
        public ArmourSubsection(SerializationInfo info, StreamingContext context)
        {
            // The parent link is not restored here; the parent's OnDeserialized step sets it.
            APs = (int)info.GetValue("ArmourPoints", typeof(int));
            postion = (ArmourPostion)Enum.Parse(typeof(ArmourPostion), (string)info.GetValue("Postion", typeof(string)));
        }

        //Serialisation Method
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ArmourPoints", APs, typeof(int));
            info.AddValue("Postion", postion.ToString(), typeof(string));
        }
    }
}
