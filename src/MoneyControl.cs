/*
 * Keeps the player's money in a static float, stored in PlayerPrefs under "Money", and the scene's
 * instance shows it in a text field. Start seeds 10000 for a new save. RefreshText both redraws
 * and saves, so methods that skip it leave the redraw and the save to the caller.
 */
using AdManagement;
using UnityEngine;
using UnityEngine.UI;
#pragma warning disable 414

public class MoneyControl : MonoBehaviour
{
   /// <summary>
   /// Set in Start; RefreshText and SpendMoney use it, so they need an instance that has started.
   /// </summary>
   public static MoneyControl _Instance;
    public static float Money;

    public Text MoneyText;
    private void Start()
    {
        _Instance = this;
        if(!PlayerPrefs.HasKey("Money"))
        {
            Money = 10000;
        
            Debug.Log("Money Yok");
            PlayerPrefs.SetFloat("Money", Money);
        }
        Money = PlayerPrefs.GetFloat("Money");
        RefreshText();

        Debug.Log("Money ="+Money);
       
    }
    
   
    public static bool HasMoney(float money)
    {
        Debug.Log(Money);
        return Money >= money;
    }

    /// <summary>
    /// Takes the value from Money (a negative value pays money in), then refreshes the text and
    /// saves.
    /// </summary>
    public static void SpendMoney(float value){
        Money -= value;
        RefreshText();
    }
    public static void BolumParasiEkle(float value){
        // Doesn't redraw or save; callers such as Levels.UI_NextLevel save the value themselves.
        Money += value;
    }

    public static void RefreshText()
    {
        _Instance.MoneyText.text = Money.ToString() + " $";
        PlayerPrefs.SetFloat("Money",Money);
    }
    public void Event_RewardVideoWatched(IAdManager manager)
    {
        Debug.LogFormat("para ver: {0}", manager);
    }
   
    public void BolumParasiniver()
    {

    }
}
