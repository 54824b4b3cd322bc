/*
 * Pauses and resumes gameplay by setting the global time scale and listener volume together, and
 * handles restart and return-to-menu requests.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Pause(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Pause(bool state)
	{
		if (state)
		{
			Time.timeScale = 0f;
			AudioListener.volume = 0f; 
		}
		else {
			Time.timeScale = 1f;
		AudioListener.volume = 1f;
		}

	}
	public void Restart()
	{
        AudioListener.volume = 0f;
        Application.LoadLevel (Application.loadedLevel);
		
	}
	public void MainMenuButton(string btnName)
	{
		// Time scale is global and outlives scene loads, so it is reset before leaving a paused
		// game.
		Time.timeScale = 1;
		AudioListener.volume =1f;
		switch(btnName)
		{
		case "MainMenu":
			SceneManager.LoadScene("Menu");
			break;
		}
	}

}
