using UnityEngine;

public class TimeControl : MonoBehaviour
{
    public GameObject TimeBar;
    /// <summary>
    /// Seconds left on the red-level countdown; the bar scale is derived from it.
    /// </summary>
    public static float LastTime = 1;
    public float[] RedLevelTime;

    void Update()
    {
        if (LevelControl.Retry)     // Eğer tekrar oynama gerçekleşirse Son zaman redLevela eşit olur
        {
            UI_LastTimeEmpty();
        }

        if(Levels.TimeStart)        //Kırmızı levellerin zaman temposu
        {
            TimeBar.gameObject.SetActive(true);
            RedTimeFlow();
        }
        else
        {
            TimeBar.gameObject.SetActive(false);
            // While the timer is stopped, keep the full time of the current red level so the next
            // start begins with a full bar.
            LastTime = RedLevelTime[Levels.LastRedLevel - 1];
        }
    }
    public void RedTimeFlow()
    {
        if (LastTime >= 0)
        {
            LastTime = LastTime - Time.deltaTime;

            Debug.Log(LastTime);

            // Bar width is the remaining fraction, e.g. 5 of 20 seconds gives an x-scale of 0.25.
            TimeBar.transform.localScale = new Vector3((LastTime / RedLevelTime[Levels.LastRedLevel - 1]) , 1, 1); 


        }
        else
        {
            Debug.Log("Red Süre Bitti");
            TimeBar.gameObject.SetActive(false);
        }
    }
    public void UI_LastTimeEmpty()
    {
        // LastRedLevel is 1-based, so the current red level's time is at LastRedLevel - 1.
        LastTime = RedLevelTime[Levels.LastRedLevel - 1];
        TimeBar.gameObject.SetActive(false);
    }
}
