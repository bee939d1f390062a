/*
 * Finds the first direct child with a given name, one level at a time; null input or no match
 * gives null, so chained calls pass null through.
 */
using System.Xml;

namespace Ixvoto.Renvora.LayoutConverter.Common
{
    public class XmlHelper
    {
        public XmlNode GetAllPropertyNodes(XmlDocument d, string name)
        {
            if (d != null)
            {
                // CloneNode returns XmlNode, so this calls the other overload rather than itself,
                // on a deep copy.
                return GetAllPropertyNodes(d.CloneNode(true), name);

            }

            return null;
        }

        public XmlNode GetAllPropertyNodes(XmlNode n, string name)
        {
            if (n != null)
            {
                foreach (XmlNode node in n.ChildNodes)
                {
                    if (node.Name == name)
                    {
                        return node;
                    }
                }
            }

            return null;
        }
    }
}
