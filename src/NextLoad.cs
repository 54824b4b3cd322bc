/*
 * Acts as a splash step: two seconds after start it loads the Menu scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class NextLoad : MonoBehaviour {

	void Awake () {
        
		
	}
	
	void Start () {
        StartCoroutine(Wait());
    }



    IEnumerator Wait()
    {
       
        // This wait uses scaled time, so a time scale of 0 would hold the splash.
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene("Menu");
    }
    // Update is called once per frame
    void Update () {
       
    }
}
