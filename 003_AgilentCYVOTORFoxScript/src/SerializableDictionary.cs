/*
 * A string-keyed object dictionary that writes itself to XML as one Item element per entry, with
 * Key and TypeName attributes. It reads back only strings, ints, doubles, booleans, Complex values
 * and nested serializable lists and dictionaries. A read-only flag guards every mutating member
 * declared here. Because they hide Dictionary's members with new, the guard and the indexer's null
 * for a missing key apply only through a SerializableDictionary reference. CheckSanitized confirms
 * recursively that all values are of the readable types.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using Agilent.FieldFox.Utility;

namespace Agilent.CYVOTOR.FoxScript
{
    /// <summary>
    ///     This collection, which extends a generic string/object dictionary, can be serialized.
    /// </summary>
    [XmlRootAttribute(Namespace = "www.agilent.com", ElementName = "SerializableDictionary", IsNullable = false, DataType = "string")]
    public class SerializableDictionary : Dictionary<string, object>, IXmlSerializable
    {
        internal bool _ReadOnly;
        /// <summary>
        /// The setter checks before it assigns, so once true the flag cannot be changed through
        /// this property.
        /// </summary>
        public bool ReadOnly
        {
            get { return _ReadOnly; }
            set
            {
                CheckReadOnly();
                _ReadOnly = value;
            }
        }

        /// <summary>
        /// Applies the same exact-type rules as the public CheckSanitized to a nested list's items,
        /// skipping null items.
        /// </summary>
        private void CheckSanitized(SerializableArrayList array)
        {
            foreach (object o in array)
            {
                if (o == null)
                {
                    continue;
                }
                Type type = o.GetType();
                if (type == typeof(SerializableArrayList))
                {
                    CheckSanitized(o as SerializableArrayList);
                }
                else if (type == typeof(SerializableDictionary))
                {
                    SerializableDictionary s = o as SerializableDictionary;
                    s.CheckSanitized();

                }
                else if ((type != typeof(string)) && 
                    (type != typeof(int)) && 
                    (type != typeof(double)) && 
                    (type != typeof(Agilent.CYVOTOR.Utility.Complex)) && 
                    (type != typeof(bool)))
                {
                    throw new Exception("Item " + o.ToString() + " is not a Complex, String, Integer, Double or Boolean");
                }
            }
        }

        /// <summary>
        /// Checks only values, since keys are always strings. The first value whose exact runtime
        /// type is not allowed throws, and nested lists and dictionaries are checked recursively.
        /// </summary>
        public void CheckSanitized()
        {
            foreach (object o in Values)
            {
                if (o != null)
                {
                    Type type = o.GetType();
                    if (type == typeof(SerializableArrayList))
                    {
                        CheckSanitized(o as SerializableArrayList);
                    }
                    else if (type == typeof(SerializableDictionary))
                    {
                        SerializableDictionary s = o as SerializableDictionary;
                        s.CheckSanitized();

                    }
                    else if ((type != typeof(string)) &&
                        (type != typeof(int)) &&
                        (type != typeof(double)) &&
                        (type != typeof(Agilent.CYVOTOR.Utility.Complex)) &&
                        (type != typeof(bool)))
                    {
                        throw new Exception(o.ToString() + " is not a Complex, String, Integer, Double or Boolean");
                    }
                }
            }
        }
        /// <summary>
        ///     Returns a simple array list containing the entire keys in this generic dictionary.
        /// </summary>
        public SerializableArrayList GetKeys()
        {
            // Snapshots the keys in enumeration order into a new, writable list, so later changes
            // to the dictionary do not show in it.
            SerializableArrayList keys = new SerializableArrayList();
            string[] strings = new string[Keys.Count];
            Keys.CopyTo(strings, 0);
            keys.AddRange(strings);
            return keys;
        }

        public SerializableArrayList GetValues()
        {
            // Takes the same kind of snapshot as GetKeys, for the values; the value objects
            // themselves are shared, not copied.
            SerializableArrayList values = new SerializableArrayList();
            object[] objects = new object[Values.Count];
            Values.CopyTo(objects, 0);
            values.AddRange(objects);
            return values;
        }

        public new object this[string key]
        {
            // Reading a missing key returns null instead of throwing, so a missing key and a
            // stored null look alike; ContainsKey or Get tells them apart. Writing adds or
            // replaces the entry.
            get
            {
                object result;
                if (!TryGetValue(key, out result))
                {
                    return null;
                }
                return result;
            }
            set
            {
                CheckReadOnly();
                base[key] = value;
            }
        }

        internal void CheckReadOnly()
        {
            if (_ReadOnly)
                throw new Exception("Collection is read only");
        }

        public new void Clear()
        {
            CheckReadOnly();
            base.Clear();
        }

        public int Count()
        {
            return base.Count;
        }

        public new void Add(string key, object value)
        {
            CheckReadOnly();
            base.Add(key, value);
        }

        public void TryAdd(string key, object value)
        {
            // Always stores the value, replacing any existing entry, and reports nothing, whereas
            // Add throws ArgumentException on a duplicate key.
            CheckReadOnly();
            base[key] = value;
        }

        public object Get(string key)
        {
            // Throws with the key in the message when the key is absent, whereas TryGet returns
            // null.
            if (!ContainsKey(key))
            {
                throw new Exception(key + " is not a member of this dictionary");
            }
            return TryGet(key);
        }

        public object TryGet(string key)
        {
            object v = null;
            this.TryGetValue(key, out v);
            return v;
        }

        /// <summary>
        ///     Returns a simple object that is this instance cloned.
        /// </summary>
        public new object MemberwiseClone()
        {
            // Exposes Object.MemberwiseClone publicly as a shallow field-by-field copy whose
            // reference fields are shared with this instance, unlike Copy, which rebuilds the
            // entries.
            return base.MemberwiseClone();
        }

        public new void Remove(string key)
        {
            CheckReadOnly();
            base.Remove(key);
        }

        #region IXmlSerializable
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            bool wasEmpty = reader.IsEmptyElement;
            // An empty element has no end tag, so reading stops here without ReadEndElement.
            reader.Read();

            if (wasEmpty)
                return;

            while (reader.NodeType != XmlNodeType.EndElement)
            {
                if (reader.Name == "Item")
                {
                    // A missing Key attribute leaves keyName null, and the Add below then throws.
                    // A key repeated in the XML also throws, because Add rejects duplicates.
                    string keyName = reader.GetAttribute("Key");

                    string typeName = reader.GetAttribute("TypeName");
                    Type elementType = null; // only the types below are read back

                    reader.Read();

                    if (typeName.Contains("Complex"))
                    {
                        elementType = typeof(Agilent.CYVOTOR.Utility.Complex);
                    }
                    else if (typeName.Contains("String"))
                    {
                        elementType = typeof(string);
                    }
                    else if (typeName.Contains("Int32"))
                    {
                        elementType = typeof(int);
                    }
                    else if (typeName.Contains("Double"))
                    {
                        elementType = typeof(double);
                    }
                    else if (typeName.Contains("Boolean"))
                    {
                        elementType = typeof(bool);
                    }
                    else if (typeName.Contains("SerializableDictionary"))
                    {
                        elementType = typeof(SerializableDictionary);
                    }
                    else if (typeName.Contains("SerializableArrayList"))
                    {
                        elementType = typeof(SerializableArrayList);
                    }

                    if (elementType != null)
                    {
                        XmlSerializer elementSerializer = new XmlSerializer(elementType);
                        object value = elementSerializer.Deserialize(reader);
                        // The as-cast yields null for non-strings, so only the string "null" that
                        // WriteXml writes for a null value is turned back into null.
                        if ((value as string) == "null")
                        {
                            value = null;
                        }
        
                        // Goes through the guarded Add; a fresh instance is writable because the
                        // read-only flag is never written to XML.
                        this.Add(keyName, value);
                    }
                    else
                    {
                        throw new Exception("Error in XML Dictionary de-serialization, cannot find type for string " + typeName + " for key "+keyName);
                    }
                    reader.ReadEndElement();
                    reader.MoveToContent();
                }
            }

            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            // For example, an entry "gain" holding 2.5 becomes an Item with Key "gain" and
            // TypeName "Double" around the serializer's double element. A null value is written as
            // the string "null" with TypeName "String".
            foreach (KeyValuePair<string, object> entry in this)
            {
                object value = entry.Value;
                writer.WriteStartElement("Item");
                writer.WriteAttributeString("Key", entry.Key);
                if (entry.Value == null)
                {
                    value = "null";
                    writer.WriteAttributeString("TypeName", value.GetType().Name);
                    Type valueType = value.GetType();
                    XmlSerializer valueSerializer = new XmlSerializer(valueType);
                    valueSerializer.Serialize(writer, value);
                }
                else
                {
                    writer.WriteAttributeString("TypeName", entry.Value.GetType().Name);
                    XmlSerializer valueSerializer = new XmlSerializer(entry.Value.GetType());
                    valueSerializer.Serialize(writer, value);
                }
                writer.WriteEndElement();
            }
        }
        #endregion

        public object Copy()
        {
            // Makes a shallow copy through the guarded Add. The read-only flag is set only after
            // all entries are in, because setting it first would make those Add calls throw.
            SerializableDictionary copy = new SerializableDictionary();
            foreach (KeyValuePair<string, object> entry in this)
            {
                copy.Add(entry.Key, entry.Value);
            }
            copy._ReadOnly = _ReadOnly;
            return copy;
        }
    }
}
