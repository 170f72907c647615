/*
 * Input tagged NumberOfSL that uses only Input's defaults.
 */
namespace RPGHelper.Actions.InputTypes
{
    class NumberOfSL : Input
    {
        public override InputType InputType => InputType.NumberOfSL;
    }
}
