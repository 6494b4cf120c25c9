/*
 * Saved state for one car: a bought flag, its paint packed into a uint, and one CarItemStatus per
 * slot.
 */
using System;

[Serializable]
public class CarModifiedStorage
{
	public bool CarStatus;

	public uint CarColor;

	public CarItemStatus F_Bumber;

	public CarItemStatus R_Bumber;

	public CarItemStatus S_Bumber;

	public CarItemStatus S_Spoiler;

	public CarItemStatus S_Roof;

	public CarItemStatus S_Mask;

	public CarItemStatus S_Wheel;
}
