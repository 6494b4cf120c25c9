/*
 * Logs once at start whether Unity reports any network reachability; Update does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InternetTesti : MonoBehaviour
{
	private void Start()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			Debug.Log("Var");
			return;
		}
		Debug.Log("Yok");
	}

	private void Update()
	{
	}
}
