/*
 * Round-trips FoxScript's serializable list and dictionary through XmlSerializer and checks that
 * strings, booleans, ints, nested lists, dictionaries and Complex values come back with their
 * types. It also checks that XML naming another type, System.Guid, cannot be read. The second test
 * checks that Copy gives an independent list or dictionary, and that IndexOf works on a read-only
 * list.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Agilent.CYVOTOR.FoxScript;
using Agilent.CYVOTOR.Utility;
using Xunit;

namespace FoxScript.Tests
{
    public class CollectionTests
    {
        private static object Read(Type type, string xml)
        {
            // Read deserializes raw XML, so a test can feed hand-written documents as well as
            // serializer output.
            return new XmlSerializer(type).Deserialize(new StringReader(xml));
        }

        [Fact]
        public void ListsAndDictionariesReadBackEveryTypeTheyWriteAndNoOther()
        {
            SerializableArrayList inner = new SerializableArrayList();
            inner.Add(7);
            SerializableDictionary dict = new SerializableDictionary();
            dict.Add("flag", true);
            dict.Add("list", inner);
            SerializableArrayList list = new SerializableArrayList();
            list.Add("s");
            list.Add(false);
            // inner is added both here and inside dict, so the same object appears twice in the
            // written graph.
            list.Add(inner);
            list.Add(dict);
            list.Add(new Complex(1, 2));
            StringWriter writer = new StringWriter();
            new XmlSerializer(typeof(SerializableArrayList)).Serialize(writer, list);

            SerializableArrayList back = (SerializableArrayList)Read(typeof(SerializableArrayList), writer.ToString());
            Assert.Equal(new object[] { "s", false }, new[] { back[0], back[1] });
            // The boxed int 7 is equal only if the element comes back as an int, not as a string
            // or a long.
            Assert.Equal(7, ((SerializableArrayList)back[2])[0]);
            SerializableDictionary backDict = (SerializableDictionary)back[3];
            Assert.Equal(true, backDict["flag"]);
            Assert.Equal(7, ((SerializableArrayList)backDict["list"])[0]);
            // Complex is compared by value against a newly built (1, 2).
            Assert.Equal(new Complex(1, 2), back[4]);

            // Each entry names its type in an attribute, ArrayTypeName for lists and TypeName for
            // dictionaries. An entry naming System.Guid must make reading throw for both
            // collections.
            string guid = "<guid xmlns=\"\">00000000-0000-0000-0000-000000000001</guid>";
            Assert.ThrowsAny<Exception>(() => Read(typeof(SerializableArrayList),
                "<SerializableArrayList xmlns=\"www.agilent.com\"><ArrayItem ArrayTypeName=\"System.Guid\">" + guid + "</ArrayItem></SerializableArrayList>"));
            Assert.ThrowsAny<Exception>(() => Read(typeof(SerializableDictionary),
                "<SerializableDictionary xmlns=\"www.agilent.com\"><Item Key=\"k\" TypeName=\"System.Guid\">" + guid + "</Item></SerializableDictionary>"));
        }

        [Fact]
        public void CopiesKeepTheirOwnEntriesAndReadOnlyListsCanBeSearched()
        {
            SerializableArrayList list = new SerializableArrayList();
            list.Add("a");
            SerializableArrayList listCopy = (SerializableArrayList)list.Copy();
            // Replacing an element and adding one on the copy both leave the original holding only
            // "a".
            listCopy[0] = "b";
            listCopy.Add("c");
            Assert.Equal(new object[] { "a" }, list.ToArray());

            SerializableDictionary dict = new SerializableDictionary();
            dict.Add("k", 1);
            SerializableDictionary dictCopy = (SerializableDictionary)dict.Copy();
            dictCopy["k"] = 2;
            dictCopy.Add("j", 3);
            Assert.Equal(1, dict["k"]);
            Assert.False(dict.ContainsKey("j"));

            // ReadOnly is set after the copy was made, and only a lookup is tried on the read-only
            // list.
            list.ReadOnly = true;
            Assert.Equal(0, list.IndexOf("a"));
        }
    }
}
