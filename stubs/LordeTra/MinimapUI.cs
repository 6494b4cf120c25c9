// Stand-in for the bought minimap asset's UI: only the transform that the minimap follows.
using UnityEngine;

namespace LordeTra.Unity.MinimapSystem
{
    public class MinimapUI : MonoBehaviour
    {
        public Transform Target;
    }
}
