/*
 * Copies a character stat into a display object with its original, advance and current values, its
 * ID and its modifiers. AdvancedSkills are named by their specialisation description, and every
 * other stat is named by Name and marked Basic.
 */
using System;
using RPGHelper.Stats;

namespace RPGHelper.Game.DTO
{
    public class Stat
    {
        public string Name { get; set; }
        public int Intial { get; set; }
        public int Advance { get; set; }
        public int Value { get; set; }
        public string Modifiers { get; set; }
        public bool Basic { get; set; }
        public Guid ID { get; set; }

        public static Stat GetStat(IStat stat)
        {
            var retval = new Stat();
            // Each of these three reads the Value inside a Number wrapper.
            retval.Advance = stat.Advanced.Value;
            retval.Intial = stat.Original.Value;
            retval.Value = stat.Value.Value;
            retval.ID = stat.ID;
            // The check compares exact runtime types, so only AdvancedSkills itself takes this
            // branch, and Basic stays false. A type derived from it would go to the else branch.
            if (stat.GetType().Equals(typeof(AdvancedSkills)))
            {
                retval.Name = ((AdvancedSkills)stat).SpecialisationDescription;
            }
            else
            {
                retval.Name = stat.Name;
                retval.Basic = true;
            }
            retval.Modifiers = stat.Modifiers;
            return retval;
        }

    }
}
