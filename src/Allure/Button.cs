/*
 * Adds a text string to a ClickableBox, and its ClickedOn passes straight to the base, so hit
 * testing, tinting and drawing work exactly as in ClickableBox.
 */
using Allure.MenuItem;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Allure
{
    class Button : ClickableBox
    {

        string text;

        public Button(Rectangle _destRectangle, Rectangle _sourceRectangle, Texture2D _texture,string text)
            :base (_destRectangle,_sourceRectangle,_texture)
        {
            this.text = text;
        }

        public override bool ClickedOn(int _mosX, int _mosY, bool _mouseClick, Allure.CustomSpriteBatch _spriteBatch)
        {

            return base.ClickedOn(_mosX, _mosY, _mouseClick, _spriteBatch);
            
        }



    }
}
