/*
 * Marks a parking spot with a place name string.
 */
using UnityEngine;

public class ParkingPoint : MonoBehaviour
{
    public string Place;
  
}
