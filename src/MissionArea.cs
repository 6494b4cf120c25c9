/*
 * Marks a mission area object with a colour name string.
 */
using UnityEngine;

public class MissionArea : MonoBehaviour
{
public string Color;
}
