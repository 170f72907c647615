/*
 * Contract for a character: stats, skills, gear, conditions, actions and turn state, with change
 * notification and custom serialisation.
 */
using RPGHelper.Actions;
using RPGHelper.Armour;
using RPGHelper.Conditions;
using RPGHelper.Game;
using RPGHelper.Stats;
using RPGHelper.Weps;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RPGHelper.Actors
{
    public interface IActor : System.ComponentModel.INotifyPropertyChanged, ISerializable
    {
        string Name { get; set; }
        List<ICondition> Conditions { get; } 

        List<IStat> Stats { get; }
        /// <summary>
        /// HitSuccess looks up entries named T and S here and needs both to exist.
        /// </summary>
        List<Characteristic> Characteristics { get; }
        List<AdvancedSkills> Advances { get; }
        IEnumerable<AdvancedSkills> MeleeSkills { get; }
        IEnumerable<AdvancedSkills> RangedSkills { get; }
        IEnumerable<string> PossibleSkills { get; }

        /// <summary>
        /// This is read-only here; HitSuccess only displays this value plus one.
        /// </summary>
        int Advantage { get; }

        Game.Game Game { get; set; }

        List<string> PossibleActions();
        List<IAction> Actions { get; }

        List<IWep> Weps { get; }
        /// <summary>
        /// HitSuccess sums AP from the pieces of every entry here at the hit location.
        /// </summary>
        List<IArmour> Armour { get; }
        List<string> AvailableWeps { get; }
        List<string> AvailableArmour { get; }
        List<string> AvailableConditions { get; }

        void AddWep(string name);
        void AddArmour(string name);

        Guid StartAction(string action, string description);
        void AddSkill(string name, string basic);

        void AddCondition(ICondition con);

        void EndTurn();
        void StartTurn();
        bool TurnStarted { get; }
    }
}
