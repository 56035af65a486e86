/*
 * A rectangular hit area. When it has a texture, it draws itself every time it is hit-tested:
 * white normally, antique white under the pointer, and red when clicked.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Allure.MenuItem
{
    class ClickableBox
    {
        Texture2D texture;
        Rectangle sourceRectangle, destRectangle;

        public ClickableBox(Rectangle _destRectangle, Rectangle _sourceRectangle, Texture2D _texture)
            :this(_destRectangle,_sourceRectangle)
        {
            texture = _texture;
        }

        public ClickableBox(Rectangle _destRectangle, Rectangle _sourceRectangle)
        {
            destRectangle = _destRectangle;
            sourceRectangle = _sourceRectangle;
        }

        public virtual bool ClickedOn(int _mosX, int _mosY, bool _mouseClick, CustomSpriteBatch _spriteBatch)
        {
            bool clicked = false;
            Color color = Color.White;

            // Contains includes the left and top edges but not the right and bottom. For a 50 by
            // 20 box at (100, 100), point (149, 119) is inside and (150, 100) is not.
            if (destRectangle.Contains(_mosX, _mosY))
            {
                color = Color.AntiqueWhite;
                if (_mouseClick)
                {
                    clicked = true;
                    color = Color.Red;
                }
            }

            // A box built without a texture still reports clicks but draws nothing.
            if (texture != null)

                _spriteBatch.Draw(texture, destRectangle, sourceRectangle, color);

            return clicked;

        }
        
    }
}
