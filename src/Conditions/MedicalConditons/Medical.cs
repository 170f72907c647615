/*
 * Returns a new list with one fresh Ablaze, one Wound without a location and one Bleeding for the
 * actor on each call.
 */
using RPGHelper.Actors;
using RPGHelper.Armour;
using System.Collections.Generic;

namespace RPGHelper.Conditions.MedicalConditons
{
    static class Medical
    {
        public static List<ICondition> MedicalConditons(IActor actor)
        {
            return new List<ICondition>
            {
                new Ablaze(actor),
                new Wound (ArmourPostion.None, actor),
                new Bleeding(actor)
            };
        }
    }
}
