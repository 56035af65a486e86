/*
 * Holds one enemy's name plus three integer values: health, type and weapon.
 */
namespace Allure.LevelEditor
{
    public class EnemyData
    {
        public string Name;
        public int Health;
        public int EnemyType;
        public int Weapon;
    }
}
