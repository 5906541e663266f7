// Stand-in for an interval container library (IntervalTree): closed intervals keyed to values.
// Entries are kept in insertion order and searched in full, which is enough for one unit's
// timelines.
using System;
using System.Collections.Generic;

public struct Interval<T>
{
	public T Start { get; set; }
	public T End { get; set; }

	public Interval(T start, T end)
	{
		Start = start;
		End = end;
	}
}

public class IntervalTree<TKey, TValue> where TKey : IComparable<TKey>
{
	List<KeyValuePair<Interval<TKey>, TValue>> entries = new List<KeyValuePair<Interval<TKey>, TValue>>();

	public void Add(TKey start, TKey end, TValue value)
	{
		entries.Add(new KeyValuePair<Interval<TKey>, TValue>(new Interval<TKey>(start, end), value));
	}

	// Removes one entry with exactly this interval.
	public bool Delete(Interval<TKey> interval)
	{
		int index = entries.FindIndex(e => e.Key.Start.CompareTo(interval.Start) == 0 && e.Key.End.CompareTo(interval.End) == 0);
		if (index < 0)
			return false;
		entries.RemoveAt(index);
		return true;
	}

	// Every entry overlapping the query, ordered by Start and then by insertion.
	public List<KeyValuePair<Interval<TKey>, TValue>> GetIntervalsOverlappingWith(Interval<TKey> query)
	{
		List<KeyValuePair<Interval<TKey>, TValue>> found = entries.FindAll(e => e.Key.Start.CompareTo(query.End) <= 0 && query.Start.CompareTo(e.Key.End) <= 0);
		return new List<KeyValuePair<Interval<TKey>, TValue>>(System.Linq.Enumerable.OrderBy(found, e => e.Key.Start));
	}
}
