/*
 * Holds fixed lists of two-digit values: repeated digits split into odd and even, the multiples of
 * ten, and the values ending in nine together with 90.
 */
using System.Collections.Generic;

namespace RPGHelper.Tests
{
    public class Critical
    {
        public Critical()
        {
        }

        public static readonly List<int> CriticalOdds = new List<int>() { 11, 33, 55, 77, 99 };
        public static readonly List<int> CriticalEvens = new List<int>() { 22, 44, 66, 88 };
        public static readonly List<int> CriticalDecimals = new List<int>() { 10, 20, 30, 40, 50, 60, 70, 80, 90 };
        public static readonly List<int> CriticalNines = new List<int>() { 9, 19, 29, 39, 49, 59, 69, 79, 89, 90, 99 };

    }
   
}
