/*
 * Patrols back and forth within distance units either side of its start x and kills the Player on
 * contact. It can be knocked out through Die, which GameMaster calls on enemies in view.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
	public float speed;
	public int distance;
	private float max;
	private float min;
	private bool flippedRight;
	private bool flippedLeft;
	public GameObject Effect;
	private Rigidbody2D _rigid;
	// Use this for initialization
	void Start () {
		// Bounds are fixed at Start; e.g. start x 2 and distance 3 give min -1 and max 5.
		max=transform.position.x+distance;
		min=transform.position.x-distance;
		flippedLeft=false;
		flippedRight=false;
		_rigid=GetComponent<Rigidbody2D>();
	}
	
	// Update is called once per frame
	void Update () {
		Moveobj();
		if(transform.position.x>=max){
			// The flags make each bound flip only once, since the enemy can still be past it on
			// the following frames while it turns back.
			if(flippedRight==false){
				Flip();
				flippedRight=true;
				flippedLeft=false;
			}
		}
		else if(transform.position.x<=min&&flippedLeft==false){
			Flip();
			flippedRight=false;
			flippedLeft=true;
		}
	}

	void Moveobj(){
		transform.Translate(Vector3.right*speed*Time.deltaTime);
	}

	void Flip(){
		speed=-speed;
		// Mirrors the sprite horizontally; y and z scale are forced to 1.
		transform.localScale=new Vector3(-transform.localScale.x,1,1);
	}

	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag=="Player"){
			col.gameObject.GetComponent<Player>().Die();
		}
	}

	/// <summary>
	/// Turns upside down and becomes a dynamic body so physics drops it. Its collider becomes a
	/// trigger so it passes through, and it is removed after half a second.
	/// </summary>
	public void Die(){
		Instantiate(Effect,transform.position,Quaternion.identity);
		transform.rotation=Quaternion.Euler(0,0,180);
		_rigid.bodyType=RigidbodyType2D.Dynamic;
		GetComponent<Collider2D>().isTrigger=true;
		GetComponent<Animator>().enabled=false;
		Destroy(gameObject, 0.5f);
	}
}
