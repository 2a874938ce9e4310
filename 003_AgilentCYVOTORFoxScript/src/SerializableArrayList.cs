/*
 * An ArrayList that writes itself to XML as one ArrayItem element per entry, tagged with the
 * entry's short .NET type name. It reads back only strings, ints, doubles, booleans, Complex
 * values and nested serializable lists and dictionaries. A read-only flag guards the mutating
 * members declared here, and CheckSanitized walks nested collections to confirm that every value
 * is one of those types. Because these members hide ArrayList's rather than override them, the
 * guards apply only through a SerializableArrayList reference.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Agilent.CYVOTOR.FoxScript
{
    [XmlRootAttribute(Namespace = "www.agilent.com", ElementName = "SerializableArrayList", IsNullable = false, DataType = "string")]
    public class SerializableArrayList : ArrayList, IXmlSerializable
    {
        internal bool _ReadOnly;
        /// <summary>
        /// The setter checks before it assigns, so once ReadOnly is true it cannot be changed
        /// through the property, not even set to true again.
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

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // An empty element such as <SerializableArrayList/> has no end tag, so reading stops
            // right after it without ReadEndElement.
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();

            if (wasEmpty)
                return;

            while (reader.NodeType != XmlNodeType.EndElement)
            {
                if (reader.Name == "ArrayItem")
                {
                    // A missing ArrayTypeName attribute makes typeName null, and the Contains
                    // tests below then throw NullReferenceException.
                    string typeName = reader.GetAttribute("ArrayTypeName");
                    Type elementType = null; // only the types below are read back
                    reader.Read();
                    // Matching is by substring of the short type name that WriteXml writes, for
                    // example "Int32" for an int. A name that matches none of these throws below.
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
                        // WriteXml stores null as the string "null", so this turns it back into
                        // null, and a string whose text is "null" also comes back as null.
                        if ((elementType == typeof(string)) && ((string)value == "null"))
                        {
                            value = null;
                        }
        
                        base.Add(value);
                    }
                    else
                    {
                        throw new Exception("Error in XML Array de-serialization, cannot find type for string " + typeName);
                    }
                    // Consumes the closing ArrayItem tag and skips whitespace, so the loop next
                    // sees either another item or the list's end tag.
                    reader.ReadEndElement();
                    reader.MoveToContent();
                }
            }

            reader.ReadEndElement();
        }

        /// <summary>
        /// Checks by exact runtime type, so derived types fail, null entries pass and the first
        /// disallowed item throws. Nested lists and dictionaries are checked recursively.
        /// </summary>
        private void CheckSanitized(SerializableArrayList array)
        {
            foreach (object o in array)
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
                        (o as SerializableDictionary).CheckSanitized();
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
        }
        
        /// <summary>
        /// Applies the same check as the private overload to this list's own items, by index.
        /// </summary>
        public void CheckSanitized()
        {
            for (int i = 0; i < Count(); i++)
            {
                if (this[i] != null)
                {
                    Type type = this[i].GetType();
                    if (type == typeof(SerializableArrayList))
                    {
                        CheckSanitized(this[i] as SerializableArrayList);
                    }
                    else if (type == typeof(SerializableDictionary))
                    {
                        SerializableDictionary d = this[i] as SerializableDictionary;
                        d.CheckSanitized();
                    }
                    else if ((type != typeof(string)) &&
                        (type != typeof(int)) &&
                        (type != typeof(double)) &&
                        (type != typeof(Agilent.CYVOTOR.Utility.Complex)) &&
                        (type != typeof(bool)))
                    {
                        throw new Exception(this[i].ToString() + " is not a Complex, String, Integer, Double or Boolean");
                    }
                }
            }
        }

        /// <summary>
        /// Writes only the items, not the read-only flag, so a list read back from XML is always
        /// writable. For example, 5 becomes an ArrayItem with ArrayTypeName "Int32" around the
        /// serializer's int element.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {

            for (int i = 0; i < Count(); i++)
            {
                writer.WriteStartElement("ArrayItem");
                object value = this[i];
                if (value == null)
                {
                    value = "null";
                }
                Type elementType = value.GetType();
                writer.WriteAttributeString("ArrayTypeName", elementType.Name);
                XmlSerializer elementSerializer = new XmlSerializer(elementType);
                elementSerializer.Serialize(writer, value);
                writer.WriteEndElement();
            }
        }

        public new object this[int key]
        {
            get
            {
                return base[key];
            }
            set
            {
                CheckReadOnly();
                // Setting an index at or past Count inserts instead of assigning. ArrayList.Insert
                // accepts only index == Count, so with 3 items [3] appends and [5] throws
                // ArgumentOutOfRangeException.
                if (base.Count <= key)
                {
                    base.Insert(key, value);
                }
                else
                {
                    base[key] = value;
                }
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

        public new void Add(object value)
        {
            CheckReadOnly();
            base.Add(value);
        }

        public int Count()
        {
            return base.Count;
        }

        public new int IndexOf(object item)
        {
            return base.IndexOf(item);
        }

        public void Remove(string key)
        {
            CheckReadOnly();
            // Removes the first element equal to the given string, and only if the list is
            // writable.
            base.Remove(key);
        }

        public object Get(int key)
        {
            return this[key];
        }

        public object Copy()
        {
            // Makes a shallow copy, so nested collections are shared with the original. The flag
            // is copied last, through the field.
            SerializableArrayList copy = new SerializableArrayList();
            copy.AddRange(this);
            copy._ReadOnly = _ReadOnly;
            return copy;
        }
    }
}
