/*
 * Holds a stat score clamped to -100..100, built either from a whole number or from tens and units
 * where 0 and 0 read as 100.
 */
using System;
using System.Linq;

namespace RPGHelper
{
    public class Number
    {
        public Number(int units, int tens)
        {
            ///<summary>
            ///units = 0-9
            ///tens = 0-9;
            ///010 - 19 = 19;
            ///00 = 100
            /// </summary>
            var n = ((tens * 10) + units);
            if (n == 0) { n = 100; }
            Value = Math.Max(Math.Min(100, n), -100);
        }


        public Number(int number)
        {
            Value = Math.Max(Math.Min(100, number), -100);
        }

        public int Value { get; set; }
        /// <summary>
        /// Division truncates toward zero, so -15 gives -1 here and -5 from Units.
        /// </summary>
        public int Decimal => Value / 10;
        public int Units => Value % 10;

        public override string ToString()
        {
            return Value.ToString("00");
        }
    }
}
