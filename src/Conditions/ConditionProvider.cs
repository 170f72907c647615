/*
 * Builds one list for an actor from the medical conditions followed by those from
 * CriticalConditionProvider.GetAll, in that order.
 */
using RPGHelper.Actors;
using RPGHelper.Conditions.CriticalCondition;
using RPGHelper.Conditions.MedicalConditons;
using System.Collections.Generic;
using System.Linq;

namespace RPGHelper.Conditions
{
    static class ConditionProvider
    {
       
        public static List<ICondition>AllConditons(IActor actor)
        {
            return  MedicalConditons.Medical.MedicalConditons(actor)
                .Concat(CriticalConditionProvider.GetAll(actor)).ToList();            
        }
    }
}
