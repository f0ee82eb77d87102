/*
 * On Player contact, adds one boom to the shared count, shows the boom button, plays a sound and
 * removes itself.
 */
using UnityEngine;

public class Boom : MonoBehaviour {
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag=="Player"){
			GameMaster.Number_Booms++;
			GameMaster._instance.ShowButtonBoom();
			SoundManager._instance.Special();
			Destroy(gameObject);
		}
	}
}
