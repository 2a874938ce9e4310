/*
 * Overrides the set operations of the Set<T> base so that their results come back as SortedSet<T>,
 * and defines the |, &, - and ^ operators between two sorted sets. Each IEnumerable-based override
 * wraps its argument in a new SortedSet<T> and hands it to the matching operator, so each
 * operation has one implementation. ConvertAll and FindAll let the base do the work and copy its
 * result into a new SortedSet. No operator changes either operand; each builds and returns a fresh
 * set.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Agilent.CYVOTOR.Utility
{
    //Wrappers for sorted set operations to retain return type for sorted sets:
    [Serializable]
    public partial class SortedSet<T> : Set<T>
    {
        #region Re-implementations to retain type:

        public override Set<U> ConvertAll<U>(Converter<T, U> converter)
        {
            // The base result is copied into a new SortedSet<U>, so the object returned, though
            // typed as Set<U>, has the SortedSet runtime type.
            return new SortedSet<U>(base.ConvertAll<U>(converter));
        }

        public override Set<T> FindAll(Predicate<T> predicate)
        {
            return new SortedSet<T>(base.FindAll(predicate));
        }

        #endregion

        #region Union operator
        public static SortedSet<T> operator |(SortedSet<T> a, SortedSet<T> b)
        {
            // Starts from a copy of a so neither operand is changed, then adds every item of b to
            // that copy.
            SortedSet<T> result = new SortedSet<T>(a);
            result.AddRange(b);
            return result;
        }

        /// <summary>
        /// Returns the union of a set and an enumerable sequence. 
        /// </summary>
        /// <param name="b">The enumerable sequence.</param>
        /// <remarks>The enumerable will be converted to a set before the union is computed.</remarks>
        public override Set<T> Union(IEnumerable<T> b)
        {
            // The current set is the left operand, and b is wrapped in a SortedSet so that the
            // typed operator applies.
            return this | new SortedSet<T>(b);
        }
        #endregion

        #region Intersection operator
        /// <summary>
        /// Returns the intersection of two sets.
        /// </summary>
        public static SortedSet<T> operator &(SortedSet<T> a, SortedSet<T> b)
        {
            // Walks only a and keeps the items that b also contains; for a = {1,2,3} and b =
            // {2,3,4} the result is {2,3}.
            SortedSet<T> result = new SortedSet<T>();
            foreach (T item in a)
            {
                if (b.Contains(item))
                {
                    result.Add(item);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the intersection of a set and an enumerable sequence. 
        /// </summary>
        /// <param name="b">The enumerable sequence.</param>
        /// <remarks>The enumerable will be converted to a set before the intersection is computed.</remarks>
        public override Set<T> Intersection(IEnumerable<T> b)
        {
            return this & new SortedSet<T>(b);
        }
        #endregion

        #region Difference operator
        /// <summary>
        /// Keeps the items of a that b lacks; for a = {1,2,3} and b = {2,3,4} the result is {1}.
        /// Operand order matters here, unlike in union and intersection.
        /// </summary>
        public static SortedSet<T> operator -(SortedSet<T> a, SortedSet<T> b)
        {
            SortedSet<T> result = new SortedSet<T>();
            foreach (T item in a)
            {
                if (!b.Contains(item))
                {
                    result.Add(item);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the difference between a set and an enumerable sequence. 
        /// </summary>
        /// <param name="b">The enumerable sequence.</param>
        /// <remarks>The enumerable will be converted to a set before the difference is computed.</remarks>
        public override Set<T> Difference(IEnumerable<T> b)
        {
            // The current set is the left operand, so the result holds this set's items minus
            // those in b.
            return this - new SortedSet<T>(b);
        }
        #endregion

        #region Symmetric difference operator
        public static SortedSet<T> operator ^(SortedSet<T> a, SortedSet<T> b)
        {
            // Takes two passes, first collecting the items found only in a and then those found
            // only in b; items present in both are skipped in both passes. For a = {1,2,3} and b =
            // {2,3,4} the result is {1,4}.
            SortedSet<T> result = new SortedSet<T>();
            foreach (T item in a)
            {
                if (!b.Contains(item))
                {
                    result.Add(item);
                }
            }
            foreach (T item in b)
            {
                if (!a.Contains(item))
                {
                    result.Add(item);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the symmetric difference between a set and an enumerable sequence. 
        /// </summary>
        /// <param name="b">The enumerable sequence.</param>
        /// <remarks>The enumerable will be converted to a set before the difference is computed.</remarks>
        public override Set<T> SymmetricDifference(IEnumerable<T> b)
        {
            return this ^ new SortedSet<T>(b);
        }
        #endregion
    }
}
