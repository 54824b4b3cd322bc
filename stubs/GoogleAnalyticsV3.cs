// Stand-in for the Google Analytics plug-in's GoogleAnalyticsV3, with no network: a logged screen is
// written to the console.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public static GoogleAnalyticsV3 instance;

	void Awake() => instance = this;

	public void LogScreen(string title) => Debug.Log("Analytics screen: " + title);
}
