/*
 * Hit locations as power-of-two flags; HitSuccess treats None as a request to roll one from the
 * dice.
 */
using System;

namespace RPGHelper.Armour
{
    [Flags]
    public enum ArmourPostion
    {
        None = 0,
        Head = 1,
        LeftArm = 2,
        RightArm = 4,
        Body = 8,
        RightLeg = 16,
        LeftLeg = 32
    }
}
