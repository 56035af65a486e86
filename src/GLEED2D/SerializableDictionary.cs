using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;

namespace GLEED2D
{
    /// <summary>
    /// The custom properties of a level or an item, by name, as a level file holds them:
    /// &lt;Property Name="..." Type="string|bool|Vector2|Color|Item" Description="..."&gt; around
    /// one value element. An Item property holds the item's name until RestoreItemAssociations.
    /// </summary>
    public class SerializableDictionary : Dictionary<string, CustomProperty>, IXmlSerializable
    {
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();
            if (wasEmpty)
                return;

            while (reader.MoveToContent() == XmlNodeType.Element)
            {
                CustomProperty property = new CustomProperty();
                property.name = reader.GetAttribute("Name");
                property.description = reader.GetAttribute("Description");
                string type = reader.GetAttribute("Type");
                reader.ReadStartElement("Property");
                reader.MoveToContent();

                switch (type)
                {
                    case "bool":
                        property.type = typeof(bool);
                        property.value = reader.ReadElementContentAsBoolean();
                        break;
                    case "Vector2":
                        property.type = typeof(Vector2);
                        property.value = new XmlSerializer(typeof(Vector2)).Deserialize(reader);
                        break;
                    case "Color":
                        property.type = typeof(Color);
                        property.value = new XmlSerializer(typeof(Color)).Deserialize(reader);
                        break;
                    case "Item":
                        property.type = typeof(Item);
                        property.value = reader.ReadElementContentAsString();
                        break;
                    default:
                        property.type = typeof(string);
                        property.value = reader.ReadElementContentAsString();
                        break;
                }

                reader.ReadEndElement();
                this[property.name] = property;
            }
            reader.ReadEndElement();
        }

        /// <summary>
        /// The game only reads levels.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            throw new NotSupportedException("Levels are read, not written");
        }

        /// <summary>
        /// Replaces each Item property's item name with the item of that name in the level (null
        /// when there is none).
        /// </summary>
        public void RestoreItemAssociations(Level level)
        {
            foreach (CustomProperty property in Values)
            {
                if (property.type == typeof(Item) && property.value is string)
                    property.value = level.getItemByName((string)property.value);
            }
        }
    }
}
