using Microsoft.Xna.Framework;

namespace Allure
{
    /// <summary>
    /// See-through tints, premultiplied as SpriteBatch's default blending expects.
    /// </summary>
    public static class ColorHelper
    {
        public static Color HalfAlpha = Color.White * 0.5f;
        public static Color HalfAlphaRed = Color.Red * 0.5f;
        public static Color QuarterAlpha = Color.White * 0.25f;
    }
}
