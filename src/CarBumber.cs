/*
 * Pairs a Bumber GameObject with a float Price; being serializable lets Unity edit it in the
 * Inspector.
 */
using UnityEngine;

[System.Serializable]
public class CarBumber
{
    public GameObject Bumber;

    public float Price;

}
