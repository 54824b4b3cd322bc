/*
 * Drives the main menu: it keeps the screen awake and preloads an interstitial through the ad
 * singleton. On the Environment button it shows the ad, plays the button sound and loads the
 * gameplay scene after a short delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class MainMenuManager : MonoBehaviour {
    public string moreGamesLink;
    public GameObject menu;
    AudioSource MainSound;

    public AudioSource PlayButtonSound;
    private void Awake()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        AdmobAds_Custom.instance.RequestInterstitial();
        // Requires an active object named MainSound that carries an AudioSource.
        MainSound = GameObject.Find("MainSound").GetComponent<AudioSource>();
    }
    // Use this for initialization
    void Start () {
        MainSound.enabled = true;
        MainSound.volume = 1;
        PlayButtonSound.enabled = false;
    }
    IEnumerator MainPlay()
    {

        PlayButtonSound.enabled = true;
        MainSound.volume = 0.4f;

        AdmobAds_Custom.instance.ShowInterstitial();
        Debug.Log("AdLoad****************");
        menu.SetActive(true);
        // GamePlay loads 2 s of scaled time after the ad call, whether or not an ad was shown.
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene("GamePlay");
    }
	
	public void MainMenuButton(string btnName)
	{
		switch (btnName) {
		case "Environment":
                StartCoroutine(MainPlay());
           break;
        case "MoreGames":
                Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");

                break;
		}

	}
}
