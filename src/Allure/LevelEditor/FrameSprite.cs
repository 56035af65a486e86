/*
 * Holds a name, a 3D position and an integer flag for one item, all set by the constructor and
 * publicly writable.
 */
using Microsoft.Xna.Framework;

namespace Allure.LevelEditor
{
    public class FrameSprite
    {
        public string name;
        public Vector3 position;
        public int flag;

        public FrameSprite(string _name, Vector3 _position, int _flag)
        {
            name = _name;
            position = _position;
            flag = _flag;

        }
    }
}
