/*
 * Moves a Player entering the trigger to the x of telepos while keeping its y.
 */
using UnityEngine;

public class Teleport : MonoBehaviour {
	public Transform telepos;
	void OnTriggerEnter2D(Collider2D collision){
		if(collision.gameObject.tag=="Player"){
			collision.transform.position=new Vector2(telepos.transform.position.x,collision.transform.position.y);
		}
	}
}
