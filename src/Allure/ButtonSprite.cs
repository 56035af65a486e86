/*
 * A sprite that shows one controller button picture, cut from the shared xboxButtons sheet using
 * the rectangle ContentLoader.ButtonRectangle gives for that button. Its Update, Draw and Remove
 * only pass through to Sprite.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Allure;

namespace Allure
{
    class ButtonSprite : Sprite
    {
        public ButtonSprite(Buttons button, Vector2 position, Vector2 scale)
            : base(ContentLoader.xboxButtons, position, ContentLoader.ButtonRectangle(button), scale, Color.White, true)
        {

        }
        
        public override void Update(GameTime gameTime)
        { 
            base.Update(gameTime);
        }

        public override void Draw(CustomSpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
        }

        public override void Remove()
        {
            base.Remove();
        }
    }
}
