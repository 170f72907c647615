/*
 * Builds a display row for one armour subsection by turning each of its fields into text. The AP
 * column shows current points over maximum points, so 3 and 5 give "3/5".
 */
using RPGHelper.Armour;

namespace RPGHelper.Game.DTO
{
    public class ArmourPieace
    {
        public string Name { get; set; }
        public string BodyPart { get; set; }
        public string AP { get; set; }
        public string Qualities { get; set; }
        public string Layer { get; set; }

        /// <summary>
        /// Position, qualities and layer are shown through their own ToString results.
        /// </summary>
        public static ArmourPieace GetArmourPieace(IArmourSubsection subsection)
        {
            return new ArmourPieace()
            {
                AP = subsection.APs + "/" + subsection.MaxAPs,
                BodyPart = subsection.Postion.ToString(),
                Name = subsection.Name,
                Qualities = subsection.Qualitys.ToString(),
                Layer = subsection.Layer.ToString(),
            };
        }
    }
}
