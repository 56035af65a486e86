/*
 * A float-based rectangle for overlap tests, with an integer Rectangle view for code that needs
 * whole pixels. Both Intersects overloads use the same separating-axis rule: two rectangles
 * overlap unless one lies wholly to the left of, to the right of, above or below the other.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Allure;

namespace Allure
{
    public struct BoundingRectangle
    {
        public float X;
        public float Y;
        public float Width;
        public float Height;

        public Rectangle Rectangle
        {
            get
            {
                // Each cast truncates toward zero, so X 10.7 with Width 5.9 becomes X 10 with
                // Width 5.
                return new Rectangle((int)X, (int)Y, (int)Width, (int)Height);
            }
        }

        public BoundingRectangle(float x, float y, float width, float height)
        {
            this.X = x;
            this.Y = y;
            this.Width = width;
            this.Height = height;
        }

        public bool Intersects(Rectangle otherRect)
        {
            // Edges that only touch do not count as overlap because of the >= and <= tests: a
            // rectangle at X 0 with Width 10 and one at X 10 do not intersect.
            return !(((otherRect.X >= (this.X + this.Width)) || ((otherRect.X + otherRect.Width) <= this.X)) || ((otherRect.Y >= (this.Y + this.Height)) || ((otherRect.Y + otherRect.Height) <= this.Y)));
        }

        public bool Intersects(BoundingRectangle otherRect)
        {
            return !(((otherRect.X >= (this.X + this.Width)) || ((otherRect.X + otherRect.Width) <= this.X)) || ((otherRect.Y >= (this.Y + this.Height)) || ((otherRect.Y + otherRect.Height) <= this.Y)));
        }

        public override string  ToString()
        {
            return "BoundingRectangle[" + X + "," + Y + "," + Width + "," + Height + "]";
        }
    }
}
