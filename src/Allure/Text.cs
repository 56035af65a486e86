using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Allure
{
    /// <summary>
    /// The map editor's labels, drawn with the batch and font given once to Initialize. A click
    /// label turns yellow under the mouse and reports a click on it.
    /// </summary>
    public class Text
    {
        static SpriteBatch spriteBatch;
        static SpriteFont font;

        public static void Initialize(SpriteBatch batch, SpriteFont textFont)
        {
            spriteBatch = batch;
            font = textFont;
        }

        public void DrawText(int x, int y, string text)
        {
            spriteBatch.DrawString(font, text, new Vector2(x, y), Color.White);
        }

        /// <summary>
        /// True when click is set with the mouse over the label.
        /// </summary>
        public bool DrawClickText(int x, int y, string text, int mouseX, int mouseY, bool click)
        {
            Vector2 size = font.MeasureString(text);
            bool mouseOver = new Rectangle(x, y, (int)size.X, (int)size.Y).Contains(mouseX, mouseY);
            spriteBatch.DrawString(font, text, new Vector2(x, y), mouseOver ? Color.Yellow : Color.White);
            return mouseOver && click;
        }
    }
}
