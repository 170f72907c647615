/*
 * Input with a single interface row, "Current Advantage:", filled from the string form of Options.
 */
using System;
using System.Collections.Generic;

namespace RPGHelper.Actions.InputTypes
{
    class Advantage : Input
    {
        public override InputType InputType => InputType.Advantage;

        public override List<Tuple<string, string>> InterfaceOptions
        {
            get
            {
                return new List<Tuple<string, string>>() { new Tuple<string, string>("Current Advantage:", Options.ToString()) };
            }
        }
    }
}
