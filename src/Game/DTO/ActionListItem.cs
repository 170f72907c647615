/*
 * Turns game actions into list rows for display. GetItems maps each action through GetItem, which
 * copies the action's description and ID and reads its actors' names twice: once joined into a
 * single string, and once kept as a list.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using RPGHelper.Actions;

namespace RPGHelper.Game.DTO
{
    public class ActionListItem
    {
        public string Description { get; set; }
        public Guid Guid { get; set; }
        public string ActorsInvolved { get; set; }
        public List<string> ActorIds { get; set; }
        public static List<ActionListItem> GetItems(List<IAction> actions)
        {
            return actions.Select(a => GetItem(a)).ToList();
        }
        /// <summary>
        /// Both actor fields are built from Name, so actors named A and B give ActorsInvolved "A,
        /// B" and ActorIds [A, B]. An action with no actors gives an empty string and an empty
        /// list.
        /// </summary>
        public static ActionListItem GetItem(IAction action)
        {
            return new ActionListItem()
            {
                Description = action.Description,
                Guid = action.ID,
                ActorsInvolved = string.Join(", ", action.Actors.Select(a => a.Name)),
                ActorIds = action.Actors.Select(a => a.Name).ToList(),
            };
        }
    }
}
