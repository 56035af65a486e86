/*
 * Holds a map segment's index and position. Index reads and writes segmentIndex unchecked, and
 * GetLoc returns the public location field.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;

namespace Allure
{
    class MapSegment
    {
        private int segmentIndex;
        public Vector2 location;

        public int Index
        {
            get { return segmentIndex; }
            set { segmentIndex = value; }
        }

        public Vector2 GetLoc()
        {
            return location;
        }
    }
}
