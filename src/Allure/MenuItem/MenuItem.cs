/*
 * Pairs a menu entry's display text with its order number, both set once.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace Allure.MenuItem
{
   internal class MenuItem
    {
        string text;
        int order;

        public MenuItem(string text,int order)
        {
            this.text = text;

            this.order = order;
        }
    }
}
