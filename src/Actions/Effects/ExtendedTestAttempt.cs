/*
 * Describes one attempt at an extended test as progress or no progress in success levels, and
 * states how many levels remain.
 */
using System;
using System.Runtime.Serialization;

namespace RPGHelper.Actions.Effects
{
    [Serializable()]
    class ExtendedTestAttempt : EffectBase
    {
        public ExtendedTestAttempt(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
        public ExtendedTestAttempt(int totalTestLevels, int oldTestlevel, int currentTestLevel, string Description, Actors.IActor actor)
        {
            description = $"{actor.Name}";
            // An unchanged level counts as no progress and reports a loss of 0.
            if (oldTestlevel >= currentTestLevel)
            {
                description += $" fails to make progress at {Description}, loosing {oldTestlevel - currentTestLevel} success Levels,";
            }
            else
            {
                description += $" makes progress at {Description}, gaining {currentTestLevel - oldTestlevel} success Levels,";
            }
            // The remainder is total minus current. For example, total 6, old 2 and current 4
            // gives "gaining 2 … leaving 2". The Description parameter names the task and is
            // separate from the inherited field.
            description += $" leaving {totalTestLevels - currentTestLevel} Success levels to abtain";
        }
    }
} 
