/*
 * Loads the City scene from a button and returns to the Garage scene while Escape is held.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoad : MonoBehaviour
{
  public GameObject Loading;
  
  public void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            SceneManager.LoadScene("Scenes/Garage");
        }
    }

    public void UI_EVENT_CityScaneLoad()
    {
        SceneManager.LoadScene("Scenes/City");
        // LoadScene switches scenes on the next frame, so the loading object is still switched on
        // in this one.
        Loading.SetActive(true);
    }
}
