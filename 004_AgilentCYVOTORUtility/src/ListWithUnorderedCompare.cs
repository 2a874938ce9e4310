/*
 * Overrides Equals to cast the argument to ICollection<T> and defer to
 * CollectionEquality.UnorderedEqual. The constructors only forward to ListWithOrderedCompare.
 */
using System.Collections.Generic;

namespace Agilent.CYVOTOR.Utility
{
  /// <summary>
  /// Class of objects that contain collections that are sequence IN-SENSITIVE for the Equal methods.
  /// </summary>
  /// <typeparam name="T">any type</typeparam>
  public class ListWithUnorderedCompare<T> : ListWithOrderedCompare<T>
  {
    public ListWithUnorderedCompare()
      : base()
    { }
    public ListWithUnorderedCompare(int capacity)
      : base(capacity)
    { }
    public ListWithUnorderedCompare(T[] input)
      : base(input)
    { }
    public ListWithUnorderedCompare(IEnumerable<T> collection)
      : base(collection)
    { }

    public override bool Equals(object obj)
    {
      // obj must be null or an ICollection<T>. Any other type makes this cast throw
      // InvalidCastException.
      ICollection<T> cl = (ICollection<T>)obj;
      return CollectionEquality.UnorderedEqual(this, cl);
    }
    public override int GetHashCode() { return base.GetHashCode(); }
  }
}
