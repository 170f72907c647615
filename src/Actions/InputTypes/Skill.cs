/*
 * Skill input. It lists the name and value of each AdvancedSkills in Options and resolves the
 * chosen name from the actor's Stats, taking the first match.
 */
using RPGHelper.Stats;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RPGHelper.Actions.InputTypes
{
    class Skill : Input
    {
        public override InputType InputType => InputType.Skill;

        public override List<Tuple<string, string>> InterfaceOptions
        {
            get
            {
                return (Options as List<AdvancedSkills>).Select(s => new Tuple<string, string>(s.Name, s.Value.ToString())).ToList();
            }  
        }


        public override void SetInputValue(List<string> inputs)
        {
            InputValue = Actor.Stats.First(s => s.Name == inputs.First());
        }
    }
}
