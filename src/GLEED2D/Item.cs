/*
 * The XML model for level items. The base Item holds a name, visibility, position and custom
 * properties. TextureItem loads its image on load, sharing a static cache keyed by file name. For
 * PNG files it premultiplies partly transparent pixels by their alpha before caching. Both draw
 * overloads skip hidden items and apply the flip flags. Rectangle, circle and path items only
 * carry data, and their load and draw calls do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using System.IO;
using Microsoft.Xna.Framework.Input;
using Allure;

namespace GLEED2D
{
    /// <summary>
    /// These attributes let XmlSerializer read and write the four subclasses wherever an Item is
    /// declared, such as Layer.Items.
    /// </summary>
    [XmlInclude(typeof(RectangleItem))]
    [XmlInclude(typeof(PathItem))]
    [XmlInclude(typeof(CircleItem))]
    [XmlInclude(typeof(TextureItem))]
    public class Item
    {
        [XmlAttribute]
        public string Name;

        [XmlAttribute]
        public bool Visible;

        public Vector2 Position;

        public SerializableDictionary CustomProperties;

        public Item()
        {
            // Every new item starts with an empty property dictionary, so Level.FromFile can call
            // RestoreItemAssociations on it.
            CustomProperties = new SerializableDictionary();
        }

        public virtual void load(ContentManager cm)
        {

        }

        public virtual void draw(Allure.CustomSpriteBatch sb)
        {

        }

        public virtual void draw(Microsoft.Xna.Framework.Graphics.SpriteBatch sb)
        {

        }
    }

    public class TextureItem : Item
    {
        /// <summary>
        /// Parallel cache shared by every level: filenamesList[i] is the file name for
        /// texturesList[i]. It is never cleared.
        /// </summary>
        public static List<Texture2D> texturesList = new List<Texture2D>();
        public static List<string> filenamesList = new List<string>();

        public float Rotation;

        public Vector2 Scale;

        public Color TintColor;

        public bool FlipHorizontally;

        public bool FlipVertically;

        public string texture_filename;

        public string asset_name;

        [XmlIgnore]
        public Texture2D texture;

        public Vector2 Origin;

        public TextureItem()
        {
        }

        public override void load(ContentManager cm)
        {

            // On a cache hit, the texture already built for that file name is reused, so identical
            // files share one Texture2D.
            if (filenamesList.Contains(this.texture_filename))
            {
                for (int i=0;i<filenamesList.Count;i++)
                {
                    if (texture_filename == filenamesList[i])
                    {
                        this.texture = texturesList[i];
                        break;
                    }
                }
            }
            else
            {
                // On a cache miss, the file is read through TitleContainer, and the finally block
                // closes the stream even if decoding throws.
                Stream stream = Microsoft.Xna.Framework.TitleContainer.OpenStream(texture_filename);
                Texture2D constructedTexture;


                try
                {
                    constructedTexture = Texture2D.FromStream(Game1.graphics.GraphicsDevice, stream);
                }
                finally
                {
                    stream.Close();
                }


                // The match is case-sensitive and may occur anywhere in the name, so a file named
                // ".PNG" is not processed.
                if (texture_filename.Contains(".png"))
                {
                    int pW = constructedTexture.Width;
                    int pH = constructedTexture.Height;
                    var clrArray = new Color[pW * pH];
                    constructedTexture.GetData<Color>(0, new Rectangle(0, 0, pW, pH), clrArray, 0, pW * pH);

                    for (int i = 0; i < clrArray.Length; ++i)
                    {

                        Vector3 clrVector = clrArray[i].ToVector3();
                        // Only partly transparent pixels are changed; opaque and fully transparent
                        // pixels keep their colour. For example, (255, 0, 0, 128) becomes a red of
                        // about 128 with alpha 128.
                        if (clrArray[i].A > 0 && clrArray[i].A < 255)
                        {
                            float alpha = clrArray[i].A / 255.0f;

                            float red = clrVector.X;
                            float green = clrVector.Y;
                            float blue = clrVector.Z;

                            red = red * alpha;
                            green = green * alpha;
                            blue = blue * alpha;

                            Color color = new Color(red, green, blue, clrArray[i].A / 255.0f);

                            clrArray[i] = color;
                        }
                    }
                    constructedTexture.SetData<Color>(0, new Rectangle(0, 0, pW, pH), clrArray, 0, pW * pH);
                }

                this.texture = constructedTexture;
                // The texture is cached after premultiplying, so every later load of the same file
                // gets the processed pixels.
                filenamesList.Add(texture_filename);
                texturesList.Add(this.texture);

            }


            

        }

        public override void draw(Allure.CustomSpriteBatch sb)
        {
            if (!Visible)
                return;

            SpriteEffects se = SpriteEffects.None;
            if (FlipHorizontally)
                se |= SpriteEffects.FlipHorizontally;

            if (FlipVertically)
                se |= SpriteEffects.FlipVertically;

            // A null source draws the whole texture, and Scale is a Vector2 so width and height
            // can be scaled separately.
            sb.Draw(texture,
                Position,
                null,
                TintColor,
                Rotation,
                Origin, 
                Scale, 
                se,
                0);
        }

        public override void draw(Microsoft.Xna.Framework.Graphics.SpriteBatch sb)
        {
            if (!Visible)
                return;

            SpriteEffects se = SpriteEffects.None;
            if (FlipHorizontally)
                se |= SpriteEffects.FlipHorizontally;

            if (FlipVertically)
                se |= SpriteEffects.FlipVertically;

            sb.Draw(texture,
                Position,
                null,
                TintColor,
                Rotation,
                Origin,
                Scale,
                se,
                0);
        }
    }
    public class RectangleItem : Item
    {
        public float Width;

        public float Height;

        public Color FillColor;

        public RectangleItem()
        {
        }
    }

    public class CircleItem : Item
    {
        public float Radius;

        public Color FillColor;

        public CircleItem()
        {
        }
    }

    public class PathItem : Item
    {
        public Vector2[] LocalPoints;

        public Vector2[] WorldPoints;

        public bool IsPolygon;

        public int LineWidth;

        public Color LineColor;

        public PathItem()
        {
        }
    }
}
