/*
 * Empty asset type that can be created from the Unity asset menu.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Oyun içi kaynaklar/Cars/Definations" , fileName = "CarDefinationResourceSet" , order = 10000)]
public class CarDefinationResourceSet : ScriptableObject
{
}
