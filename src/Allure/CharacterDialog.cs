using Microsoft.Xna.Framework;

namespace Allure
{
    /// <summary>
    /// A talking head: the speaker's animated sheet with its text typed out beside it, shown while
    /// visible.
    /// </summary>
    class CharacterDialog
    {
        public AnimatedSprite sprite;
        public DialogText dialogText;
        public bool visible;

        public CharacterDialog(AnimatedSprite sprite, bool visible, Color color, string text)
        {
            this.sprite = sprite;
            this.visible = visible;
            dialogText = new DialogText(text, color);
        }

        public void Update(GameTime gameTime)
        {
            sprite.Update(gameTime);
            dialogText.Update(gameTime);
        }

        public void Draw(CustomSpriteBatch spriteBatch)
        {
            if (visible)
            {
                sprite.Draw(spriteBatch);
                dialogText.Draw(spriteBatch);
            }
        }
    }
}
