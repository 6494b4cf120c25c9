/*
 * Lets a UI event write a given name into ButtonsController.PartInfo, the shared selected-part
 * key.
 */
using System;
using UnityEngine;

public class ParcaIsimKaydet : MonoBehaviour
{
    public void SetParcaName(String parcaName) {
        ButtonsController.PartInfo = parcaName;
    }
   
}
