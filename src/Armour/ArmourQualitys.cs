/*
 * Holds armour quality flags and lists the set ones by property name.
 */
using System;

namespace RPGHelper.Armour
{
    public class ArmourQualitys
    {
        public bool Parital { get; set; }
        public bool Weakpoints { get; set; }
        public bool Inpentrable { get; set; }

        public override string ToString()
        {
            var val = string.Empty;
            foreach (var item in this.GetType().GetProperties())
            {
                // Each true bool property adds its name plus a comma, so only Weakpoints set gives
                // "Weakpoints," and none set gives an empty string.
                if (item.PropertyType.Equals(typeof(bool)) && (bool)item.GetValue(this))
                {
                    val = val + item.Name + ",";
                }
            }
            return val;
        }
    }
}
