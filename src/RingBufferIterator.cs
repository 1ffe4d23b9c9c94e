/*
 * Walks a ring buffer's slots from head towards tail, oldest element first.
 */
namespace au.com.rendaro.simian;

internal class RingBufferIterator : java.lang.Object, java.util.Iterator
{
	private readonly RingBuffer buffer;
	private int current;
	private int prev;
	private bool full;

	internal RingBufferIterator(RingBuffer buffer)
	{
		this.buffer = buffer;
		current = RingBuffer.GetHead(buffer);
		prev = -1;
		// A full buffer has head equal to tail, so the copied flag lets the first hasNext report
		// elements; next clears it after one step.
		full = RingBuffer.GetFullFlag(buffer);
	}

	public virtual bool hasNext()
	{
		return full || current != RingBuffer.GetTail(buffer);
	}

	public virtual object next()
	{
		if (!hasNext())
		{
			throw new java.util.NoSuchElementException();
		}
		full = false;
		prev = current;
		current = RingBuffer.NextIndex(buffer, current);
		return RingBuffer.GetElements(buffer)[prev];
	}

	public virtual void remove()
	{
		throw new java.lang.UnsupportedOperationException();
	}
}
