/*
 * A queue that holds at most Limit items, dropping the oldest first when full or when Limit
 * shrinks.
 */
using System;
using System.Collections.Generic;

namespace Agilent.CYVOTOR.Utility
{
  [Serializable]
  public class LimitedQueue<T> : Queue<T>
  {
    public const int DefaultLimit = 100;
    private int m_limit;
    public int Limit
    {
      get { return m_limit; }
      set
      {
        m_limit = value;
        while (base.Count > m_limit)
          base.Dequeue();
      }
    }

    public LimitedQueue()
      : base(DefaultLimit)
    { Limit = DefaultLimit; }
    public LimitedQueue(IEnumerable<T> collection, int limit)
      : base(collection)
    { Limit = limit; }
    public LimitedQueue(int limit)
      : base(limit)
    { Limit = limit; }

    /// <summary>
    /// With limit 3 holding a, b and c, enqueuing d drops a. This method hides
    /// Queue&lt;T&gt;.Enqueue rather than overriding it, so calls through a Queue&lt;T&gt;
    /// reference skip the limit.
    /// </summary>
    public new void Enqueue(T item)
    {
      base.Enqueue(item);
      while (base.Count > this.Limit)
        base.Dequeue();
    }
  }
}
