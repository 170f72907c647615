/*
 * Weapon input. It lists each IWep in Options by name and group, then resolves the chosen name
 * from the actor's own Weps, taking the first match.
 */
using RPGHelper.Weps;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RPGHelper.Actions.InputTypes
{
    class Wep : Input
    {
        public override InputType InputType => InputType.Wep;

        public override List<Tuple<string, string>> InterfaceOptions
        {
            get
            {
                return (Options as List<IWep>).Select(s => new Tuple<string, string>(s.Name, s.Group.ToString())).ToList();
            }
        }


        public override void SetInputValue(List<string> inputs)
        {
            InputValue = Actor.Weps.First(s => s.Name == inputs.First());
        }
    }
}
