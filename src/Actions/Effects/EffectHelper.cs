/*
 * Maps a percentile roll to the body position that was hit.
 */
using RPGHelper.Armour;
using RPGHelper.Conditions;
using RPGHelper.Conditions.MedicalConditons;
using System;

namespace RPGHelper.Actions.Effects
{
    static class EffectHelper
    {
        public static ArmourPostion GetHitPos(Roll roll)
        {
            var hitPos = ArmourPostion.None;
            // Rebuilds the roll from its decimal and units digits, so Value comes from those two
            // digits alone.
            var testRoll = new Roll(roll.Decimal, roll.Units);
            // Bands run 9 or less for Head, including 0, then 10–24 left arm, 25–44 right arm,
            // 45–79 body, 80–89 left leg and 90–100 right leg. For example, 52 gives Body. A value
            // above 100 leaves None.
            if (testRoll.Value <= 9)
            {
                hitPos = ArmourPostion.Head;
            }
            else if (testRoll.Value <= 24)
            {
                hitPos = ArmourPostion.LeftArm;
            }
            else if (testRoll.Value <= 44)
            {
                hitPos = ArmourPostion.RightArm;
            }
            else if (testRoll.Value <= 79)
            {
                hitPos = ArmourPostion.Body;
            }
            else if (testRoll.Value <= 89)
            {
                hitPos = ArmourPostion.LeftLeg;
            }
            else if (testRoll.Value <= 100)
            {
                hitPos = ArmourPostion.RightLeg;
            }

            return hitPos;
        }
    }
}
