/*
 * On Player contact, starts the player's timed speed boost, plays the special sound and removes
 * itself.
 */
using UnityEngine;

public class Mushroom : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D coll){
		if(coll.gameObject.tag=="Player"){
			coll.GetComponent<Player>().IncreaseSpeed();
			SoundManager._instance.Special();
			Destroy(gameObject);
		}
	}
}
