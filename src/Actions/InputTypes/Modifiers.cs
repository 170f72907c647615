/*
 * Difficulty-modifier input. Options is expected to be a sequence of Catergory, each holding keyed
 * DifficultyTable options. The interface lists one row per key under its category name, and
 * submitting collects the tables whose keys were chosen.
 */
using RPGHelper.Tests.DifficultyModifiers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RPGHelper.Actions.InputTypes
{
    class Modifiers : Input
    {
        public override InputType InputType => InputType.Modifiers;

        public override List<Tuple<string, string>> InterfaceOptions
        {
            get
            {
                // If Options is not an IEnumerable<Catergory>, the as cast gives null and the loop
                // throws.
                var tables = Options as IEnumerable<Catergory>;
                var options = new List<Tuple<string, string>>();
                foreach (var option in tables)
                {
                    foreach (var opt in option.Options.Select(o => o.Key))
                    {
                        options.Add(new Tuple<string, string>(option.Name, opt));
                    }
                }
                return options;
            }
        }

        public override void SetInputValue(List<string> inputs)
        { 
            var tables = Options as IEnumerable<Catergory>;
            var options = new List<DifficultyTable>();
            foreach (var option in tables)
            { 
               // Keys are matched exactly in every category, so a key found in two categories adds
               // both tables. Unmatched inputs are ignored, and choosing nothing leaves an empty
               // list.
               options.AddRange(option.Options.Where(o => inputs.Any(i=>i == o.Key)).Select(o => o.Value)); 
            }

           
          

            InputValue = options;
        }
         
    }
}
