/*
 * Any Player entering this trigger dies at once through Player.Die.
 */
using UnityEngine;

public class KillPlayer : MonoBehaviour {
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag=="Player"){
			col.GetComponent<Player>().Die();
		}
	}
}
