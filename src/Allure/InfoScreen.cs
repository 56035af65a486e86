/*
 * A timed text screen: the time goes to the Timer base, Update just defers to it, and Draw stacks
 * the lines in one column.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Linq;

namespace Allure
{
    class InfoScreen : Timer
    {
        public string[] items;

        public InfoScreen(string[] items, float time) : base(time)
        {
           
            this.items = items;
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }

        public void Draw(CustomSpriteBatch spriteBatch)
        {
            for (int i = 0; i < items.Count(); i++)
            {
                // Line i is drawn at x 50, y 100 + 50i, so the third line (i = 2) sits at y 200.
                spriteBatch.DrawString(Fonts.kootenExtraLarge, items[i], new Vector2(50, (i * 50) + 100), Color.White);
            }
        }
    }
}
