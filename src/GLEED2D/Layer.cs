using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;

namespace GLEED2D
{
    /// <summary>
    /// A named group of items whose draw calls pass each item the batch in list order, so later
    /// items are drawn over earlier ones; a hidden layer draws nothing. ScrollSpeed defaults to one
    /// on both axes and is not read by these draw methods.
    /// </summary>
    public class Layer
    {
        [XmlAttribute]
        public string Name;

        [XmlAttribute]
        public bool Visible;

        public List<GLEED2D.Item> Items;

        public Vector2 ScrollSpeed = Vector2.One;

        public Layer()
        {
            Items = new List<Item>();
        }

        public void draw(Allure.CustomSpriteBatch sb)
        {
            if (!Visible)
                return;

            foreach (GLEED2D.Item item in Items)
                item.draw(sb);
        }

        public void draw(Microsoft.Xna.Framework.Graphics.SpriteBatch sb)
        {
            if (!Visible)
                return;

            foreach (GLEED2D.Item item in Items)
                item.draw(sb);
        }

    }
}
