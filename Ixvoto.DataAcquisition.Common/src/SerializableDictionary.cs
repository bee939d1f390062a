/*
 * Adds IXmlSerializable to Dictionary so XmlSerializer writes it as a Dictionary element holding
 * one Item element per entry, each containing the key and then the value, both serialized with
 * XmlSerializer for their types. ReadXml expects exactly this layout inside an outer element.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Collections;


namespace Ixvoto.DataAcquisition.Common
{
    [System.Serializable]
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        private const string DICTIONARY_START_ELEMENT = "Dictionary";
        private const string ITEM_START_ELEMENT = "Item";

        //default constructors
        public SerializableDictionary() : base() { }
        public SerializableDictionary(int capacity) : base(capacity) { }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader xmlReader)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            // Moves past the StartElement of the self!
            xmlReader.Read();
            // The preceding Read steps past the outer element XmlSerializer wrote for this object;
            // ReadStartElement then throws XmlException unless the next element is named
            // Dictionary.
            xmlReader.ReadStartElement(DICTIONARY_START_ELEMENT);

            while (!(xmlReader.NodeType == XmlNodeType.EndElement))
            {
                xmlReader.ReadStartElement(ITEM_START_ELEMENT);
                TKey key = (TKey)keySerializer.Deserialize(xmlReader);
                TValue value = (TValue)valueSerializer.Deserialize(xmlReader);
                // Add throws ArgumentException on a key already read, leaving the entries added
                // before it in place.
                Add(key, value);
                xmlReader.ReadEndElement();
                // Skips whitespace between items so the loop test sees the next Item or the
                // closing Dictionary tag.
                xmlReader.MoveToContent();
            }
            // The first call closes Dictionary and the second closes the outer element passed by
            // the first Read.
            xmlReader.ReadEndElement();
            xmlReader.ReadEndElement();
        }

        public void WriteXml(XmlWriter xmlWriter)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            xmlWriter.WriteStartElement(DICTIONARY_START_ELEMENT);

            IDictionaryEnumerator de = (IDictionaryEnumerator)this.GetEnumerator();
            
            while (de.MoveNext())
            {
                xmlWriter.WriteStartElement(ITEM_START_ELEMENT);
                
                keySerializer.Serialize(xmlWriter, de.Key);
                valueSerializer.Serialize(xmlWriter, de.Value); 
                // Full end tags instead of self-closing ones keep an item, or an empty dictionary,
                // as a start and end pair, which the ReadStartElement and ReadEndElement calls in
                // ReadXml expect.
                xmlWriter.WriteFullEndElement();
            }

            xmlWriter.WriteFullEndElement();
        }
    }
}
