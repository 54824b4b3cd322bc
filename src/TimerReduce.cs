/*
 * Runs a countdown shown as an image fill. When it reaches zero it freezes and mutes the game,
 * opens the refill menu and, once per expiry, shows a loaded interstitial behind a short notice
 * panel. Refill resets the timer to its maximum and requests fresh ads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TimerReduce : MonoBehaviour
{
    public Image countdownText;
    public float timeLeft = 5f;

    private float maxTimeLeft = 120f;
    private float fillAmount;
    public GameObject AdPanel;
    public bool FirstTime;

    public GameObject menu;
    private void Awake()
    {
        AdmobAds_Custom.instance.RequestInterstitial(false);

    }


    // Use this for initialization
    void Start()
    {
        AdPanel.SetActive(false);
        FirstTime = true;
    }

    void FixedUpdate()
    {

        // The fill is the share of the 120 s maximum that is left, e.g. the starting 5 s gives
        // about 0.04.
        countdownText.fillAmount = timeLeft / maxTimeLeft;
        timeLeft -= Time.deltaTime;
        if (timeLeft <= 0)
        {
            // FirstTime stays false until Refill, so later ticks at zero do not start another ad.
            if (FirstTime)
            {
                if (AdmobAds_Custom.instance.CheckIfAdLoaded())
                {
                    StartCoroutine(Adtimer());
                }
                FirstTime = false;

            }

            menu.SetActive(true);
            AudioListener.volume = 0f;
            Time.timeScale = 0f;
        }
    }
    public void Refill()
    {
        if (GoogleAnalyticsV3.instance)
        {
            GoogleAnalyticsV3.instance.LogScreen("Refill Button Pressed");
        }
        timeLeft = maxTimeLeft;
        menu.SetActive(false);
        FirstTime = true;
        AudioListener.volume = 1f;
        Time.timeScale = 1f;
        AdmobAds_Custom.instance.RequestBanner();
        AdmobAds_Custom.instance.RequestInterstitial(false);
        Debug.Log("Ad Loaddddddddddddddddddddddddddddd");
    }

    IEnumerator Adtimer()
    {
        AdPanel.SetActive(true);
        // These waits use real time, since timeScale is 0 by the time this runs.
        yield return new WaitForSecondsRealtime(2f);
        AdmobAds_Custom.instance.ShowInterstitial();
        yield return new WaitForSecondsRealtime(1f);
        AdPanel.SetActive(false);
    }



}
