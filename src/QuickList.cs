using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Faster implementation of the C# List.
/// </summary>
/// 

public class QuickList<T>
{
	/// <summary>
	/// C# arrays never shrink unless you recreate them, so we have 'size' instead.
	/// </summary>

	public int Count
	{
		get
		{
			return m_size;
		}
	}


    public T this[int i]
    {
        // Not checked against Count: slots past Count return stale or default values, past the
        // buffer it throws.
        get { return m_buffer[i]; }
        set { m_buffer[i] = value; }
    }

	/// <summary>
	/// Constructor: defaults the buffer to 8 entries.
	/// </summary>

	public QuickList ()
	{
		m_buffer = new T[8];
	}

	public QuickList (int capacity)
	{
		// A capacity of 0 is fine; the first Add allocates 32 entries.
		m_buffer = new T[capacity];
	}
	/// <summary>
	/// Append a new item.
	/// </summary>

	public void Add (T item)
	{
		
        // Also handles a buffer nulled by Release or by ToArray on an empty list.
        if (m_buffer == null || m_size == m_buffer.Length)
			AllocateMore ();

		m_buffer[m_size++] = item;
	}	
	
	/// <summary>
	/// Expand the internal buffer, doubling its size.
	/// </summary>

	void AllocateMore ()
	{

		// Doubles with a minimum of 32: 8 grows to 32, 32 to 64, 64 to 128.
		T[] newList = (m_buffer != null) ? (new T[Mathf.Max(m_buffer.Length << 1, 32)]) : new T[32];

		if (m_buffer != null && m_size > 0)
			m_buffer.CopyTo(newList, 0);
		m_buffer = newList;
	}

	/// <summary>
	/// Remove all items from the list.
	/// </summary>
	public void Clear ()
	{
		// Old elements stay referenced in the buffer until overwritten.
		m_size = 0;
	}
	/// <summary>
	/// Clear the array and release the used memory.
	/// </summary>

	public void Release ()
	{
		m_size = 0;
		m_buffer = null;
	}
	
	/// <summary>
	/// Remove the specified item from the list. Note that RemoveAt() is faster and is advisable if you already know the index.
	/// </summary>

	public void Remove (T item)
	{
		if (m_buffer != null)
		{
			EqualityComparer<T> comparer = EqualityComparer<T>.Default;
			for (int i = 0; i < m_size; ++i)
			{
				// Removes only the first match and shifts the rest left, keeping order.
				if (comparer.Equals(m_buffer[i], item))
				{
					--m_size;
					m_buffer[i] = default(T);
					for (int b = i; b < m_size; ++b)
						m_buffer[b] = m_buffer[b + 1];
					return;
				}
			}
		}
	}

	/// <summary>
	/// Remove an item at the specified index.
	/// </summary>

	public void RemoveAt (int index)
	{
		// Indices at or beyond Count are ignored; a negative index throws.
		if (m_buffer != null && index < m_size)
		{
			--m_size;
			m_buffer[index] = default(T);
			for (int b = index; b < m_size; ++b)
				m_buffer[b] = m_buffer[b + 1];
		}
	}

	/// <summary>
	/// Trims the buffer to 'Count' entries and returns it; returns null when the list is empty.
	/// </summary>

	public T[] ToArray ()
	{
		Trim();
		// Returns the internal buffer itself, not a copy; writes through the indexer stay visible
		// to the caller until Add grows the list.
		return m_buffer;
	}
	/// <summary>
	/// Trim the unnecessary memory, resizing the buffer to be of 'Length' size.
	/// Call this function only if you are sure that the buffer won't need to resize anytime soon.
	/// </summary>

	void Trim ()
	{
		if (m_size > 0)
		{
			if (m_size < m_buffer.Length)
			{
				T[] newList = new T[m_size];

				for (int i = 0; i < m_size; ++i)
				{
					newList[i] = m_buffer[i];
				}
				m_buffer = newList;
			}
		}
		else
		{
			// An empty list gives null, not an empty array.
			m_buffer = null;
		}
	}

	/// <summary>
	/// Direct buffer access. Be careful with it.
	/// </summary>

    public T[] m_buffer = null;

	/// <summary>
	/// Public and writable; changing it bypasses the bounds Add and Remove rely on.
	/// </summary>
	public int m_size = 0;
}
