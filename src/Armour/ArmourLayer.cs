/*
 * Names the three layers an armour piece or suit can belong to.
 */
namespace RPGHelper.Armour
{
    public enum ArmourLayer
    {
        Leather,
        Flexiable,
        Hard
    }
}
