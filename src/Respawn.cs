using UnityEngine;
using System.Collections;

public class Respawn : MonoBehaviour {

	public GameObject[] spawnPoints;
    public GameObject TextField;
	/// <summary>
	/// canRespawn is false while a respawn is pending, so repeated water contacts start only one
	/// coroutine.
	/// </summary>
	private bool canRespawn;
    public int randomNum;
    // Use this for initialization
    void Start()
    {
        canRespawn = true;
        TextField.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter(Collider col)
   {
        if (col.gameObject.tag == "Water")
        {
            TextField.SetActive(true);
            if (canRespawn == true)
            {
                StartCoroutine(Respawning());
                canRespawn = false;
            }
        }

    }
	IEnumerator Respawning(){
        Debug.Log("fsasfdsgdfgfd");
        
		yield return new WaitForSeconds(4);
        TextField.SetActive(false);
        // The int upper bound is exclusive, so this picks 0 to 4; spawnPoints needs at least five
        // entries.
        randomNum = 	Random.Range(0, 5);
		transform.position = spawnPoints[randomNum].transform.position; 
		canRespawn = true;
	}
}
