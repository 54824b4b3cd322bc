/*
 * Shows a quit menu when the escape key (the Android back button) is pressed and mutes audio while
 * it is open. The buttons quit, close the menu with sound restored, or open the store page for
 * bundleId.
 */
using UnityEngine;


using UnityEngine.UI;

public class MenuAppear : MonoBehaviour {

    public string bundleId;

    public GameObject menu;

    // Use this for initialization

    void Start () {

        menu.SetActive(false);



    }



    // Update is called once per frame

    public void Update () {

        if (Input.GetKeyDown("escape"))

        {

            menu.SetActive(true);

            AudioListener.volume = 0f;





        }



    }



    public void ClickExit()

    {

        Application.Quit();



    }



    public void Nobutton()

    {

        menu.SetActive(false);

        AudioListener.volume = 1f;

    }
    public void RateUrl()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id="+ bundleId);
        AudioListener.volume = 1f;
    }



}
