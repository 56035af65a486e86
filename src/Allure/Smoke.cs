/*
 * An empty class whose only member is a parameterless constructor that does nothing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Allure
{
    class Smoke
    {
        public Smoke()
        {

        }
    }
}
