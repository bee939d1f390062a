using System;
using System.Globalization;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace Ixvoto.Business
{
    /// <summary>
    /// Copies the child elements of an xml node into the public writable properties of an object.
    /// An element fills the property of the same name, or the one whose XmlElement attribute names
    /// it; its text is converted to the property type with the invariant culture. Elements with
    /// no matching property are skipped.
    /// </summary>
    public class XmlPropertyReflector<T>
    {
        public void AssignProperties(ref T target, XmlNode node)
        {
            // Boxed once, so that value types are filled in place and handed back through ref.
            object boxed = target;
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                PropertyInfo property = FindProperty(child.Name);
                if (property != null)
                {
                    property.SetValue(boxed, Convert.ChangeType(child.InnerText.Trim(), property.PropertyType, CultureInfo.InvariantCulture), null);
                }
            }
            target = (T)boxed;
        }

        private static PropertyInfo FindProperty(string elementName)
        {
            foreach (PropertyInfo property in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanWrite)
                {
                    continue;
                }
                XmlElementAttribute element = (XmlElementAttribute)Attribute.GetCustomAttribute(property, typeof(XmlElementAttribute));
                string name = (element != null && !string.IsNullOrEmpty(element.ElementName)) ? element.ElementName : property.Name;
                if (string.Equals(name, elementName, StringComparison.OrdinalIgnoreCase))
                {
                    return property;
                }
            }
            return null;
        }
    }
}
