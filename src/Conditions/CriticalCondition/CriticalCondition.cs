/*
 * A condition with its own display name, a wound count, a hit location and a list of further
 * conditions. Its base description is the name, a colon and the description text, so "Cut" and
 * "deep" give "Cut: deep". It adds the name, location and wounds to the base serialization data.
 */
using RPGHelper.Actors;
using RPGHelper.Armour;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RPGHelper.Conditions.CriticalCondition
{
    [Serializable]
    class CriticalCondition : ConditionBase
    {


        public string name;


        public CriticalCondition(string name,string description, int wounds,
            List<ICondition> furtherConditions,ArmourPostion location, IActor actor)
            :base(name+": "+description,actor)
        {
            Wounds = wounds;

            FurtherConditons = furtherConditions;

            Location = location;

            this.name = name;
        }

        public int Wounds { get; set; }

        public override string Name
        {
            get
            {
                return name;
            }
        }

        public ArmourPostion Location { get; set; }

        public List<ICondition> FurtherConditons { get; set; }


        public CriticalCondition(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Location is stored as the enum member name and parsed back, so renaming an
            // ArmourPostion member breaks reading data written earlier; FurtherConditons is not
            // read and stays null.
            Location = (ArmourPostion)Enum.Parse(typeof(ArmourPostion), (string) info.GetValue("ArmourPostion", typeof(string)));

            name = (string)info.GetValue("Name", typeof(string));

            Wounds = (int)info.GetValue("Wounds", typeof(int));

        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Name", name, typeof(string));

            info.AddValue("ArmourPostion", Location.ToString(), typeof(string));

            info.AddValue("Wounds", Wounds, typeof(int));
            base.GetObjectData(info, context);

        }
    }
}
