/*
 * Switches on or off the light object whose array index is the car number selected when Start ran;
 * Lights is indexed by car number.
 */
using UnityEngine;

public class BrakeLights : MonoBehaviour
{

    public SelectedCarLoad _SelectedCarLoad;

    public GameObject[] Lights;

    private int SelectedCar;
    private void Start()
    {
        SelectedCar = _SelectedCarLoad.CarsStorageLoad.SelectedCarNumber;
    }


    public void On_Click()
    {
        Lights[SelectedCar].SetActive(true);
    }

    public void Off_Click()
    {
        Lights[SelectedCar].SetActive(false);
    }
}
