using System;
using System.Collections.Generic;

namespace Agilent.CYVOTOR.Utility
{
    /// <summary>
    /// Implements a List that has a customizable item equality comparer.
    /// </summary>
    /// <typeparam name="T">type of item to support</typeparam>
    public class ListWithCustomItemCompare<T> : IList<T>, System.Collections.IList
    {
        #region Implementation

        //non-thread safe
        private readonly List<T> m_list;

        //Equality comparer for T
        private readonly IEqualityComparer<T> m_comp;

        #region IEnumerable<T> Members

        /// <summary>
        /// default constructor
        /// </summary>
        public ListWithCustomItemCompare()
        {
            m_list = new List<T>();
            m_comp = EqualityComparer<T>.Default;
        }

        /// <summary>
        /// constructor that takes a comparer to test
        /// equality of T
        /// </summary>
        /// <param name="comp">comparer to use in Contains test</param>
        public ListWithCustomItemCompare(IEqualityComparer<T> comp)
        {
            m_list = new List<T>();
            m_comp = comp;
        }

        /// <summary>
        /// capacity constructor
        /// </summary>
        /// <param name="capacity"></param>
        public ListWithCustomItemCompare(int capacity)
        {
            m_list = new List<T>(capacity);
            m_comp = EqualityComparer<T>.Default;
        }

        /// <summary>
        /// enumerable of T constructor
        /// </summary>
        public ListWithCustomItemCompare(IEnumerable<T> enumerable)
        {
            m_list = new List<T>();
            m_comp = EqualityComparer<T>.Default;
            foreach (T item in enumerable)
                Add(item);
        }

        /// <summary>
        /// collection of T constructor
        /// </summary>
        public ListWithCustomItemCompare(ICollection<T> collection)
        {
            m_list = new List<T>(collection.Count);
            m_comp = EqualityComparer<T>.Default;
            foreach (T item in collection)
                Add(item);
        }

        /// <summary>
        /// capacity and comparer constructor
        /// </summary>
        public ListWithCustomItemCompare(int capacity, IEqualityComparer<T> comp)
        {
            m_list = new List<T>(capacity);
            m_comp = comp;
        }

        /// <summary>
        /// enumerable of T and comparer constructor
        /// </summary>
        public ListWithCustomItemCompare(IEnumerable<T> enumerable, IEqualityComparer<T> comp)
        {
            m_list = new List<T>();
            m_comp = comp;
            foreach (T item in enumerable)
                Add(item);
        }

        /// <summary>
        /// collection of T and comparer constructor
        /// </summary>
        public ListWithCustomItemCompare(ICollection<T> collection, IEqualityComparer<T> comp)
        {
            m_list = new List<T>(collection.Count);
            m_comp = comp;
            foreach (T item in collection)
                Add(item);
        }

        /// <summary>
        /// Enumerator
        /// </summary>
        /// <returns></returns>
        public virtual IEnumerator<T> GetEnumerator()
        {
            return m_list.GetEnumerator();
        }

        #endregion

        #region ICollection<T> Members
        /// <summary>
        /// Return count
        /// </summary>
        public virtual int Count
        {
            get
            {
                return m_list.Count;
            }
        }

        /// <summary>
        /// IsReadOnly
        /// </summary>
        public virtual bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Clear
        /// </summary>
        public virtual void Clear()
        {
            m_list.Clear();
        }

        /// <summary>
        /// Add T
        /// </summary>
        /// <param name="item">T</param>
        public virtual void Add(T item)
        {
            m_list.Add(item);
        }

        /// <summary>
        /// Contains T, where comparison uses the item comparer.
        /// </summary>
        /// <param name="item">T</param>
        public virtual bool Contains(T item)
        {
            return this.IndexOf(item) >= 0;
        }

        /// <summary>
        /// CopyTo an array starting at arrayIndex
        /// </summary>
        /// <param name="array">T[]</param>
        /// <param name="arrayIndex">T</param>
        public virtual void CopyTo(T[] array, int arrayIndex)
        {
            CopyTo((Array)array, arrayIndex);
        }

        /// <summary>
        /// Remove the first instance of T, comparison uses the item comparer.
        /// </summary>
        /// <param name="item">T</param>
        public virtual bool Remove(T item)
        {
            int index = IndexOf(item);
            if (index < 0)
                return false;
            m_list.RemoveAt(index);
            return true;
        }
        #endregion ICollection<T> Members
        #region IList<T> Members
        /// <summary>
        /// Indexer
        /// </summary>
        /// <param name="index">index</param>
        public virtual T this[int index]
        {
            get
            {
                return m_list[index];
            }
            set
            {
                m_list[index] = value;
            }
        }

        /// <summary>
        /// RemoveAt some index
        /// </summary>
        /// <param name="index">index</param>
        public virtual void RemoveAt(int index)
        {
            m_list.RemoveAt(index);
        }

        /// <summary>
        /// Returns the first index of T, comparison uses the item comparer. 
        /// </summary>
        /// <param name="item">T</param>
        public virtual int IndexOf(T item)
        {
            for (int i = 0; i < m_list.Count; ++i)
            {
                //Ideally, lots of these tests are redundant, so they are sorted into order
                //of globality.  E.G. equals isn't guaranteed to be fast!
                if (object.ReferenceEquals(item, m_list[i]) ||
                    m_comp.Equals(item, m_list[i]) && m_comp.GetHashCode(item) == m_comp.GetHashCode(m_list[i]))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Insert a T at some index.
        /// </summary>
        /// <param name="index">index</param>
        /// <param name="item">T</param>
        public virtual void Insert(int index, T item)
        {
            m_list.Insert(index, item);
        }
        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return m_list.GetEnumerator();
        }

        #endregion

        #region ICollection Members

        /// <summary>
        /// ICollection form of IsSynchronized
        /// </summary>
        public virtual bool IsSynchronized
        {
            get
            {
                System.Collections.IList list = m_list as System.Collections.IList;
                return list.IsSynchronized;
            }
        }

        /// <summary>
        /// ICollection form of SyncRoot
        /// </summary>
        public virtual object SyncRoot
        {
            get
            {
                System.Collections.IList list = m_list as System.Collections.IList;
                return list.SyncRoot;
            }
        }

        /// <summary>
        /// CopyTo
        /// </summary>
        /// <param name="array">Array</param>
        /// <param name="index">Index</param>
        public virtual void CopyTo(Array array, int index)
        {
            if (array == null)
                throw new ArgumentNullException();
            if (index < 0)
                throw new ArgumentOutOfRangeException();
            if (array.Rank > 1 || index > array.Length || m_list.Count > array.Length - index)
                throw new ArgumentException();
            Array.Copy(m_list.ToArray(), 0, array, index, m_list.Count);
        }

        private static T CoerceToType(object value)
        {
            T t = default(T);
            if (value is T)
                t = (T)value;
            else if (value != null)
                throw new ArgumentException();
            return t;
        }
        #endregion

        #region IList Members

        /// <summary>
        /// ICollection form of IsFixedSize
        /// </summary>
        public virtual bool IsFixedSize
        {
            get
            {
                // Underlying m_list is an IList, which is not a fixed size collection
                return false;
            }
        }

        /// <summary>
        /// ICollection form of Item
        /// </summary>
        object System.Collections.IList.this[int index]
        {
            get
            {
                return m_list[index];
            }

            set
            {
                m_list[index] = CoerceToType(value);
            }
        }

        /// <summary>
        /// ICollection form of Add
        /// </summary>
        /// <param name="value">object</param>
        public virtual int Add(object value)
        {
            m_list.Add(CoerceToType(value));
            return m_list.Count - 1;
        }

        /// <summary>
        /// ICollection form of Contains
        /// </summary>
        /// <param name="value">object</param>
        public virtual bool Contains(object value)
        {
            return ((System.Collections.IList)this).IndexOf(value) >= 0;
        }

        /// <summary>
        /// ICollection form of IndexOf
        /// </summary>
        /// <param name="value">object</param>
        int System.Collections.IList.IndexOf(object value)
        {
            return IndexOf(CoerceToType(value));
        }

        /// <summary>
        /// ICollection form of Insert
        /// </summary>
        /// <param name="index">int</param>
        /// <param name="value">object</param>
        public virtual void Insert(int index, object value)
        {
            m_list.Insert(index, CoerceToType(value));
        }

        /// <summary>
        /// ICollection form of Remove
        /// </summary>
        /// <param name="value">object</param>
        public virtual void Remove(object value)
        {
            Remove(CoerceToType(value));
        }

        /// <summary>
        /// Add Range
        /// </summary>
        /// <param name="range">IEnumerable of type T to add</param>
        public void AddRange(IEnumerable<T> range)
        {
            m_list.AddRange(range);
        }

        #endregion
        #endregion
    }


    /// <summary>
    /// Implements a List with an ordered compare
    /// </summary>
    /// <typeparam name="T">type of item to support</typeparam>
    public class ListWithOrderedCompare<T> : List<T>
    {
        #region IList<T> Members
        /// <summary>
        /// default constructor
        /// </summary>
        public ListWithOrderedCompare()
            : base()
        { }

        /// <summary>
        /// capacity constructor
        /// </summary>
        /// <param name="capacity"></param>
        public ListWithOrderedCompare(int capacity)
            : base(capacity)
        { }

        /// <summary>
        /// array of T constructor
        /// </summary>
        public ListWithOrderedCompare(T[] input)
            : base(input)
        { }

        /// <summary>
        /// collection of T constructor
        /// </summary>
        public ListWithOrderedCompare(IEnumerable<T> collection)
            : base(collection)
        { }

        /// <summary>
        /// Override: Equals is an ordered comparison on items.
        /// </summary>
        /// <param name="obj"></param>
        public override bool Equals(object obj)
        {
            ICollection<T> rhs = obj as ICollection<T>;
            return CollectionEquality.OrderedEqual(this, rhs);
        }

        /// <summary>
        /// hash code from ordered list.
        /// </summary>
        public override int GetHashCode()
        {
            return CollectionEquality.GetHashCode(this);
        }

        #endregion
    }
}
