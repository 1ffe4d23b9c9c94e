using System.Collections.Generic;

namespace au.com.rendaro.simian;

/// <summary>
/// Map from block hashes to the lists of blocks with that hash; iteration follows the order the
/// keys were added, as long as no key is added after a removal.
/// </summary>
internal sealed class BlockMap : java.lang.Object
{
	private readonly Dictionary<long, object> entries = new Dictionary<long, object>();

	/// <summary>Gets the value at the key, or null.</summary>
	public object Get(long key)
	{
		object value;
		return entries.TryGetValue(key, out value) ? value : null;
	}

	/// <summary>Puts the value at the key, replacing any earlier one.</summary>
	public void Put(long key, object value)
	{
		entries[key] = value;
	}

	public BlockMapIterator GetIterator()
	{
		return new BlockMapIterator(entries);
	}

	/// <summary>Removes every key.</summary>
	public void Clear()
	{
		entries.Clear();
	}
}

/// <summary>
/// Walks the keys a map held when the iterator was made; Next() steps onto the next one, so it
/// must come before GetValue() or Remove().
/// </summary>
internal sealed class BlockMapIterator : java.lang.Object
{
	private readonly Dictionary<long, object> entries;

	private readonly long[] keys;

	private int index = -1;

	private bool removed;

	public BlockMapIterator(Dictionary<long, object> entries)
	{
		this.entries = entries;
		keys = new long[entries.Count];
		entries.Keys.CopyTo(keys, 0);
	}

	public bool HasNext()
	{
		if (index + 1 < keys.Length)
		{
			return true;
		}
		// A walk that removed keys gives back the map's spare room when it ends, since the index
		// of each length is held until the longer runs are checked.
		if (removed)
		{
			entries.TrimExcess();
			removed = false;
		}
		return false;
	}

	public void Next()
	{
		index++;
	}

	public object GetValue()
	{
		return entries[keys[index]];
	}

	/// <summary>Removes the current key from the map.</summary>
	public void Remove()
	{
		entries.Remove(keys[index]);
		removed = true;
	}
}
