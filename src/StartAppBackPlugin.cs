using UnityEngine;

public class StartAppBackPlugin: MonoBehaviour
{

	// Use this for initialization
	void Start() {
		StartApp.StartAppWrapper.loadAd ();
	}

	/// <summary>
	/// Update is called every frame, if the
	/// MonoBehaviour is enabled.
	/// </summary>
	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape)) {
			// The app quits only when the ad SDK does not take the back press.
			if(!StartApp.StartAppWrapper.onBackPressed(gameObject.name)) {
				exit ();
			}
		}
	}

	private void exit() {
		Application.Quit ();
	}
}
