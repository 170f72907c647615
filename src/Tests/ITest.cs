/*
 * Result of a test: pass or fail, SL and any critical.
 */
using RPGHelper.Tests.DifficultyModifiers;

namespace RPGHelper.Tests
{
    interface ITest
    {
        bool Success { get; }
        int SuccessLevels { get; }
        CriticalType Crits { get; }
    }
}
