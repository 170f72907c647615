/*
 * Describes one value an action asks for, with its kind, its owning actor and options for
 * presenting it.
 */
using RPGHelper.Actors;
using System;
using System.Collections.Generic;

namespace RPGHelper.Actions
{
    public interface IInput
    {
        string Name { get; set; }
        bool Opponent { get; set; }
        object InputValue { get; set; }
        object Options { get; set; }
        IActor Actor { get; set; }

        InputType InputType { get; }
        List<Tuple<string, string>> InterfaceOptions { get; }
        void SetInputValue(List<string> inputs);
    }

    /// <summary>
    /// Values are explicit, so they stay fixed if members are reordered.
    /// </summary>
    public enum InputType
    {
        Roll = 0,
        Skill = 1,
        NumberOfSL = 2,
        Modifiers = 3,
        Advantage = 4,
        Opponent = 5,
        Wep = 6,
        Helper = 7,
        Checkbox = 8,
        Location = 9
    }
}
