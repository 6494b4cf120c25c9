/*
 * Top-level saved object: the selected car and part indices plus one CarModifiedStorage per car.
 */
using System;

[Serializable]
public class CarModifiedStorageContainer
{
	public int SelectedPartNumber;

	public int SelectedCarNumber;

	public CarModifiedStorage[] StorageSet;
}
