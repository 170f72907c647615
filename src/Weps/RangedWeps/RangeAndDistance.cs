/*
 * Names the range band that a distance falls in for a weapon's range, using integer division: with
 * range 24, distances up to 2 are Point Blank, up to 12 Short, up to 24 Medium, up to 48 Long, up
 * to 72 Extreame, and anything beyond is Out Of Range.
 */
using System;

namespace RPGHelper.Weps.RangedWeps
{
    public static class RangeAndDistance
    {
        public static string DistanceToRange(int distance, int wepRange)
        {

            string range = "Out Of Range";
            if (wepRange / 10 >= distance)
                range = "Point Blank";
            else if (wepRange / 2 >= distance)
                range = "Short";
            else if (wepRange >= distance)
                range = "Medium";
            else if (wepRange * 2 >= distance)
                range = "Long";
            else if (wepRange * 3 >= distance)
                range = "Extreame";
            return range;
        }
    }
}
