/*
 * Roll input that parses the first submitted string as an integer and wraps it in the game's Roll.
 * Non-numeric text throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RPGHelper.Actions.InputTypes
{
    class Roll : Input
    {
        public override InputType InputType => InputType.Roll;

        public override void SetInputValue(List<string> inputs)
        {
            InputValue = new RPGHelper.Roll(Convert.ToInt32(inputs.First()));
        }
    }
}
