/*
 * Critical-result kinds, with None as the default value, and a combat test that reports one for
 * the attacker and one for the defender.
 */
using RPGHelper.Tests;

namespace RPGHelper.Tests
{
    public enum CriticalType
    {
        None,
        EvenCriticalFail,
        OddCriticalFail,
        DecimalCritcalFail,
        EvenCritcalSuccess,
        OddCritcalSuccess,
        DecimalCriticalSuccess,
        CriticalNineFail,
        CriticalNineSuccess,
        Wound
    }

    interface ICombatTest : ITest
    {
        CriticalType AttackerCrit { get; }
        CriticalType DefenderCrit { get; }
    }
}
