/*
 * During play, moves the camera down at a steady speed. When the player falls past the bottom of
 * the view, it snaps the camera so the player sits on that edge.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {
	public float speed;
	private GameObject player;
	private float h;
	// Use this for initialization
	void Start () {
		player=GameObject.FindGameObjectWithTag("Player");
		h=Camera.main.orthographicSize;
	}
	
	// Update is called once per frame
	void Update () {
		if(!GameMaster.isPlay||GameMaster.GameOver){
			return;
		}
		// h is the orthographic half-height, so camera y minus h is the bottom edge; e.g. camera y
		// 0, h 5 and player y -6 snap the camera to y -1.
		if(player.transform.position.y<transform.position.y-h){
			FollowPlayer();
		}
		else{
			CameraMove();
		}

	}

	void CameraMove(){
		transform.Translate(Vector3.down*speed*Time.deltaTime);
	}

	void FollowPlayer(){
		transform.position=new Vector3(transform.position.x,player.transform.position.y+h,transform.position.z);
	}
}
