/*
 * Collects a weapon's qualities as flags, one count and a list of conditions it causes, and turns
 * them into a single summary line. ToString walks the public properties by reflection, so any new
 * bool or int property appears in the summary with no further change.
 */
using RPGHelper.Conditions;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace RPGHelper.Weps.Qualties
{
    public class Qualitys
    {


        public Qualitys()
        {
            Conditions = new List<ICondition>();
        }

        public bool Accurate { get; set; }
        public bool Precise { get; set; }
        public bool Fast { get; set; }
        public bool Wrap { get; set; }
        public bool Dangerous { get; set; }
        public bool Imprecise { get; set; }
        public bool Slow { get; set; }
        public bool Tiring { get; set; }
        public bool Defensive { get; set; }
        public bool Blast { get; set; }
        public bool Damaging { get; set; }
        public bool Hack { get; set; }
        public bool Impact { get; set; }
        public bool Impale { get; set; }
        public bool Pummel { get; set; }
        public bool Penetrating { get; set; }
        public List<ICondition> Conditions { get; set; }
        public bool Undamaging { get; set; }
        public int Sheild { get; set; }


        public override string ToString()
        {
            string report = string.Empty;
            // Conditions has a public setter, and Count is read here, so it must not be set to
            // null.
            if (Conditions.Count != 0)
            {
                report += "Causes:";
                foreach (ICondition condition in Conditions)
                {
                    // Descriptions are joined with no separator between them.
                    report += condition.Description;
                }
            }
            // Bool properties are listed as "Name," when true and int properties as "Name(value)."
            // when above 0; Conditions matches neither type. With Fast set and Sheild 2 this adds
            // "Fast,Sheild(2).", in the order GetProperties returns, which is not guaranteed to be
            // declaration order.
            foreach (PropertyInfo property in this.GetType().GetProperties())
            {

                if (property.PropertyType.Equals(typeof(bool)))
                {
                    if ((bool)property.GetValue(this))
                    {
                        report += property.Name + ",";
                    }
                }
                if (property.PropertyType.Equals(typeof(int)))
                {
                    if ((int)property.GetValue(this) > 0)
                    {
                        report += property.Name + "(" + property.GetValue(this).ToString() + ").";
                    }

                }
            }
            return report;
        }
    }
}
