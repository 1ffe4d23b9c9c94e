// Stands in for the IKVM runtime (Java class library on .NET), written from the project's callers:
// java.util collections backed by .NET's Dictionary, SortedDictionary, HashSet, SortedSet and LinkedList.
using System.Collections.Generic;
using java.lang;

namespace java.util
{
	public interface Iterator
	{
		bool hasNext();
		object next();
		void remove();
	}

	public interface Collection
	{
		int size();
		bool isEmpty();
		bool contains(object o);
		bool add(object o);
		bool addAll(Collection c);
		Iterator iterator();
		object[] toArray();
	}

	public interface Set : Collection { }

	public interface SortedSet : Set { }

	public interface List : Collection { }

	public interface Map
	{
		object put(object key, object value);
		object get(object key);
		bool containsKey(object key);
		object remove(object key);
		Collection values();
		Set keySet();
		int size();
		bool isEmpty();
	}

	public class NoSuchElementException : RuntimeException
	{
		public NoSuchElementException() { }
		public NoSuchElementException(string message) : base(message) { }
	}

	// Java's natural ordering (strings by char code, else compareTo) and hashing (strings by Java's hash).
	internal static class Natural
	{
		internal static readonly Comparer<object> Order = Comparer<object>.Create(Compare);

		private static int Compare(object a, object b) =>
			a is string s && b is string t ? string.CompareOrdinal(s, t)
			: a is Comparable c ? c.compareTo(b)
			: ((System.IComparable)a).CompareTo(b);

		internal static int Hash(object o) => o == null ? 0 : o is string s ? String.instancehelper_hashCode(s) : o.GetHashCode();
	}

	// Walks a copy of the elements taken when it was made; remove takes the last one returned out of the owner.
	internal sealed class SnapshotIterator : Object, Iterator
	{
		private readonly object[] elements;
		private readonly ICollection<object> owner;
		private int index;
		private int last = -1;

		internal SnapshotIterator(object[] elements, ICollection<object> owner)
		{
			this.elements = elements;
			this.owner = owner;
		}

		/// <summary>
		/// The iterator walks a copy, so changes made to the owner during iteration neither show up
		/// nor throw ConcurrentModificationException, unlike Java's fail-fast iterators.
		/// </summary>
		public bool hasNext() => index < elements.Length;

		public object next()
		{
			if (index >= elements.Length) throw new NoSuchElementException();
			return elements[last = index++];
		}

		public void remove()
		{
			if (last < 0) throw new IllegalStateException();
			// This deletes the first element equal to the one returned, so in a LinkedList holding
			// duplicates it can delete an earlier copy, while Java's list iterator deletes the
			// very node it just returned.
			owner.Remove(elements[last]);
			last = -1;
		}
	}

	// A collection over a .NET one; sets and lists compare and hash by content, as Java's do.
	public abstract class AbstractCollection : Object, Collection
	{
		internal readonly ICollection<object> items;

		internal AbstractCollection(ICollection<object> items) => this.items = items;

		public int size() => items.Count;
		public bool isEmpty() => items.Count == 0;
		public bool contains(object o) => items.Contains(o);

		public bool add(object o)
		{
			int count = items.Count;
			items.Add(o);
			return items.Count != count;
		}

		public bool addAll(Collection c)
		{
			bool changed = false;
			for (Iterator i = c.iterator(); i.hasNext();) changed |= add(i.next());
			return changed;
		}

		public object[] toArray()
		{
			object[] array = new object[items.Count];
			items.CopyTo(array, 0);
			return array;
		}

		public Iterator iterator() => new SnapshotIterator(toArray(), items);

		public override string toString() => "[" + string.Join(", ", System.Linq.Enumerable.Select(items, e => e ?? "null")) + "]";

		public override bool equals(object obj)
		{
			if (ReferenceEquals(this, obj)) return true;
			if (this is Set && obj is Set set)
			{
				if (set.size() != size()) return false;
				for (Iterator i = set.iterator(); i.hasNext();) if (!contains(i.next())) return false;
				return true;
			}
			return this is List && obj is List list && System.Linq.Enumerable.SequenceEqual(toArray(), list.toArray());
		}

		public override int hashCode()
		{
			int h = this is List ? 1 : 0;
			if (!(this is List) && !(this is Set)) return base.hashCode();
			foreach (object e in items) h = unchecked(this is List ? 31 * h + Natural.Hash(e) : h + Natural.Hash(e));
			return h;
		}
}

	public class HashSet : AbstractCollection, Set
	{
		public HashSet() : base(new HashSet<object>()) { }
		public HashSet(Collection c) : this() => addAll(c);
	}

	public class TreeSet : AbstractCollection, SortedSet
	{
		public TreeSet() : base(new SortedSet<object>(Natural.Order)) { }
		public TreeSet(Collection c) : this() => addAll(c);
	}

	public class LinkedList : AbstractCollection, List
	{
		public LinkedList() : base(new LinkedList<object>()) { }
	}

	// A map's keys or values, read through to the map.
	internal class MapView : AbstractCollection
	{
		internal MapView(ICollection<object> items) : base(items) { }
	}

	internal sealed class KeySetView : MapView, Set
	{
		internal KeySetView(ICollection<object> keys) : base(keys) { }
	}

	// A map over a .NET dictionary; equal to any Map with the same entries.
	public abstract class AbstractMap : Object, Map
	{
		internal readonly IDictionary<object, object> items;

		internal AbstractMap(IDictionary<object, object> items) => this.items = items;

		public virtual object put(object key, object value)
		{
			object old = get(key);
			items[key] = value;
			return old;
		}

		/// <summary>
		/// Dictionary throws ArgumentNullException on a null key in get, containsKey, put and
		/// remove, while Java's HashMap accepts null as a key.
		/// </summary>
		public object get(object key)
		{
			object value;
			return items.TryGetValue(key, out value) ? value : null;
		}

		public bool containsKey(object key) => items.ContainsKey(key);

		public virtual object remove(object key)
		{
			object old = get(key);
			items.Remove(key);
			return old;
		}

		/// <summary>
		/// Both views wrap the dictionary's read-only Values and Keys, so removing through them or
		/// their iterators throws NotSupportedException, while in Java it removes the entry from
		/// the map.
		/// </summary>
		public Collection values() => new MapView(items.Values);
		public Set keySet() => new KeySetView(items.Keys);
		public int size() => items.Count;
		public bool isEmpty() => items.Count == 0;

		public override string toString() => "{" + string.Join(", ", System.Linq.Enumerable.Select(items, e => (e.Key ?? "null") + "=" + (e.Value ?? "null"))) + "}";

		public override bool equals(object obj)
		{
			if (ReferenceEquals(this, obj)) return true;
			if (!(obj is Map map) || map.size() != size()) return false;
			foreach (KeyValuePair<object, object> e in items)
				if (!map.containsKey(e.Key) || !Equals(e.Value, map.get(e.Key))) return false;
			return true;
		}

		public override int hashCode()
		{
			int h = 0;
			foreach (KeyValuePair<object, object> e in items) h = unchecked(h + (Natural.Hash(e.Key) ^ Natural.Hash(e.Value)));
			return h;
		}
	}

	public class HashMap : AbstractMap
	{
		public HashMap() : base(new Dictionary<object, object>()) { }
	}

	public class TreeMap : AbstractMap
	{
		public TreeMap() : base(new SortedDictionary<object, object>(Natural.Order)) { }
	}

	public static class Collections
	{
		public static Map unmodifiableMap(Map m) => new UnmodifiableMap((AbstractMap)m);

		// Reads through to the map it wraps; changes throw.
		private sealed class UnmodifiableMap : AbstractMap
		{
			internal UnmodifiableMap(AbstractMap map) : base(map.items) { }
			public override object put(object key, object value) => throw new UnsupportedOperationException();
			public override object remove(object key) => throw new UnsupportedOperationException();
		}
	}

	public static class Arrays
	{
		// A fixed-size list that reads and writes through to the array.
		public static List asList(object[] a) => new ArrayList(a);

		public static void fill(object[] a, object val) => System.Array.Fill(a, val);

		// Natural order, keeping equal elements in their order.
		public static void sort(object[] a) => System.Array.Copy(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.OrderBy(a, e => e, Natural.Order)), a, a.Length);

		private sealed class ArrayList : AbstractCollection, List
		{
			internal ArrayList(object[] a) : base(a) { }
		}
	}
}
