/*
 * Bundles a name, a source index, a source rectangle and integer flags into one object, each field
 * set straight from the matching constructor argument.
 */
using Microsoft.Xna.Framework;

namespace Allure
{
    class SegmentDefinition
    {
        public string name;
        public int sourceIndex;
        public Rectangle srcRect;
        public int flags;

        public SegmentDefinition(string _name, int _sourceIndex, Rectangle _srcRect, int _flags)
        {
            name = _name;
            sourceIndex = _sourceIndex;
            srcRect = _srcRect;
            flags = _flags;
        }
    }
}
