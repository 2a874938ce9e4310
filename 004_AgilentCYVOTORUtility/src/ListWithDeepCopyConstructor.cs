/*
 * Extends List<T> with a constructor and AddDeepCopy that add copies of elements instead of shared
 * references. Value types are added as they are. Reference elements are copied through
 * ICloneable.Clone, or else through a public constructor taking the element's own runtime type.
 * Anything else throws. Each copy is only as deep as that Clone or constructor makes it.
 */
using System;
using System.Collections.Generic;

namespace Agilent.CYVOTOR.Utility
{
    /// <summary>
    /// Because the List class doesn't have a copy constructor.
    /// Should use when T is a value-type or has constructor of type T(T) 
    /// </summary>
    public class ListWithDeepCopyConstructor<T> : List<T>
    {
        public ListWithDeepCopyConstructor()
        {
        }

        public ListWithDeepCopyConstructor(IEnumerable<T> listToDeepCopy)
        {
            if (typeof(T).IsValueType)
            {
                foreach (T element in listToDeepCopy)
                {
                    this.Add(element);
                }
            }
            else
            {
                foreach (T element in listToDeepCopy)
                {
                    this.AddDeepCopy(element);
                }
            }
        }

        public void AddDeepCopy(T element)
        {
            // A null element has nothing to copy, so null is added as it is.
            if (typeof(T).IsValueType || element == null)
            {
                this.Add(element);
            }
            else if (element is ICloneable)
            {
                ICloneable x = element as ICloneable;
                this.Add((T) x.Clone());
            }
            else if (element.GetType().GetConstructor(new Type[] { element.GetType() }) != null)
            {
                this.Add((T) element.GetType().GetConstructor(new Type[] { element.GetType() }).Invoke(new object[] { element }));
            }
            else
            {
                throw new System.Exception("Attempting to copy using ListWithDeepCopyConstructor having elements that are not value types, cloneable, or copy constructable.");
            }
        }
    }
}
