/*
 * Puts the player's chosen car and its fitted parts into the scene. Start reads a
 * CarModifiedStorageContainer saved through PlayerPrefsCustom. RefreshCar tells the EVP vehicle
 * manager which vehicle index to use, shows only the chosen body, turns on the saved part in each
 * of six slots and hides the rest. Finally it passes the car object to CarLoadListeners.
 * Scene-side CarModifiedLoad entries and the saved storage set are matched by index, car by car
 * and part by part.
 */
using UnityEngine;
using UnityEngine.Events;


/// <summary>
/// One part object; the same wrapper serves every slot, including spoilers, roofs and masks.
/// </summary>
[System.Serializable]
public class CarBumberLoad
{
    public GameObject Bumber;
}

/// <summary>
/// One car body with a part list per slot, in the same order as that car's saved PartStatus arrays.
/// </summary>
[System.Serializable]
public class CarModifiedLoad
{
    public GameObject Car;

    public CarBumberLoad[] Front_Bumber;
    public CarBumberLoad[] Rear_Bumber;
    public CarBumberLoad[] Side_Bumber;
    public CarBumberLoad[] Spoiler;
    public CarBumberLoad[] Roof;
    public CarBumberLoad[] Mask;



   
}

/// <summary>
/// Serializable UnityEvent subclass, so an event carrying a GameObject can be wired up in the
/// inspector.
/// </summary>
[System.Serializable]
public class CarLoadEvent : UnityEvent<GameObject>
{

}




public class SelectedCarLoad : MonoBehaviour
{
    public CarModifiedLoad[] Cars;
    public CarModifiedStorageContainer CarsStorageLoad;
    /// <summary>
    /// Static copy of the selected car index; after Start it matches
    /// CarsStorageLoad.SelectedCarNumber.
    /// </summary>
    public static int SelectedCarNumberLoad;

    public CarLoadEvent CarLoadListeners;

    public void Start()
    {
        // Load must come first, since the next line reads the container it sets.
        Load();
        SelectedCarNumberLoad = CarsStorageLoad.SelectedCarNumber;
        RefreshCar();
    }

    /// <summary>
    /// The vehicle manager index and the listener use SelectedCarNumberLoad, while the body and
    /// parts follow CarsStorageLoad.SelectedCarNumber. Changing only the static field moves the
    /// first two but not the rest.
    /// </summary>
    public void RefreshCar()
    {
        FindObjectOfType<EVP.VehicleManager>().defaultVehicle = SelectedCarNumberLoad;

        CarLoad();
        FrontLoad();
        RearLoad();
        SideLoad();
        SpoilerLoad();
        RoofLoad();
        MaskLoad();
        // Listeners run after every part is set, so they receive the car as it will appear.
        CarLoadListeners.Invoke(Cars[SelectedCarNumberLoad].Car);
    }

    private void Load()
    {
        CarsStorageLoad = PlayerPrefsCustom.Load<CarModifiedStorageContainer>("CarsStorageSet");
    }

    /// <summary>
    /// Hides every body before showing the chosen one, so only that car stays active.
    /// </summary>
    public void CarLoad()
    {
        for (int i = 0; i < Cars.Length; i++)
        {
            Cars[i].Car.SetActive(false);
        }
        Cars[CarsStorageLoad.SelectedCarNumber].Car.SetActive(true);
  Debug.Log(CarsStorageLoad.SelectedCarNumber);
    }
    /// <summary>
    /// Each slot method walks the saved PartStatus array and leaves only the part at LastPartNumber
    /// on. Example: 3 entries with LastPartNumber 1 turn parts 0 and 2 off and part 1 on. A
    /// LastPartNumber outside the array leaves every part in range off. Scene parts beyond
    /// PartStatus.Length aren't touched, while a scene array shorter than it throws
    /// IndexOutOfRangeException.
    /// </summary>
    public void FrontLoad()
    {
        for (int i = 0; i < CarsStorageLoad.StorageSet[CarsStorageLoad.SelectedCarNumber].F_Bumber.PartStatus.Length; i++)
        {
            if (i == CarsStorageLoad.StorageSet[CarsStorageLoad.SelectedCarNumber].F_Bumber.LastPartNumber)
            {
                Cars[CarsStorageLoad.SelectedCarNumber].Front_Bumber[CarsStorageLoad.StorageSet[CarsStorageLoad.SelectedCarNumber].F_Bumber.LastPartNumber].Bumber.SetActive(true);
            }
            else
            {
                Cars[CarsStorageLoad.SelectedCarNumber].Front_Bumber[i].Bumber.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Same pattern for the rear slot, read from R_Bumber.
    /// </summary>
    public void RearLoad()
    {
        for (int i = 0; i < CarsStorageLoad.StorageSet[CarsStorageLoad.SelectedCarNumber].R_Bumber.PartStatus.Length; i++)
        {
            if (i == CarsStorageLoad.StorageSet[CarsStorageLoad.SelectedCarNumber].R_Bumber.LastPartNumber)
            {
                Cars[CarsStorageLoad.SelectedCarNumber].Rear_Bumber[CarsStorageLoad.StorageSet[CarsStorageLoad.SelectedCarNumber].R_Bumber.LastPartNumber].Bumber.SetActive(true);
            }
            else
            {
                Cars[CarsStorageLoad.SelectedCarNumber].Rear_Bumber[i].Bumber.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Same pattern for the side slot, read from S_Bumber.
    /// </summary>
    public void SideLoad()
    {
        for (int i = 0; i < CarsStorageLoad.StorageSet[CarsStorageLoad.SelectedCarNumber].S_Bumber.PartStatus.Length; i++)
        {
            if (i == CarsStorageLoad.StorageSet[CarsStorageLoad.SelectedCarNumber].S_Bumber.LastPartNumber)
            {
                Cars[CarsStorageLoad.SelectedCarNumber].Side_Bumber[CarsStorageLoad.StorageSet[CarsStorageLoad.SelectedCarNumber].S_Bumber.LastPartNumber].Bumber.SetActive(true);
            }
            else
            {
                Cars[CarsStorageLoad.SelectedCarNumber].Side_Bumber[i].Bumber.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Same pattern for the spoiler slot, read from S_Spoiler.
    /// </summary>
    public void SpoilerLoad()
    {
        for (int i = 0; i < CarsStorageLoad.StorageSet[CarsStorageLoad.SelectedCarNumber].S_Spoiler.PartStatus.Length; i++)
        {
            if (i == CarsStorageLoad.StorageSet[CarsStorageLoad.SelectedCarNumber].S_Spoiler.LastPartNumber)
            {
                Cars[CarsStorageLoad.SelectedCarNumber].Spoiler[CarsStorageLoad.StorageSet[CarsStorageLoad.SelectedCarNumber].S_Spoiler.LastPartNumber].Bumber.SetActive(true);
            }
            else
            {
                Cars[CarsStorageLoad.SelectedCarNumber].Spoiler[i].Bumber.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Same pattern for the roof slot, read from S_Roof.
    /// </summary>
    public void RoofLoad()
    {
        for (int i = 0; i < CarsStorageLoad.StorageSet[CarsStorageLoad.SelectedCarNumber].S_Roof.PartStatus.Length; i++)
        {
            if (i == CarsStorageLoad.StorageSet[CarsStorageLoad.SelectedCarNumber].S_Roof.LastPartNumber)
            {
                Cars[CarsStorageLoad.SelectedCarNumber].Roof[CarsStorageLoad.StorageSet[CarsStorageLoad.SelectedCarNumber].S_Roof.LastPartNumber].Bumber.SetActive(true);
            }
            else
            {
                Cars[CarsStorageLoad.SelectedCarNumber].Roof[i].Bumber.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Same pattern for the mask slot, read from S_Mask.
    /// </summary>
    public void MaskLoad()
    {
        for (int i = 0; i < CarsStorageLoad.StorageSet[CarsStorageLoad.SelectedCarNumber].S_Mask.PartStatus.Length; i++)
        {
            if (i == CarsStorageLoad.StorageSet[CarsStorageLoad.SelectedCarNumber].S_Mask.LastPartNumber)
            {
                Cars[CarsStorageLoad.SelectedCarNumber].Mask[CarsStorageLoad.StorageSet[CarsStorageLoad.SelectedCarNumber].S_Mask.LastPartNumber].Bumber.SetActive(true);
            }
            else
            {
                Cars[CarsStorageLoad.SelectedCarNumber].Mask[i].Bumber.SetActive(false);
            }
        }
    }
}
