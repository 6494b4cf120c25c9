/*
 * Turns the menu camera about its vertical axis by the pointer's horizontal movement between Drag
 * calls.
 */
using UnityEngine;

public class MenuCameraControl : MonoBehaviour
{
    public GameObject Cam;
    
    
    float Point;
    float OldPoint;
    float fark;
    public Transform Target;
    public void Drag()
    {
        float newPoint = Input.mousePosition.x;
        fark = OldPoint - newPoint;
        // A jump over 20 pixels, such as the first call or a touch far from the last one, is
        // ignored by zeroing the delta.
        if (fark > 20 || fark < -20)
        {
            
            fark = 0;
        }
        if (OldPoint > newPoint)
        {
            Debug.Log(fark);
           // Example: moving the pointer from 100 to 110 gives fark -10 and a 10 degree turn; both
           // branches apply the same rotation.
           Cam.gameObject.transform.Rotate(new Vector3(0, -fark, 0 ));
        }
        else if (OldPoint < newPoint)
        {
            
           Cam.gameObject.transform.Rotate(new Vector3(0, -fark, 0 ));
           Debug.Log(fark);
        }
        else
        {
            Debug.Log(fark);
            fark = 0;
        }
        OldPoint = newPoint;
    }
    
}
