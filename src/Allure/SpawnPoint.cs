/*
 * Gives fixed edge positions as a new vector on each call: top and bottom share x 600, and left
 * and right share y 300.
 */
using Microsoft.Xna.Framework;

namespace Allure
{
    class SpawnPoint
    {

        public static Vector2 Top()
        {
                return new Vector2(600, 0);
        }

        public static Vector2 Bottom()
        {
                return new Vector2(600, 600);
        }

        public static Vector2 Left()
        {
            return new Vector2(0, 300);
        }

        public static Vector2 Right()
        {

            return new Vector2(1200, 300);
        }

    }
}
