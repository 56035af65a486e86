using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Allure
{
    /// <summary>
    /// The SpriteBatch every screen draws with, plus text over a dark drop shadow.
    /// </summary>
    public class CustomSpriteBatch : SpriteBatch
    {
        public CustomSpriteBatch(GraphicsDevice graphicsDevice)
            : base(graphicsDevice)
        { }

        /// <summary>
        /// Draws the text in black two pixels down and right, then the text itself on top.
        /// </summary>
        public void DrawStringWithShadow(SpriteFont font, string text, Vector2 position, Color color)
        {
            DrawString(font, text, position + new Vector2(2, 2), Color.Black);
            DrawString(font, text, position, color);
        }
    }
}
