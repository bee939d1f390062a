using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Ixvoto.Common
{
    /// <summary>
    /// Implements Object to XML serialization
    /// </summary>
    public static class ObjectSerializer<T>
    {
        /// <summary>
        /// Serializes an object to string.
        /// </summary>
        /// <param name="obj">Object to serialize.</param>
        /// <returns>String representation of object.</returns>
        public static string Serialize(T obj)
        {
            // Creating StringWriter for result
            using (TextWriter resultWriter = new StringWriter())
            {
                // Creating XMLWriterSetting for cool result
                XmlWriterSettings settings = new XmlWriterSettings
                {
                    Indent = false,
                    OmitXmlDeclaration = true
                };
                // Creating XML Writer
                using (XmlWriter writer = XmlWriter.Create(resultWriter, settings))
                {
                    // The serializer is rebuilt on every call. It writes through the XmlWriter so
                    // the settings apply: no declaration and no indentation, which gives a single
                    // compact line.
                    XmlSerializer serializer = new XmlSerializer(typeof(T));
                    serializer.Serialize(writer, obj);
                    // The result is read before the writer is disposed. With no declaration
                    // written, the text starts directly at the root element.
                    return resultWriter.ToString();
                }
            }
        }

        /// <summary>
        /// Deserializes an object
        /// </summary>
        /// <param name="source">Source string.</param>
        /// <returns>Deserialized object.</returns>
        public static T Deserialize(string source)
        {
            // Creating string reader
            using (StringReader reader = new StringReader(source))
            using (XmlReader xmlReader = XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
            {
                // Creating serializer
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                // Deserializing
                return (T)serializer.Deserialize(xmlReader);
            }
        }
    }
}
