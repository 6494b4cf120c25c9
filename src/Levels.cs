/*
 * Runs the city-scene parking missions in three colour modes: Red, Yellow and White. It keeps a
 * 1-based level counter per colour in PlayerPrefs and uses MapResources to place each colour's
 * mission area at that counter's position. On a start request it instantiates the matching level
 * prefab. Each frame, Update polls flags held on LevelControl and TimeControl: a retry or an
 * expired timer becomes Crash, and a park at both front and back becomes LevelComplate.
 * UI_NextLevel then pays the reward, advances and saves the counter and moves the mission area,
 * while Crash and NextLevels tear the level down and may show a fullscreen ad.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms.GameCenter;
using AdManagement;
using System;

public class Levels : MonoBehaviour
{
    /// <summary>
    /// Only RedLevelLoad sets this to true in this class; crash, completion and NextLevels clear
    /// it.
    /// </summary>
    public static bool TimeStart;
    /// <summary>
    /// Holds "Red", "Yellow" or "White" once a level loads. Update and UI_NextLevel compare against
    /// these exact strings, and it is not cleared when a level ends.
    /// </summary>
    public static string LevelMod = string.Empty;

    /// <summary>
    /// The three counters are 1-based: every array access subtracts 1, and Load defaults them to 1,
    /// so a fresh save starts at index 0.
    /// </summary>
    public static int LastRedLevel;
    public static int LastYellowLevel;
    public static int LastWhiteLevel;
    public static LevelColor LevelModColor;

    public GameObject LevelStartButton;
    public GameObject LevelComplatePanel;
    public AdManager _Admanager;
    public LevelMods[] Level;
    /// <summary>
    /// Indexed with the same counter-minus-one as the level prefabs, so it needs an entry for every
    /// index NextLevelIndex can return.
    /// </summary>
    public LevelUcretleri[] Ucretler;
    public MapResources _MapResources;
    public GameObject LastLoadedLevel;
    public Text OdulText;
/// <summary>
/// True only while a Yellow or Red level runs; White levels, Crash, completion and the next-level
/// step all set it back to false.
/// </summary>
public static bool CanCrash = false;
    private void Start()
    {
        // Load must run before the areas are moved, since their positions come from the counters
        // it reads.
        Load();
        Debug.Log("Red Last Level:" + LastRedLevel);
        Debug.Log("Last Yellow Level:" + LastYellowLevel);
        Debug.Log("Last White Level:" + LastWhiteLevel);
        
        CanCrash = false;
        // The areas must exist before any Move or SetActive call, because MapResources works on
        // the instances this creates.
        _MapResources.InstantiateMissionAreas();
        _MapResources.MoveRedMissionAreaTo(LastRedLevel-1);
        _MapResources.MoveYellowMissionAreaTo(LastYellowLevel-1);
        _MapResources.MoveWhiteMissionAreaTo(LastWhiteLevel-1);
        
        LevelPointOn();
    }

    private void Update()
    {
        // The checks run in a fixed order, so when several start flags are set the first match
        // wins. Only Red also shows the time icon, and White shows neither icon.
        if (LevelControl.YellowLevelStart)
        {
            LevelStartButton.gameObject.SetActive(true);
            CrashIcon.SetActive(true);
        }

        else if (LevelControl.RedLevelStart)
        {
            LevelStartButton.gameObject.SetActive(true);
            CrashIcon.SetActive(true);
            TimeIcon.SetActive(true);
        }

        else if (LevelControl.WhiteLevelStart)
        {

            LevelStartButton.gameObject.SetActive(true);
        }


        else
        {
            LevelStartButton.gameObject.SetActive(false);
            CrashIcon.SetActive(false);
            TimeIcon.SetActive(false);
        }

        // Crash clears Retry, so this fires once per retry request; Retry in White mode isn't
        // handled here.
        if (LevelControl.Retry && LevelMod == "Red")
        {
            Crash();
        }

        // Crash sets LastTime back to 1, above this zero threshold, so the check doesn't fire
        // again on the next frame by itself.
        if (TimeControl.LastTime <= 0)
        {
            Crash();
        }
        if (LevelControl.Retry && LevelMod == "Yellow")
        {
            Crash();
        }

        // LevelComplate clears both parked flags, so the completion panel opens once rather than
        // every frame.
        if (LevelControl.IsParkedAtFront && LevelControl.IsParkedAtBack)
        {
            LevelComplate();
        }
    }

    /// <summary>
    /// Start-button handler using the same Yellow, Red, White priority as Update. Yellow and Red
    /// arm CanCrash, and White leaves it off.
    /// </summary>
    public void UI_LevelYukle()
    {
        if (LevelControl.YellowLevelStart)
        {
            YellowLevelLoad();
            CanCrash = true;

        }
        else if (LevelControl.RedLevelStart)
        {
            RedLevelLoad();
            CanCrash = true;
        }
        else if (LevelControl.WhiteLevelStart)
        {
            WhiteLevelLoad();
            CanCrash = false;
        }

    }
    public void LevelPointOn()
    {
        _MapResources.SetActiveMissionAreas(true);
    }

    public void LevelPointOff()
    {
        _MapResources.SetActiveMissionAreas(false);
    }
    
    /// <summary>
    /// Every LevelLoad method records the mode, instantiates the prefab at counter minus one and
    /// shows that level's reward. It then clears the start flag so Update hides the button, and
    /// hides the areas. Example: LastYellowLevel 3 loads index 2 and shows
    /// Ucretler[2].YellowLevelUcreti.
    /// </summary>
    public void YellowLevelLoad()
    {
        LevelMod = "Yellow";
        LastLoadedLevel = _MapResources.InstantiateYellowLevel(LastYellowLevel-1);
        OdulText.text = Ucretler[LastYellowLevel-1].YellowLevelUcreti.ToString();
       
        LevelControl.YellowLevelStart = false;
        LevelPointOff();
        LevelStartButton.gameObject.SetActive(false);
    }
    public void RedLevelLoad()
    {
        LevelMod = "Red";
        LastLoadedLevel = _MapResources.InstantiateRedLevel(LastRedLevel-1);
        OdulText.text = Ucretler[LastRedLevel-1].RedLevelUcreti.ToString();
       
        LevelControl.RedLevelStart = false;
        LevelPointOff();
        LevelStartButton.gameObject.SetActive(false);
        // Only the Red mode starts the timer.
        TimeStart = true;
    }
    public void WhiteLevelLoad()
    {
        LevelMod = "White";
        LastLoadedLevel = _MapResources.InstantiateWhiteLevel(LastWhiteLevel-1);
        OdulText.text = Ucretler[LastWhiteLevel-1].WhiteLevelUcreti.ToString();
       
        LevelControl.WhiteLevelStart = false;
        LevelPointOff();
        LevelStartButton.gameObject.SetActive(false);
    }
    /// <summary>
    /// Opens the completion panel but leaves the level object in place; UI_NextLevel destroys it
    /// and pays the reward.
    /// </summary>
    public void LevelComplate()
    {
        LevelComplatePanel.SetActive(true);
        Debug.Log("Red:"+LastRedLevel);
        Debug.Log("Yellow:"+LastYellowLevel);
        Debug.Log("White:"+LastWhiteLevel);
        LevelControl.IsParkedAtFront = false;
        LevelControl.IsParkedAtBack = false;
        TimeStart = false;
        CanCrash = false;
    }


    public void LevelDestroy()
    {
        // A second call finds LastLoadedLevel null and returns early without touching the parked
        // flags.
        if (null == LastLoadedLevel)
        {
            return;
        }

        Destroy(LastLoadedLevel);
        LastLoadedLevel = null;
        LevelControl.IsParkedAtFront = false;
        LevelControl.IsParkedAtBack = false;
    }

    /// <summary>
    /// Reuses Crash to tear the level down and reset the timer. The counter is unchanged, so the
    /// same level can be started again.
    /// </summary>
    public void UI_RetryLevel()
    {
        Crash();
        LevelComplatePanel.SetActive(false);
        CanCrash = false;
    }

   
    /// <summary>
    /// Random.Range(1, 3) with int bounds excludes 3, so this is 1 or 2 and an ad shows on about
    /// half of the calls.
    /// </summary>
    private int adRoll;
    public void UI_NextLevel()
    {
        LevelDestroy();
        LevelComplatePanel.SetActive(false);
        if (LevelMod == "Red")
        {
            // The reward is taken from the finished level before the counter moves.
            // BolumParasiEkle neither saves nor redraws, hence the explicit SetFloat.
            MoneyControl.BolumParasiEkle(Ucretler[LastRedLevel-1].RedLevelUcreti);
            PlayerPrefs.SetFloat("Money", MoneyControl.Money);
            // Wraps at the end of MapResources.Level: with 5 levels and LastRedLevel 5,
            // NextLevelIndex(4) returns 0 and the counter becomes 1.
            LastRedLevel = _MapResources.NextLevelIndex(LastRedLevel-1)+1;
            Debug.Log(LastRedLevel);
            Save();
            // The counter has already moved on (after the last level it wraps round to the first),
            // so the area moves to the next level's position; for level 3, index 3 is the fourth.
            _MapResources.MoveRedMissionAreaTo(LastRedLevel-1);
        }
        else if (LevelMod == "Yellow")
        {
            MoneyControl.BolumParasiEkle(Ucretler[LastYellowLevel-1].YellowLevelUcreti);
            PlayerPrefs.SetFloat("Money", MoneyControl.Money);
            LastYellowLevel = _MapResources.NextLevelIndex(LastYellowLevel-1)+1;
            Debug.Log(LastYellowLevel);
            Save();
            _MapResources.MoveYellowMissionAreaTo(LastYellowLevel-1);
        }
        else if (LevelMod == "White")
        {
            MoneyControl.BolumParasiEkle(Ucretler[LastWhiteLevel-1].WhiteLevelUcreti);
            PlayerPrefs.SetFloat("Money", MoneyControl.Money);
            LastWhiteLevel = _MapResources.NextLevelIndex(LastWhiteLevel-1)+1;
            Debug.Log(LastWhiteLevel);
            Save();
            _MapResources.MoveWhiteMissionAreaTo(LastWhiteLevel-1);

        }
        // Only White mode sends a score, using the counter after it has advanced. Nothing is sent
        // when the scene has no SocialAccountManager.
        var social = FindObjectOfType<SocialAccountManager>();
        if (null != social)
        {
            switch (LevelMod)
            {
                case "White":
                    social.SendWhiteHighscore(LastWhiteLevel);
                    break;
                case "Yellow":
                    break;
                default:
                    break;
            }
        }
       

        LevelPointOn();
        adRoll = UnityEngine.Random.Range(1, 3);
        if (adRoll == 2){
        AdManager.ShowFullscreenAd();
      
        }
        CanCrash = false;
    }

    public void Crash()
    {
        // Cleared first so Update's retry checks don't call Crash again on the next frame.
        LevelControl.Retry = false;
        
        LevelPointOn();
        Debug.Log("Çarptı ve ya Tekrar Oynamak istiyor.");
        LevelDestroy();
        TimeStart = false;
        // A value of 1 lifts the timer above Update's zero check, which would otherwise call Crash
        // every frame.
        TimeControl.LastTime = 1;
        
        CanCrash = false;
        adRoll = UnityEngine.Random.Range(1, 3);
        if (adRoll == 2){
        AdManager.ShowFullscreenAd();
      
        }
    }

    
    /// <summary>
    /// Tears the level down like Crash but leaves LevelControl.Retry as it is and moves no counter.
    /// </summary>
    public void NextLevels()

    {
        LevelPointOn();
        
        
        Debug.Log("Çarptı ve ya Tekrar Oynamak istiyor.");
        LevelDestroy();
        TimeStart = false;
        TimeControl.LastTime = 1;
        
        CanCrash = false;
        adRoll = UnityEngine.Random.Range(1, 3);
        if (adRoll == 2){
        AdManager.ShowFullscreenAd();
      
        }
    }

     /// <summary>
     /// Writes all three counters together, whichever mode advanced.
     /// </summary>
     public void Save()
    {
        PlayerPrefs.SetInt("LastRedLevel", LastRedLevel);
        PlayerPrefs.SetInt("LastYellowLevel", LastYellowLevel);
        PlayerPrefs.SetInt("LastWhiteLevel", LastWhiteLevel);
    }

    public void Load()
    {
        // A missing key gives 1, which is index 0.
        LastRedLevel = PlayerPrefs.GetInt("LastRedLevel" , 1);
        LastYellowLevel = PlayerPrefs.GetInt("LastYellowLevel" , 1);
        LastWhiteLevel = PlayerPrefs.GetInt("LastWhiteLevel", 1);
    }
    public GameObject TimeIcon;
    public GameObject CrashIcon;
}
