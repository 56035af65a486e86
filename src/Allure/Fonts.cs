/*
 * Holds four shared SpriteFont fields loaded from the 720 font folder; they stay null until
 * LoadFonts runs with a ContentManager.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;

namespace Allure
{
    class Fonts
    {
        public static SpriteFont kootenSmall;
        public static SpriteFont kooten;
        public static SpriteFont kootenLarge;
        public static SpriteFont kootenExtraLarge;

        /// <summary>
        /// Loads the four fonts in turn; a missing asset makes Content.Load throw.
        /// </summary>
        public static void LoadFonts(ContentManager Content, int backBufferWidth)
        {
            kootenSmall = Content.Load<SpriteFont>("Fonts//720//KootenSmall");
            kooten = Content.Load<SpriteFont>("Fonts//720//Kooten");
            kootenLarge = Content.Load<SpriteFont>("Fonts//720//KootenLarge");
            kootenExtraLarge = Content.Load<SpriteFont>("Fonts//720//KootenExtraLarge");
        }
    }
}
