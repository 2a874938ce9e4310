/*
 * Stores a key and a value in a struct whose Key and Value properties can be set, so XmlSerializer
 * can write and read them; KeyValuePair's own properties are read-only. The struct converts to and
 * from KeyValuePair through its second constructor and its KeyValuePair property. Three
 * collections hold these pairs: a list with an Add(key, value) shortcut, a read-only wrapper over
 * a given list, and a keyed collection that finds items by Key.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace Agilent.CYVOTOR.Utility
{
	[Serializable]
	[XmlRootAttribute("KeyValuePair")]
	public struct SerializableKeyValuePair<TKey, TValue>
	{
		TKey key;
		TValue value;

		/// <summary>
		/// Creates a new instance of 'SerializableKeyValuePair&lt;TKey, TValue&gt;'.
		/// </summary>
		public SerializableKeyValuePair(TKey key, TValue value)
		{
			this.key = key;
			this.value = value;
		}

		/// <summary>
		/// Creates a new instance of 'SerializableKeyValuePair&lt;TKey, TValue&gt;'.
		/// </summary>
		public SerializableKeyValuePair(KeyValuePair<TKey, TValue> kvp)
		{
			this.key = kvp.Key;
			this.value = kvp.Value;
		}

		/// <summary>
		/// Returns a System.String that represents the current System.Object.
		/// </summary>
		/// <returns>
		/// A string that represents the current System.Object.
		/// </returns>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append('[');
			// A null key or value leaves its slot empty, so key 5 with a null value gives "[5, ]".
			if (Key != null) { sb.Append(Key.ToString()); }
			sb.Append(", ");
			if (Value != null) { sb.Append(Value.ToString()); }
			sb.Append(']');
			return sb.ToString();
		}

		public TKey Key
		{
			get
			{
				return key;
			}
			set
			{
				key = value;
			}
		}

		public TValue Value
		{
			get
			{
				return value;
			}
			set
			{
				// The setter's parameter named value hides the field, so the field must be reached
				// through this.
				this.value = value;
			}
		}

		/// <summary>
		/// Left out of XML so the pair is written only once, through Key and Value.
		/// </summary>
		[XmlIgnore()]
		public KeyValuePair<TKey, TValue> KeyValuePair
		{
			get
			{
				return new KeyValuePair<TKey, TValue>(key, value);
			}
			set
			{
				key = value.Key;
				this.value = value.Value;
			}
		}
	}

	[Serializable]
	public class KeyValuePairCollection<TKey, TValue> :
		Collection<SerializableKeyValuePair<TKey, TValue>>
	{
		public void Add(TKey key, TValue value)
		{
			Add(new SerializableKeyValuePair<TKey, TValue>(key, value));
		}
	}

	[Serializable]
	public class ReadOnlyKeyValuePairCollection<TKey, TValue> :
		ReadOnlyCollection<SerializableKeyValuePair<TKey, TValue>>
	{
		public ReadOnlyKeyValuePairCollection(IList<SerializableKeyValuePair<TKey, TValue>> list)
			: base(list)
		{

		}
	}

	[Serializable]
	public class KeyValuePairKeyedCollection<TKey, TValue> :
		KeyedCollection<TKey, SerializableKeyValuePair<TKey, TValue>>
	{
		/// <summary>
		/// The keyed collection indexes each item by its Key, so adding a second item with an equal
		/// key throws.
		/// </summary>
		protected override TKey GetKeyForItem(SerializableKeyValuePair<TKey, TValue> item)
		{
			return item.Key;
		}

		public void Add(TKey key, TValue value)
		{
			Add(new SerializableKeyValuePair<TKey, TValue>(key, value));
		}
	}
}
