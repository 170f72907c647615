/*
 * Opponent input. It lists the names of the actors given as Options and resolves the chosen name
 * to an actor.
 */
using RPGHelper.Actors;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RPGHelper.Actions.InputTypes
{
    class Opponent : Input
    {
        public override InputType InputType => InputType.Opponent;
     
        public override List<Tuple<string, string>> InterfaceOptions
        {
            get
            {
                return (Options as IEnumerable<IActor>).Select(s => new Tuple<string, string>("Opponets:", s.Name)).ToList();
            }
        }


        public override void SetInputValue(List<string> inputs)
        {
            // Resolves against Actor.Game.Actors, not Options. The first actor with the name wins,
            // so duplicate names resolve to the earliest.
            InputValue = Actor.Game.Actors.First(a => a.Name == inputs.First());
        }
    }
}
