/*
 * Carries one action input between the game and its interface. GetInput copies an IInput's name,
 * input type, opponent flag and option pairs, and SetInput passes chosen values straight to the
 * input's SetInputValue.
 */
using System;
using System.Collections.Generic;
using RPGHelper.Actions;

namespace RPGHelper.Game.DTO
{
    public class Input
    {
        public String Name { get; set; }
        public bool Opponent { get; set; }
        public List<Tuple<string,string>> Options { get; set; }
        public InputType InputType { get; set; }

        public static Input GetInput(IInput input)
        {
            return new Input()
            {
                InputType = input.InputType,
                Name = input.Name,
                Opponent = input.Opponent,
                Options = input.InterfaceOptions,
            };
        }
        /// <summary>
        /// Holds no state of its own; the values go to the given input object.
        /// </summary>
        public static void SetInput(IInput input, List<string> values)
        {
            input.SetInputValue(values);
        }
    }
}
