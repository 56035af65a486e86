/*
 * Carries the same four public fields as EnemyData, with no behaviour.
 */
namespace Allure.LevelEditor
{
    public class EnemySettings
    {
        public string Name;
        public int Health;
        public int EnemyType;
        public int Weapon;
    }
}
