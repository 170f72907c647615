/*
 * Hit-location input. It offers every declared ArmourPostion value, None included, as a "Select:"
 * row and turns the chosen name back into the enum.
 */
using RPGHelper.Armour;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RPGHelper.Actions.InputTypes
{
    class Location : Input
    {
        public override InputType InputType => InputType.Location;
        public override List<Tuple<string, string>> InterfaceOptions
        {
            get
            {
                var aps = new List<Tuple<string, string>>();

                foreach (var ap in Enum.GetValues(typeof(ArmourPostion)))
                {
                    aps.Add(new Tuple<string, string>("Select:", ap.ToString()));
                }

                return aps;
            }
        }
        public override void SetInputValue(List<string> inputs)
        {
            // Matches the exact enum name, so an unknown name throws from First. Only declared
            // values can match, not combined flags.
            InputValue = Enum.GetValues(typeof(ArmourPostion)).Cast<ArmourPostion>().First(ap => ap.ToString() == inputs.First());
        }

       
    }
}
