/*
 * Serializable record of one part slot: per-variant flags and the last chosen variant index.
 */
using System;

[Serializable]
public class CarItemStatus
{
	public int LastPartNumber;

	public bool[] PartStatus;
}
