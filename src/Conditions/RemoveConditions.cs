/*
 * Removes from the list each GoLast whose go has started; matching is by exact type, so GoLast
 * subclasses stay.
 */
using System.Collections.Generic;
using System.Linq;

namespace RPGHelper.Conditions
{
    static class RemoveConditions
    {
        public static void EndTurn(int turn, List<ICondition> conditions)
        {
            // The matches are copied into a separate list first, because removing from conditions
            // while iterating over it would throw.
            var golasts = conditions.Where(c => c.GetType().Equals(typeof(GoLast)))
                .Select(c => c as GoLast).ToList();

            foreach (var item in golasts)
            {
                if (item.GoHasStarted)
                {
                    conditions.Remove(item);
                }
            }

            


        }
    }
}
