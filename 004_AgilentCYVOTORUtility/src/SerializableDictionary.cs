/*
 * Lets a generic dictionary take part in XmlSerializer output by writing and reading its own
 * element content. WriteXml emits one KeyValuePair element per entry, holding a Key element and,
 * unless the value is null, a Value element. ReadXml walks the same shape back and adds each
 * entry. When the runtime type of a key or value differs from the declared type, a Type attribute
 * carries its assembly-qualified name. The reader uses that name to build a serializer, after
 * CreateSerializer checks that the type fits the declared one.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;

namespace Agilent.CYVOTOR.Utility
{
    /// <summary>
    /// Dictionary that can be serialized to and from XML.
    /// </summary>
    [Serializable]
    [XmlRoot("Dictionary")]
    public class SerializableDictionary<TKey, TValue>
    : Dictionary<TKey, TValue>, IXmlSerializable
    {
        public SerializableDictionary()
        { }

        /// <summary>
        /// Not required
        /// </summary>
        /// <returns>N/A</returns>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Deserialize an XML element containing the dictionary contents.
        /// </summary>
        /// <param name="reader">Xml reader context.</param>
        public void ReadXml(XmlReader reader)
        {
            // An empty Dictionary element has no content and no end tag. After stepping past it
            // there is nothing left to read, and the closing ReadEndElement must not run.
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();

            if (wasEmpty)
                return;

            if (reader.NodeType == XmlNodeType.SignificantWhitespace)
                reader.ReadContentAsString();

            var keySerializer = new XmlSerializer(typeof(TKey));
            var valueSerializer = new XmlSerializer(typeof(TValue));

            // Each pass consumes one whole KeyValuePair element. Other elements are skipped, so
            // the loop stops only at the dictionary's end tag.
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                if (reader.Name != "KeyValuePair")
                {
                    reader.Skip();
                    continue;
                }
                reader.Read();

                if (reader.NodeType == XmlNodeType.SignificantWhitespace)
                    reader.ReadContentAsString();

                // The reader now sits on the Key element. The Type attribute that WriteXml adds
                // for a derived key type is read here, before moving into the content.
                var keyType = reader.GetAttribute("Type");
                var keyObjSerializer = null != keyType
                    ? CreateSerializer(keyType, typeof(TKey))
                    : keySerializer;

                reader.Read();
                // The key serializer reads the key's own element, and ReadEndElement then consumes
                // the closing Key tag.
                var key = (TKey)keyObjSerializer.Deserialize(reader);
                reader.ReadEndElement();

                if (reader.NodeType == XmlNodeType.SignificantWhitespace)
                    reader.ReadContentAsString();

                // A missing Value element means WriteXml saw a null value, so default(TValue) is
                // stored. Add throws if the same key appears twice.
                if (reader.Name == "Value")
                {
                    var valueType = reader.GetAttribute("Type");
                    var valueObjSerializer = null != valueType
                        ? CreateSerializer(valueType, typeof(TValue))
                        : valueSerializer;

                    reader.Read();
                    Add(key, (TValue)valueObjSerializer.Deserialize(reader));
                    reader.ReadEndElement();
                }
                else
                    Add(key, default(TValue));

                reader.ReadEndElement();
                // MoveToContent skips whitespace and comments, so the loop test sees the next
                // element or the end tag.
                reader.MoveToContent();
            }
            // Consumes the dictionary's own end tag, leaving the reader after the element.
            reader.ReadEndElement();
        }

        private static XmlSerializer CreateSerializer(string typeName, Type declaredType)
        {
            var type = Type.GetType(typeName);
            // Rejects a name that Type.GetType cannot resolve, or a type not assignable to TKey or
            // TValue. Only compatible types reach the deserializer.
            if (null == type || !declaredType.IsAssignableFrom(type))
                throw new InvalidOperationException(
                    string.Format("Type '{0}' is not compatible with '{1}'.", typeName, declaredType.FullName));
            return new XmlSerializer(type);
        }

        /// <summary>
        /// Serializes the contents of the dictionary as XML element to the given XmlWriter instance.
        /// </summary>
        /// <param name="writer">XmlWriter instance to serialize to.</param>
        public void WriteXml(XmlWriter writer)
        {
            // An empty dictionary writes no child elements. ReadXml reads that back as an empty
            // dictionary.
            if (Count > 0)
            {
                var keySerializer = new XmlSerializer(typeof(TKey));
                var valueSerializer = new XmlSerializer(typeof(TValue));

                foreach (var kv in this)
                {
                    writer.WriteStartElement("KeyValuePair");

                    writer.WriteStartElement("Key");
                    var keyObjSerializer = keySerializer;

                    var keyType = kv.Key.GetType();
                    // The comparison is exact. An instance of a derived type gets its own
                    // serializer and a Type attribute, because the shared serializer is built for
                    // the declared type only.
                    if (keyType != typeof(TKey))
                    {
                        writer.WriteAttributeString("", "Type", "", keyType.AssemblyQualifiedName);
                        keyObjSerializer = new XmlSerializer(keyType);
                    }

                    keyObjSerializer.Serialize(writer, kv.Key);
                    writer.WriteEndElement();

                    if (null != kv.Value)
                    {
                        writer.WriteStartElement("Value");
                        var valueObjSerializer = valueSerializer;

                        var valueType = kv.Value.GetType();
                        if (valueType != typeof(TValue))
                        {
                            writer.WriteAttributeString("", "Type", "", valueType.AssemblyQualifiedName);
                            valueObjSerializer = new XmlSerializer(valueType);
                        }

                        valueObjSerializer.Serialize(writer, kv.Value);
                        writer.WriteEndElement();
                    }

                    writer.WriteEndElement();
                }
            }
        }
    }
}
