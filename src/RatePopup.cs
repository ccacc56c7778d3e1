/*
 * Counts down from totalTime once a second and then slides a rate panel into view unless the user
 * has already rated. Choosing later hides the panel and restarts the countdown, while rating now
 * saves the flag and opens the store page.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RatePopup : MonoBehaviour
{
    public static RatePopup _instance;

    public int totalTime;
    public int timer;

    void Awake()          ///   SINGLETONG PATTERN    ///////////
    {
        _instance = this;
    }

    void Start()
    {
        StartTimer();
    }

    public void ShowRatePopup()
    {
        if (MyUtils.GetBool(MyConstants.RATECLICKED)==false)
        {
            // Starts 700 units above its parent's centre, then eases down to local y 0.
            gameObject.transform.localPosition = new Vector3(0f, 700f, 0f);
            iTween.MoveTo(gameObject, iTween.Hash("y", 0, "time", 0.7f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
        }
    }
    public void RateNow()
    {
        MyUtils.SetBool(MyConstants.RATECLICKED, true);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.surgerygame");
        iTween.MoveTo(gameObject, iTween.Hash("y", -1000, "time", 0.7f, "islocal", true, "easetype", iTween.EaseType.easeInBack));
    }
    public void RateLater()
    {
        iTween.MoveTo(gameObject, iTween.Hash("y", -1000, "time", 0.7f, "islocal", true, "easetype", iTween.EaseType.easeInBack));
        StartTimer();
    }
    public void StartTimer()
    {
        timer = totalTime;

        // The first tick comes after 0.1 s, then one every second; with totalTime 3 the ticks take
        // timer 3 to 2, 1 and 0, and the fourth tick, about 3.1 s in, shows the popup.
        InvokeRepeating("RunTimer", 0.1f, 1f);
    }
    public void RunTimer() // called every second;
    {
        if (timer > 0)
        {
            timer--;
        }
        else
        {
            print("Time Up!");
            ShowRatePopup();
            CancelInvoke("RunTimer");
        }
    }
}
