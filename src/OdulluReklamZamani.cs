/*
 * Limits the rewarded-video button to once per waitToAllowRewardVideoSeconds, five minutes by
 * default. The last showing is kept as DateTime ticks in PlayerPrefs. Start compares it with now
 * and either shows the button, or hides it and runs two coroutines: one re-shows it after the
 * wait, the other counts the time down on screen. Event_RewardVideoShowed, also reached through
 * the static RewardVideoShowed, records a new showing and restarts both coroutines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
#pragma warning disable 414

using AdManagement;
public class OdulluReklamZamani : MonoBehaviour
{
    float saniye;
    float dakika;

    public Text TextSaniyesi;
    public GameObject ReklamButonunuGor;

    public float waitToAllowRewardVideoSeconds = (float)TimeSpan.FromMinutes(5).TotalSeconds;


    const string KEY_LAST_REWARD_VIDEO_DATETIME = "key_lrwdt";

    /// <summary>
    /// Static, so every instance shares it; LoadLastDateTime must run before AllowToShowRewardVideo
    /// reads it.
    /// </summary>
    static DateTime LastRewardVideoShow;

    public static void LoadLastDateTime()
    {
        var recordedLastRewardValueString = PlayerPrefs.GetString(KEY_LAST_REWARD_VIDEO_DATETIME, null);

        if (string.IsNullOrEmpty(recordedLastRewardValueString))
        {
            // With no record, the last showing is set one day back, so any wait under a day has
            // already passed.
            LastRewardVideoShow = DateTime.Now.AddDays(-1);
        }
        else
        {
            // Parsed back from the tick count that SaveLastDateTime writes.
            LastRewardVideoShow = new DateTime(Int64.Parse(recordedLastRewardValueString));
        }
    }

    public static void SaveLastDateTime()
    {
        PlayerPrefs.SetString(KEY_LAST_REWARD_VIDEO_DATETIME, LastRewardVideoShow.Ticks.ToString());
    }

    public static bool AllowToShowRewardVideo(TimeSpan waitToAllow)
    {
        var current = DateTime.Now;
        
        var diff = current - LastRewardVideoShow;

        // Example: a 5 minute wait with the last showing 2 minutes ago leaves 3 minutes, so this
        // is false. After 6 minutes the remainder is negative and it is true.
        var remainingTicks = (waitToAllow - diff).Ticks;

        return remainingTicks <= 0;
    }

    public static void UpdateLastDateTime()
    {
        LastRewardVideoShow = DateTime.Now;
        SaveLastDateTime();
        PlayerPrefs.Save();
    }

    void Start()
    {
        LoadLastDateTime();
        ReklamButonunuGor.SetActive(false);
        TextSaniyesi.gameObject.SetActive(false);

        if (!AllowToShowRewardVideo(TimeSpan.FromSeconds(waitToAllowRewardVideoSeconds)))
            {
                ReklamButonunuKapat();
                // Both coroutines time the whole configured wait from now, not the remainder left
                // from the stored time.
                StartCoroutine(RoutineWaitToAllow());
                StartCoroutine(RoutineUpdateRemainingTime());
            }
        else
        {
           
            ReklamButonunuGor.SetActive(true);
        }
    }
    IEnumerator RoutineWaitToAllow()
    {
        
        yield return new WaitForSeconds(waitToAllowRewardVideoSeconds);
        ReklamButonunuGor.SetActive(true);
        TextSaniyesi.gameObject.SetActive(false);


    }

    IEnumerator RoutineUpdateRemainingTime()
    {
        var timer = waitToAllowRewardVideoSeconds;

        // Example: 300 seconds shows 05:00, then 04:59 a second later. The loop stops after
        // showing 00:01, while RoutineWaitToAllow hides the text at about that moment.
        while (timer > 0)
        {
            var tspan = TimeSpan.FromSeconds(timer);
            TextSaniyesi.text = string.Format("{0:D2}:{1:D2}", tspan.Minutes, tspan.Seconds);
            timer--;

            yield return new WaitForSeconds(1);
        }
    }

    [ContextMenu("Ödüllü Reklam Gösterildi")]
    public void Event_RewardVideoShowed()
    {
        
        // Stops the running wait and countdown first, so two of each never run together.
        StopAllCoroutines();
        UpdateLastDateTime();
        ReklamButonunuKapat();
        StartCoroutine("RoutineWaitToAllow");
        StartCoroutine("RoutineUpdateRemainingTime");
    }


    public static void RewardVideoShowed()
    {
        var instance = FindObjectOfType<OdulluReklamZamani>();
        if (null == instance)
        {
            // Does nothing when no instance is in the scene.
            return;
        }
        instance.Event_RewardVideoShowed();
    }

    public void ReklamButonunuKapat()
    {
        Debug.Log("MERHABA");
        Debug.Log("3");
        ReklamButonunuGor.SetActive(false);
        TextSaniyesi.gameObject.SetActive(true);
        // These minute and second values feed OdulDakikasi, not the coroutines.
        dakika = 4;
        saniye = 0;
    }
    public void OdulDakikasi()
    {
        // saniye runs down from 0 towards -60, and the shown seconds are 59 plus its integer part.
        // Example: saniye -10.3 shows 49, so with dakika 4 the text is "04:49".
        saniye -= Time.deltaTime * 20f;
        // Reaching -60 ends a minute: the seconds reset to 0 and the minute count drops by one.
        if (59 + saniye <= 0 - 1)
        {
            saniye = 0f; dakika--;
        }
        string ek = string.Empty;
        if (dakika < 10)
        {
            ek += "0" + dakika;
        }
        else { ek += dakika; }
        ek += ":";
        if (saniye < 10)
        {
            ek += "0" + saniye;
        }
        else { ek += saniye; }
        if (dakika < 10 && (59 + (int)saniye) < 10)
        {
            TextSaniyesi.text = "0" + dakika + ":0" + (59 + (int)saniye);
            Debug.Log("1");
        }
        else if (dakika < 10)
        {
            TextSaniyesi.text = "0" + dakika + ":" + (59 + (int)saniye);
        }
        else if ((59 + (int)saniye) < 10)
        {
            TextSaniyesi.text = dakika + ":0" + (59 + (int)saniye);
        }
        else { TextSaniyesi.text = dakika + ":" + (59 + (int)saniye); }

        if (59 + saniye <= 0 - 1)
        {
            saniye = 0f; dakika--;
        }
        else if (saniye <= 0f && dakika <= 0 - 1)
        {
            ReklamButonunuGor.SetActive(true);
        }
        // The current values go to PlayerPrefsCustom on every call.
        PlayerPrefsCustom.Save("Saniye", saniye);
        PlayerPrefsCustom.Save("Dakika", dakika);

    }


}
