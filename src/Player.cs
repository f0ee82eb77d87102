/*
 * Each frame, moves the player horizontally from the input axis within the camera's width. It
 * tracks a direction h from the arrow keys or GameMaster.Turn. Only while playing and alive does
 * it apply h to the rigidbody velocity and add score while falling. Die, IncreaseSpeed and the
 * ground effect are driven by contacts and pickups, and Die hands over to GameMaster for the
 * game-over panel.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour {
	public float speed;
	public float timeinscreaseSpeed;
	private Animator _anim;
	private Collider2D _col;
	private Rigidbody2D _rigid;
	public float h;	
	public bool isDie;
	private float basicspeed;
	public GameObject effect;
	public GameObject Ring;
	public float moveSpeed = 5f;
	private float points;

	// Use this for initialization
	void Start () {
		isDie=false;
		_anim=GetComponent<Animator>();
		_col=GetComponent<Collider2D>();
		_rigid=GetComponent<Rigidbody2D>();
		basicspeed=speed;
	}
	
	// Update is called once per frame
	void Update () {
		// This axis move and the sprite facing run before the play check below, so they also apply
		// before play starts and after death.
		float horizontalInput = Input.GetAxis("Horizontal");
		Vector3 newPosition = transform.position + new Vector3(horizontalInput * moveSpeed * Time.deltaTime, 0, 0);
		float playerHalfWidth = GetComponent<SpriteRenderer>().bounds.extents.x;
		// Half the view width is aspect times orthographic size; e.g. size 5 and aspect 0.5 give
		// 2.5, so a sprite with half-width 0.5 stays within x -2 to 2.
		float cameraHalfWidth = Camera.main.aspect * Camera.main.orthographicSize;
		float minX = -cameraHalfWidth + playerHalfWidth;
		float maxX = cameraHalfWidth - playerHalfWidth;
		newPosition.x = Mathf.Clamp(newPosition.x, minX, maxX);
		transform.position = newPosition;
		Vector3 scale = transform.localScale;
	// Zero input leaves the current facing as it is.
	if(horizontalInput < 0){
		scale.x = 1f;
	}
		else if(horizontalInput > 0){
			scale.x = -1f;
	}
		transform.localScale = scale;
		if(Input.GetKey(KeyCode.LeftArrow)){
			h=-1;
		}
		else if(Input.GetKey(KeyCode.RightArrow)){
			h=1;
		}
		else if(Input.GetKeyUp(KeyCode.LeftArrow)||Input.GetKeyUp(KeyCode.RightArrow)){
			h=0;
		}
		if(isDie==true||GameMaster.isPlay==false){
			// Before play, a living player is made kinematic so gravity does not move it; a dead
			// player keeps its current body type.
			if(isDie==false&&GameMaster.isPlay==false){
				_rigid.bodyType=RigidbodyType2D.Kinematic;
			}
			return;

		}else if(GameMaster.isPlay==true){
			_rigid.bodyType=RigidbodyType2D.Dynamic;
		}
		Move();
		CountScore();
		}

	void Move(){
		// Keeps the vertical velocity so gravity still drives the fall; e.g. speed 4 and h -1 give
		// x velocity -4.
		_rigid.velocity=new Vector2(speed*h,_rigid.velocity.y);
	}

	public void Turn(string direction){
		if(direction=="trai"){
			h=-1;
		}
		else if(direction=="phai"){
			h=1;
		}
		else{
			h=0;
		}
	}

	public void Die(){
		// Only the first call has any effect, so repeated hits do not restart the game-over
		// sequence.
		if(isDie==true)
			return;
        SoundManager._instance.Die();
		isDie=true;
		_anim.enabled=false;
		_col.isTrigger=true;
		transform.rotation=Quaternion.Euler(0,0,180);
		GameMaster._instance.ShowPanelDie();

	}

	public void IncreaseSpeed(){
		// Always set from basicspeed, so repeated mushrooms do not stack; StopAllCoroutines
		// cancels a pending reset, so the timer starts again.
		speed=2*basicspeed;
		Ring.SetActive(true);
		StopAllCoroutines();
		StartCoroutine(OldSpeed());
	}

	IEnumerator OldSpeed(){
		yield return new WaitForSeconds(timeinscreaseSpeed);
		speed=basicspeed;
		Ring.SetActive(false);
	}

	void CountScore(){
		// Points only while falling, 30 a second; the fraction left over carries to the next frame.
		if(_rigid.velocity.y<0){
			// E.g. at 60 frames a second each falling frame adds 0.5, so one point is reported on
			// every second frame.
			points+=30*Time.deltaTime;
			GameMaster._instance.CountScore((int)points);
			points-=(int)points;
		}
	}

	void OnCollisionEnter2D(Collision2D col){
		if (col.gameObject.tag=="Ground")
		{
			Instantiate(effect,transform.position,Quaternion.identity);
            SoundManager._instance.Touch();
		}
	}

}
