/*
 * Lets XmlSerializer read and write a Dictionary through IXmlSerializable. Each entry is written
 * as an item element holding a key and a value, each serialized with its own XmlSerializer. For
 * example, string "a" mapped to int 1 becomes
 * <item><key><string>a</string></key><value><int>1</int></value></item>. ReadXml reads the same
 * shape and adds the entries to the existing contents.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ForexSpeedUp
{
    [XmlRoot("Dictionary")]
    public class XmlSerializableDictionary<TKey, TValue>
      : Dictionary<TKey, TValue>, IXmlSerializable
    {
        public XmlSchema GetSchema() { return (null); }

        public void ReadXml(XmlReader reader)
        {
            var keySerializer = new XmlSerializer(typeof(TKey));
            var valueSerializer = new XmlSerializer(typeof(TValue));

            // An empty <Dictionary/> has no end tag, so after consuming it the method returns
            // without calling ReadEndElement.
            var wasEmpty = reader.IsEmptyElement;
            reader.Read();

            if (wasEmpty)
                return;

            // Loops until the container's end tag, and MoveToContent skips whitespace between item
            // elements.
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.ReadStartElement("item");

                reader.ReadStartElement("key");
                var key = (TKey)keySerializer.Deserialize(reader);
                reader.ReadEndElement();

                reader.ReadStartElement("value");
                var value = (TValue)valueSerializer.Deserialize(reader);
                reader.ReadEndElement();

                // Add throws on a duplicate key, including a key that was already present before
                // reading.
                Add(key, value);

                reader.ReadEndElement();
                reader.MoveToContent();
            }
            // Consumes the container's end tag so the reader ends up after the dictionary.
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            var keySerializer = new XmlSerializer(typeof(TKey));
            var valueSerializer = new XmlSerializer(typeof(TValue));

            // The container element is written by the caller, and entries appear in the
            // dictionary's enumeration order.
            foreach (var key in Keys)
            {
                writer.WriteStartElement("item");

                writer.WriteStartElement("key");
                keySerializer.Serialize(writer, key);
                writer.WriteEndElement();

                writer.WriteStartElement("value");
                var value = this[key];
                valueSerializer.Serialize(writer, value);
                writer.WriteEndElement();

                writer.WriteEndElement();
            }
        }
    }
}
