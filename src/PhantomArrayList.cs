using System.Collections.Generic;

/// <summary>
/// A list with Add, Clear, RemoveAt, an indexer and Size().
/// </summary>
public class PhantomArrayList<T> : List<T>
{
	public int Size()
	{
		return Count;
	}
}
