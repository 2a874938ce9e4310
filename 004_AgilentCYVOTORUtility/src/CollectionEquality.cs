/*
 * Compares two collections either as multisets, ignoring order, or element by element in order.
 * The collection and array overloads reject nulls and differing counts first, then hand the work
 * to the IEnumerable versions. GetHashCode combines element hashes with XOR, so its result does
 * not depend on element order.
 */
using System;
using System.Collections.Generic;

namespace Agilent.CYVOTOR.Utility
{
    public static class CollectionEquality
    {
        /// <summary>
        /// Returns false when either argument is null, even when both are null, unlike
        /// OrderedEqual, which treats two nulls as equal.
        /// </summary>
        public static bool UnorderedEqual<T>(ICollection<T> a, ICollection<T> b)
        {
            if (a == null || b == null)
            {
                return false;
            }
            if (a.Count != b.Count)
            {
                return false;
            }

            return AreEnumerablesUnorderedEqual<T>(a, b);
        }

        public static bool UnorderedEqual<T>(T[] a, T[] b)
        {
            if (a == null || b == null)
            {
                return false;
            }
            if (a.Length != b.Length)
            {
                return false;
            }

            return AreEnumerablesUnorderedEqual<T>(a, b);
        }

        public static bool AreEnumerablesUnorderedEqual<T>(IEnumerable<T> a, IEnumerable<T> b)
        {
            if (a == null || b == null)
            {
                return false;
            }
            if (object.ReferenceEquals(a, b))
            {
                return true;
            }
            // Counts how often each item occurs in a; Dictionary keys cannot be null, so a null
            // element throws ArgumentNullException.
            Dictionary<T, int> dict = new Dictionary<T, int>();
            int cnt;
            foreach (T v in a)
            {
                if (dict.TryGetValue(v, out cnt))
                {
                    dict[v] = ++cnt;
                }
                else
                {
                    dict.Add(v, 1);
                }
            }

            int remaining;
            // Each item of b takes one from its count, and a count that reaches zero is removed.
            // For a = {x,x,y} and b = {x,y,y}, the second y is no longer found, so the result is
            // false.
            foreach (T v in b)
            {
                if (dict.TryGetValue(v, out remaining))
                {
                    if (remaining == 1)
                    {
                        dict.Remove(v);
                    }
                    else
                    {
                        dict[v] = --remaining;
                    }
                }
                else
                {
                    return false;
                }
            }

            // Any entry left over means a held more copies of some item than b did.
            return dict.Count == 0;
        }

        /// <summary>
        /// The reference check comes first, so two nulls, or the same instance twice, count as
        /// equal.
        /// </summary>
        public static bool OrderedEqual<T>(ICollection<T> a, ICollection<T> b)
        {
            if (object.ReferenceEquals(a, b))
            {
                return true;
            }
            if ((a == null) || (b == null))
            {
                return false;
            }
            if (b.Count != a.Count)
            {
                return false;
            }

            return AreEnumerablesOrderedEqual<T>(a, b);
        }

        public static bool OrderedEqual<T>(T[] a, T[] b)
        {
            if (object.ReferenceEquals(a, b))
            {
                return true;
            }
            if ((a == null) || (b == null))
            {
                return false;
            }
            if (b.Length != a.Length)
            {
                return false;
            }
            return AreEnumerablesOrderedEqual<T>(a, b);
        }

        public static bool AreEnumerablesOrderedEqual<T>(IEnumerable<T> a, IEnumerable<T> b)
        {
            if (a == null || b == null)
            {
                return false;
            }
            if (object.ReferenceEquals(a, b))
            {
                return true;
            }
            // Advances b in step with a and compares each pair with Equals called on b's element.
            IEnumerator<T> enum2 = b.GetEnumerator();
            foreach (T t in a)
            {
                if (!(enum2.MoveNext() && object.Equals(enum2.Current, t)))
                {
                    return false;
                }
            }
            // Returns false if b still has elements after a is used up.
            return !enum2.MoveNext();
        }

        /// <summary>
        /// XOR makes the hash independent of order, and copies of an item cancel in pairs: {x,x}
        /// hashes to 0, as an empty collection does.
        /// </summary>
        public static int GetHashCode<T>(IEnumerable<T> coll)
        {
            int hashCode = 0;
            foreach (T obj in coll)
            {
                hashCode ^= obj == null ? 0 : obj.GetHashCode();
            }
            return hashCode;
        }
    }
}
