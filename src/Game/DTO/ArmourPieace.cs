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

        public static ArmourPieace GetArmourPieace(IArmourSubsection ass)
        {
            return new ArmourPieace()
            {
                AP = ass.APs + "/" + ass.MaxAPs,
                BodyPart = ass.Postion.ToString(),
                Name = ass.Name,
                Qualities = ass.Qualitys.ToString(),
                Layer = ass.Layer.ToString(),
            };
        }
    }
}
