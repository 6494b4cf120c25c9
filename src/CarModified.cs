/*
 * One car's scene setup: its root object, price, wheel and paint materials, and CarBumber variant
 * arrays per slot.
 */
using System;
using UnityEngine;

[Serializable]
public class CarModified
{
	public GameObject Car;

	public float Price;

	public Material WheelMaterial;

	public Material ColorMaterial;

	public CarBumber[] Front_Bumber;

	public CarBumber[] Rear_Bumber;

	public CarBumber[] Side_Bumber;

	public CarBumber[] Spoiler;

	public CarBumber[] Roof;

	public CarBumber[] Mask;
}
