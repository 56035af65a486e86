using System.Collections.Generic;
using System.Xml.Serialization;

namespace GLEED2D
{
    /// <summary>
    /// The root of a level file: visibility, layers and custom properties, read by XmlSerializer
    /// through FromFile. It offers lookups of the first item or layer with a given name, and draws
    /// its layers in list order unless the level is hidden.
    /// </summary>
    public class Level
    {
        [XmlAttribute]
        public string Name;

        [XmlAttribute]
        public bool Visible;

        public List<Layer> Layers;

        public SerializableDictionary CustomProperties;

        public Level()
        {
            // XmlSerializer keeps this constructor value when the Visible attribute is missing, so
            // such levels are drawn.
            Visible = true;
            Layers = new List<Layer>();
            CustomProperties = new SerializableDictionary();
        }

        public static Level FromFile(string filename, Microsoft.Xna.Framework.Content.ContentManager cm)
        {
            System.IO.Stream stream = Microsoft.Xna.Framework.TitleContainer.OpenStream(filename);
            XmlSerializer deserializer = new XmlSerializer(typeof(Level));

            // The stream is closed right after deserializing. Item textures are loaded in the loop
            // below, not here.
            Level map = (Level)deserializer.Deserialize(stream);
            stream.Close();

            foreach (Layer layer in map.Layers)
            {
                foreach (Item item in layer.Items)
                {
                    // Associations are restored before each item loads, once the whole map exists,
                    // so properties can refer to items in any layer.
                    item.CustomProperties.RestoreItemAssociations(map);
                    item.load(cm);
                }
            }

            return map;
        }

        /// <summary>
        /// Layers and items are searched in order and the first name match wins; null means no item
        /// has that name.
        /// </summary>
        public Item getItemByName(string name)
        {
            foreach (Layer layer in Layers)
            {
                foreach (Item item in layer.Items)
                {
                    if (item.Name == name) return item;
                }
            }
            return null;
        }

        public Layer getLayerByName(string name)
        {
            foreach (Layer layer in Layers)
            {
                if (layer.Name == name) return layer; 
            }
            // Null is returned when no layer has the name, so callers must check before using the
            // result.
            return null;
        }

        public void draw(Allure.CustomSpriteBatch sb)
        {
            if (!Visible)
                return;

            foreach (GLEED2D.Layer layer in Layers)
                layer.draw(sb);
        }

        public void draw(Microsoft.Xna.Framework.Graphics.SpriteBatch sb)
        {
            if (!Visible)
                return;

            foreach (GLEED2D.Layer layer in Layers)
                layer.draw(sb);
        }
    }
}
