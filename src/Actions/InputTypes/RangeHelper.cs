/*
 * Informational range input. It shows the string form of Options under "Range:" and stores the
 * first submitted string as it is, unparsed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RPGHelper.Actions.InputTypes
{
    class RangeHelper : Input
    {
        public override InputType InputType => InputType.Helper;

        public override List<Tuple<string, string>> InterfaceOptions
        {
            get
            {
                return new List<Tuple<string, string>>() { new Tuple<string, string>("Range:", Options.ToString()) };
            }
        }

        public override void SetInputValue(List<string> inputs)
        {
            InputValue = inputs.First();
        }
    }
}
