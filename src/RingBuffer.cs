namespace au.com.rendaro.simian;

// A circular buffer.
internal sealed class RingBuffer : java.lang.Object
{
	private readonly object[] elements;
	private int tail;
	private bool full;
	private int head;

	// capacity: the number of objects that the queue can hold
	public RingBuffer(int capacity)
	{
		// Starts empty with head equal to tail and full cleared.
		head = 0;
		tail = 0;
		full = false;
		// A capacity of zero or less is rejected, so the index arithmetic never wraps on an empty
		// array.
		if (capacity <= 0)
		{
			throw new java.lang.IllegalStateException("capacity can't be less than 1");
		}
		elements = new object[capacity];
	}

	internal static int GetHead(RingBuffer buffer)
	{
		return buffer.head;
	}

	internal static bool GetFullFlag(RingBuffer buffer)
	{
		return buffer.full;
	}

	internal static int GetTail(RingBuffer buffer)
	{
		return buffer.tail;
	}

	internal static object[] GetElements(RingBuffer buffer)
	{
		return buffer.elements;
	}

	internal static int NextIndex(RingBuffer buffer, int index)
	{
		return buffer.IncrementCounter(index);
	}

	// Clear the queue.
	public void Reset()
	{
		full = false;
		head = 0;
		tail = 0;
		// Clearing the slots drops references to old elements as well as resetting the indexes.
		java.util.Arrays.fill(elements, null);
	}

	// Return an iterator that iterates through the elements, from oldest to newest.
	public java.util.Iterator GetIterator()
	{
		return new RingBufferIterator(this);
	}

	// Calculate the number of elements.
	public int Count()
	{
		// head == tail means either empty or full, and the full flag decides which. Example:
		// capacity 4, head 3, tail 1 gives 4 - 3 + 1 = 2 elements.
		if (tail < head)
		{
			return elements.Length - head + tail;
		}
		else if (tail == head)
		{
			return !full ? 0 : elements.Length;
		}
		else
		{
			return tail - head;
		}
	}

	// Return the number of elements the queue can hold.
	public int Capacity()
	{
		return elements.Length;
	}

	// Take the oldest element out of the queue. Throws an
	// IllegalStateException if the queue is empty.
	public object Dequeue()
	{
		if (IsEmpty())
		{
			throw new java.lang.IllegalStateException("The buffer is already empty");
		}
		object element = elements[head];
		// A null slot moves neither head nor full. Enqueue refuses nulls, so a non-empty buffer
		// never has one at head.
		if (null != element)
		{
			elements[head++] = null;
			if (head >= elements.Length)
			{
				head = 0;
			}
			// Any successful dequeue leaves room for at least one more element.
			full = false;
		}
		return element;
	}

	// Add an element to the tail of the queue. Throws an
	// IllegalStateException if the queue doesn't have the capacity to hold the
	// new element. Always returns true.
	public bool Enqueue(object element)
	{
		if (element == null)
		{
			throw new java.lang.IllegalStateException("element can't be null");
		}
		if (full)
		{
			throw new java.lang.IllegalStateException("The buffer cannot hold more than " + elements.Length + " objects.");
		}
		elements[tail++] = element;
		if (tail >= elements.Length)
		{
			tail = 0;
		}
		// Tail catching up with head after a write means every slot is in use, and only the flag
		// tells this apart from empty.
		if (tail == head)
		{
			full = true;
		}
		return true;
	}

	private int IncrementCounter(int counter)
	{
		counter++;
		if (counter >= elements.Length)
		{
			counter = 0;
		}
		return counter;
	}

	// Returns true if the queue is empty, false otherwise.
	public bool IsEmpty()
	{
		return Count() == 0;
	}
}
