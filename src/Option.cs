/*
 * Drives the menu animator and starts play. A Restart flag in PlayerPrefs makes a reloaded scene
 * turn off that animator and begin play after half a second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Option : MonoBehaviour {
	public  Animator _anim;
	// Use this for initialization
	public void Start () {
		if(PlayerPrefs.GetInt("Restart")==1){
			_anim.enabled=false;
			StartCoroutine(PlayAgain());
		}
	}
	
	public void PlayGame(){
		GameMaster.isPlay=true;
		// Each button sets its own Change value in the animator: 2 here, 1 for the tutorial.
		_anim.SetInteger("Change",2);
        SoundManager._instance.Mushroom();
	}
	public void ShowTutorial(){
		_anim.SetInteger("Change",1);
        SoundManager._instance.Touch();
	}
	public void ReStart(){
        SoundManager._instance.Touch();
		// The flag survives the reload, so the new scene's Start takes the quick-start path.
		PlayerPrefs.SetInt("Restart",1);
		SceneManager.LoadScene("Play");
	}
	IEnumerator PlayAgain(){
		yield return new WaitForSeconds(0.5f);
		GameMaster.isPlay=true;
	}
}
