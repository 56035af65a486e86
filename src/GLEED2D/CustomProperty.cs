/*
 * A named, typed property value with a description. It has a parameterless constructor for XML
 * serialization, and clone copies all four fields, sharing the same value object.
 */
using System;
using System.Xml.Serialization;

namespace GLEED2D
{
    public class CustomProperty
    {
        public string name;
        public object value;
        public Type type;
        public string description;


        public CustomProperty()
        {
        
        }

        public CustomProperty(string n, object v, Type t, string d)
        {
            name = n;
            value = v;
            type = t;
            description = d;
        }

        public CustomProperty clone()
        {
            return new CustomProperty(name,value,type,description);
        }
    }
}
