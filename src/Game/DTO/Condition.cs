/*
 * Copies a condition into a display object holding its name, number, description and a group label
 * taken from the condition's runtime namespace, plus a FullName computed on each read.
 */
using System.Linq;
using RPGHelper.Conditions;
namespace RPGHelper.Game.DTO
{
    public class Condition
    {
        public string Name
        {
            get; set;
        }
        public int Number
        {
            get; set;
        }
        /// <summary>
        /// Joins the name and number, so Name "X" with Number 2 gives "X(2)".
        /// </summary>
        public string FullName
        {
            get
            {
                return $"{Name}({Number.ToString()})";
            }
        }
        public string Description
        {
            get; set;
        }
        public string Group { get; set; }

        /// <summary>
        /// Group is the last dot-separated part of the condition type's namespace, so a type in
        /// RPGHelper.Conditions.Physical gets "Physical".
        /// </summary>
        public static Condition GetCondition(ICondition con)
        {
            return new Condition()
            {
                Name = con.Name,
                Description = con.Description,
                Group = con.GetType().Namespace.Split('.').Last(),
                Number = con.Number,
            };
        }

    }
}
