/*
 * Serializable class that holds a single integer item index.
 */
using System;

[Serializable]
public class AcquireItem
{
	public int itemIndex;
}
