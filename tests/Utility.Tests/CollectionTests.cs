/*
 * Tests the collection helpers. It covers ordered and unordered equality, the list wrappers whose
 * Equals uses them, a list that looks items up with a supplied comparer, a queue capped at a size,
 * a list whose constructor deep-copies its items, and XML round trips for a dictionary and for
 * key/value pair collections.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Agilent.CYVOTOR.Utility;
using Xunit;

public class CollectionTests
{
    /// <summary>
    /// Unordered equality compares how often each value occurs: {1,1,2} and {1,2,1} have the same
    /// counts and match, {1,1,2} and {1,2,2} don't, and different lengths never match. Ordered
    /// equality holds only for identical sequences.
    /// </summary>
    [Theory]
    [InlineData(new[] { 1, 1, 2 }, new[] { 1, 2, 1 }, true, false)]
    [InlineData(new[] { 1, 1, 2 }, new[] { 1, 2, 2 }, false, false)]
    [InlineData(new[] { 1, 2 }, new[] { 1, 2 }, true, true)]
    [InlineData(new[] { 1, 2 }, new[] { 1, 2, 3 }, false, false)]
    public void CollectionEqualityOrderedAndUnordered(int[] a, int[] b, bool unordered, bool ordered)
    {
        Assert.Equal(unordered, CollectionEquality.UnorderedEqual(a, b));
        Assert.Equal(ordered, CollectionEquality.OrderedEqual(a, b));
        Assert.Equal(unordered, new ListWithUnorderedCompare<int>(a).Equals(new List<int>(b)));
        Assert.Equal(ordered, new ListWithOrderedCompare<int>(a).Equals(new List<int>(b)));
        Assert.Equal(ordered, CollectionEquality.AreEnumerablesOrderedEqual(a, b));
    }

    [Fact]
    public void ListWithCustomItemCompareUsesComparer()
    {
        // The case-insensitive comparer lets "b" find "B" at index 1 and lets "A" remove "a".
        ListWithCustomItemCompare<string> list = new ListWithCustomItemCompare<string>(StringComparer.OrdinalIgnoreCase) { "a", "B" };
        Assert.Equal(1, list.IndexOf("b"));
        Assert.True(list.Remove("A"));
        Assert.False(list.Contains("a"));
        string[] copy = new string[3];
        // One item is left, so copying at index 2 fills the last slot of three. Index 3 leaves no
        // room, which raises ArgumentException.
        list.CopyTo(copy, 2);
        Assert.Equal("B", copy[2]);
        Assert.Throws<ArgumentException>(() => list.CopyTo(copy, 3));
        ((System.Collections.IList)list).Remove("b");
        Assert.Empty(list);
        list.CopyTo(new string[0], 0);
    }

    [Fact]
    public void OrderedCompareTakesNulls()
    {
        ListWithOrderedCompare<string> list = new ListWithOrderedCompare<string>(new[] { "a", null });
        Assert.True(list.Equals(new List<string> { "a", null }));
        Assert.False(list.Equals(new List<string> { null, "a" }));
        // The null item adds nothing to the hash, so a list holding "a" and null hashes the same
        // as "a" alone.
        Assert.Equal("a".GetHashCode(), list.GetHashCode());
    }

    [Fact]
    public void LimitedQueueDropsOldest()
    {
        // The queue starts full at a limit of 3, so enqueuing 4 drops 1. Lowering Limit to 1 trims
        // the queue at once, keeping only the newest item.
        LimitedQueue<int> q = new LimitedQueue<int>(new[] { 1, 2, 3 }, 3);
        q.Enqueue(4);
        Assert.Equal(new[] { 2, 3, 4 }, q.ToArray());
        q.Limit = 1;
        Assert.Equal(new[] { 4 }, q.ToArray());
    }

    [Fact]
    public void ListWithDeepCopyConstructorCopiesItems()
    {
        Segment seg = new Segment(new double[] { 1, 2 });
        ListWithDeepCopyConstructor<Segment> copy = new ListWithDeepCopyConstructor<Segment>(new[] { seg });
        Assert.NotSame(seg, copy[0]);
        Assert.True(seg.Identical(copy[0]));
        // Assert.Throws needs the exact type, so an item type that can't be deep-copied must raise
        // plain Exception. A null item is copied as null.
        Assert.Throws<Exception>(() => new ListWithDeepCopyConstructor<object>(new[] { new object() }));
        Assert.Null(new ListWithDeepCopyConstructor<Segment>(new Segment[] { null })[0]);
    }

    [Fact]
    public void SerializableDictionaryRoundTrip()
    {
        SerializableDictionary<string, object> dict = new SerializableDictionary<string, object>();
        dict.Add("n", 5);
        dict.Add("s", "text");
        // A null value is included to check that it survives the XML round trip.
        dict.Add("none", null);
        XmlSerializer xml = new XmlSerializer(typeof(SerializableDictionary<string, object>));
        StringWriter text = new StringWriter();
        xml.Serialize(text, dict);
        var back = (SerializableDictionary<string, object>)xml.Deserialize(new StringReader(text.ToString()));
        Assert.Equal(5, back["n"]);
        Assert.Equal("text", back["s"]);
        Assert.Null(back["none"]);
    }

    [Fact]
    public void KeyValuePairCollectionsHoldPairs()
    {
        KeyValuePairKeyedCollection<string, int> keyed = new KeyValuePairKeyedCollection<string, int>();
        keyed.Add("a", 1);
        Assert.Equal(1, keyed["a"].Value);
        KeyValuePairCollection<string, int> pairs = new KeyValuePairCollection<string, int>();
        pairs.Add("b", 2);
        XmlSerializer xml = new XmlSerializer(typeof(KeyValuePairCollection<string, int>));
        StringWriter text = new StringWriter();
        xml.Serialize(text, pairs);
        var back = (KeyValuePairCollection<string, int>)xml.Deserialize(new StringReader(text.ToString()));
        // A pair prints as "[key, value]".
        Assert.Equal("[b, 2]", back[0].ToString());
    }
}
