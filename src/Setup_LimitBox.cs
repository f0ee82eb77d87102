/*
 * Places box1 at the right edge of the camera view and box2 at the left, each 0.1 inside; e.g.
 * size 5 and aspect 0.5 give w 5, putting them at x 2.4 and -2.4.
 */
using UnityEngine;

public class Setup_LimitBox : MonoBehaviour {
	private Camera cam;
	private float h;
	private float w;
	public GameObject box1;
	public GameObject box2;
	// Use this for initialization
	void Start () {
		cam=Camera.main;
		h=2f*cam.orthographicSize;
		w=h*cam.aspect;
		box1.transform.position=new Vector2(w/2f-0.1f,box1.transform.position.y);
		box2.transform.position=new Vector2(-w/2f+0.1f,box2.transform.position.y);
	}

}
