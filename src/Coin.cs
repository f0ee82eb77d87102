/*
 * On Player contact, adds one coin through GameMaster, spawns the effect prefab at its position,
 * plays the coin sound and destroys itself.
 */
using UnityEngine;

public class Coin : MonoBehaviour {
	public GameObject effect;
	
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag=="Player"){
			GameMaster._instance.Extracoin();
			Instantiate(effect,transform.position,Quaternion.identity);
			SoundManager._instance.Coin();
			Destroy(gameObject);
		}
	}
		
}
