/*
 * An IFormatProvider that answers a request for string, Vector2, bool, GLEED2D.Item or Color by
 * returning that same Type object.
 */
using System;

namespace GLEED2D
{
    public class InterceptProvider : System.IFormatProvider
    {
        public object GetFormat(Type formatType)
        {
            if (formatType == typeof(System.String))
            {
                return typeof(System.String);
            }
             else
            if (formatType == typeof(Microsoft.Xna.Framework.Vector2))
            {
                return typeof(Microsoft.Xna.Framework.Vector2);
            }
            else
            if (formatType == typeof(bool))
            {
                return typeof(bool);
            }
            else
             if (formatType == typeof(GLEED2D.Item))
            {
                return typeof(GLEED2D.Item);
            }
            else
                 if (formatType == typeof(Microsoft.Xna.Framework.Color))
            {
                return typeof(Microsoft.Xna.Framework.Color);
            }

            // Any other requested type gets null, the IFormatProvider convention for "no format
            // available".
            return null;
            
        }
    }
}
