/*
 * Holds an integer count that Increment raises by one.
 */
using UnityEngine;

public class Counter
{
	public int Count;

	public void Increment()
	{
		Count += 1;
	}
}
