/*
 * Exposes the shared ad singleton to UI buttons: it preloads an interstitial on start, and each
 * click shows it and then, after a delay, asks for a replacement. The other methods forward banner
 * calls or load the scene named in loadingSceneName.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AdmobAdCall : MonoBehaviour {

    public string loadingSceneName;
    // Use this for initialization
    void Start () {
        AdmobAds_Custom.instance.RequestInterstitial(false);

    }

    // Update is called once per frame
    void Update () {
		
	}

   public void Btn_Clk()
    {
        AdmobAds_Custom.instance.ShowInterstitial();
        StartCoroutine(WaitAndLoadAd());

    }
    IEnumerator WaitAndLoadAd()
    {
        // This wait uses scaled time, so it stalls while Time.timeScale is 0.
        yield return new WaitForSeconds(5f);
        AdmobAds_Custom.instance.RequestInterstitial(false);
    }
    public void HideBannerAd()
    {
        AdmobAds_Custom.instance.HideBanner();

    }

    public void DestroyBannerAd()
    {
        AdmobAds_Custom.instance.DestroyBanner();

    }
    public void ShowBannerAd()
    {
        AdmobAds_Custom.instance.ShowBannerAd();

    }
    public void GoBack()
    {
        SceneManager.LoadScene(loadingSceneName);
    }
    public void LoadBanner()
    {
        AdmobAds_Custom.instance.RequestBanner();

    }
}
