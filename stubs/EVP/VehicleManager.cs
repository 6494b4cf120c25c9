// Stand-in for the bought vehicle physics asset's vehicle manager: only the index of the vehicle
// that it drives.
using UnityEngine;

namespace EVP
{
    public class VehicleManager : MonoBehaviour
    {
        public int defaultVehicle;
    }
}
