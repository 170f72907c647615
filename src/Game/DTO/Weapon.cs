/*
 * Turns a weapon into display text holding its name, damage, group and qualities.
 */
using RPGHelper.Weps;
namespace RPGHelper.Game.DTO
{
    public class Weapon
    {
        public string Name { get; set; }
        public string Dammage { get; set; }
        public string Qualitys { get; set; }
        public string Group { get; set; }

        /// <summary>
        /// Damage is GetDammage(0) with "SB+" in front when UsesSB is set, or "+" otherwise, so 4
        /// gives "SB+4" or "+4".
        /// </summary>
        public static Weapon GetWeapon(IWep wep)
        {
            return new Weapon()
            {
                Name = wep.Name,
                Dammage = (wep.UsesSB ? "SB+" : "+") + wep.GetDammage(0).ToString(),
                Group = wep.Group.ToString(),
                Qualitys = wep.WepQualitys.ToString(),
            };
        }
    }
}
