/*
 * KapatBeni only writes a log message.
 */
using UnityEngine;

public class RenkPaneliKapanmali : MonoBehaviour
{
    
        public void KapatBeni()
        {
            Debug.Log("kapanacaksın!!");
        }
}
