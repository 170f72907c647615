/*
 * Yes/no input. The interface shows one "Select:" row from Options, and the first submitted string
 * becomes a bool.
 */
using RPGHelper.Armour;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RPGHelper.Actions.InputTypes
{
    class CheckBox : Input
    {
        public override InputType InputType => InputType.Checkbox;

        public override List<Tuple<string, string>> InterfaceOptions
        {
            get
            {
                return new List<Tuple<string, string>>() { new Tuple<string, string>("Select:", Options.ToString()) };
            }
        }
        public override void SetInputValue(List<string> inputs)
        {
            // Convert.ToBoolean accepts "True" or "False" in any case and throws a FormatException
            // on other text. An empty list throws from First.
            InputValue = Convert.ToBoolean(inputs.First());
        }


    }
}
