/*
 * Difficulty steps with implicit values from 0 in declaration order, so Average is 7; inserting a
 * member renumbers every later one.
 */
namespace RPGHelper.Tests.DifficultyModifiers
{
    public enum DifficultyTable
    {
        VeryVeryVeryVeryEasy,
        VeryVeryVeryEasy,
        VeryVeryEasy,
        VeryEasy,
        ReallyEasy,
        Easy,
        QuiteEasy,
        Average,
        QuiteChallenging,
        Challenging,
        QuiteDifficult,
        Difficult,
        QuiteHard,
        Hard,
        ReallyHard,
        VeryHard,
        VeryVeryHard,
        VeryVeryVeryHard,
        VeryVeryVeryVeryHard

    }
}
