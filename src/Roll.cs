/*
 * Represents a percentile roll clamped to 1..100, built from a whole number or from tens and units
 * dice where 0 and 0 read as 100. It classifies the roll as a critical by checking membership in
 * four lookup tables.
 */
using System;
using System.Linq;

namespace RPGHelper
{
    public class Roll
    {
        public Roll(int units, int tens)
        {
            ///<summary>
            ///units = 0-9
            ///tens = 0-9;
            ///010 - 19 = 19;
            ///00 = 100
            /// </summary>
            var n = ((tens * 10) + units);
            if (n == 0) { n = 100; }
            Value = Math.Max(Math.Min(100, n), 1);
        }


        public Roll(int number)
        {
            // A whole number of 0 or less becomes 1, and anything above 100 becomes 100.
            Value = Math.Max(Math.Min(100, number), 1);
        }

        public int Value { get; set; }
        public int Decimal => Value / 10;
        public int Units => Value % 10;
        /// <summary>
        /// Tests only the units digit, so 100 and 20 both count as even.
        /// </summary>
        public bool Even => Units % 2 == 0;

        public override string ToString()
        {
            // Prints the tens digit, then the units digit, so 7 prints as 07 and 100 as 100.
            return Decimal.ToString() + Units.ToString();
        }

        /// <summary>
        /// Tries the tables in a fixed order (odds, evens, decimals, nines), and the first table
        /// that contains Value wins, so a value found in several tables gets the earlier kind. The
        /// success flag only chooses between the success and fail variants, and no match gives
        /// None.
        /// </summary>
        public Tests.CriticalType CheckForCrits(bool success)
        {
            if (success)
            {

                if (Tests.Critical.CriticalOdds.Contains(Value)) { return Tests.CriticalType.OddCritcalSuccess; }
                if (Tests.Critical.CriticalEvens.Contains(Value)) { return Tests.CriticalType.EvenCritcalSuccess; }
                if (Tests.Critical.CriticalDecimals.Contains(Value)) { return Tests.CriticalType.DecimalCriticalSuccess; }
                if (Tests.Critical.CriticalNines.Contains(Value)) { return Tests.CriticalType.CriticalNineSuccess; }
                return Tests.CriticalType.None;
            }
            else
            {
                if (Tests.Critical.CriticalOdds.Contains(Value)) { return Tests.CriticalType.OddCriticalFail; }
                if (Tests.Critical.CriticalEvens.Contains(Value)) { return Tests.CriticalType.EvenCriticalFail; }
                if (Tests.Critical.CriticalDecimals.Contains(Value)) { return Tests.CriticalType.DecimalCritcalFail; }
                if (Tests.Critical.CriticalNines.Contains(Value)) { return Tests.CriticalType.CriticalNineFail; }
                return Tests.CriticalType.None;
            }


        }
    }
}
