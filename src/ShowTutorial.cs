/*
 * Keeps one persistent instance across scene loads; only the first clears the Restart flag, so
 * reloads through ReStart keep the flag.
 */
using UnityEngine;

public class ShowTutorial : MonoBehaviour {
	void Awake(){
		DontDestroyOnLoad(transform);
		if(FindObjectsOfType(GetType()).Length>1){
			Destroy(gameObject);
		}else{
			PlayerPrefs.SetInt("Restart",0);
		}
	}

}
