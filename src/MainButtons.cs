/*
 * Menu button handlers that open two external web pages, quit the app, load the Garage scene, and
 * open either the ad panel or a no-connection warning.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainButtons : MonoBehaviour
{
    public GameObject ReklamPaneli;
    public GameObject ReklamYokUyari;


    void Start()
    {

    }

    public void Facebook()
    {

        Application.OpenURL("https://www.facebook.com/ExampleStudio/");
    }

    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public void Quit()
    {
        // Application.Quit has no effect when running in the editor.
        Application.Quit();
    }


    public void OpenMenuScane()
    {
        SceneManager.LoadScene("Scenes/Garage");
    }

    public void ReklamPaneliAcKapa()
    {

        // internetReachability only reports whether a network route exists, not whether a request
        // will succeed. Neither panel is hidden here.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            ReklamPaneli.SetActive(true);
        }

        else
        {
            ReklamYokUyari.SetActive(true);
        }


    }


    void Update()
    {

    }
}
