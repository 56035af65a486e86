/*
 * An empty class with only a parameterless constructor. It holds no input state.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
namespace Allure
{
    class InputManager    {
        public InputManager()
        {
        }
    }
}
