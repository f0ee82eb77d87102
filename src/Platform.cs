/*
 * On Start, spawns three ground pieces at random x offsets around its own position and parents
 * them. That way CollectGround removes the whole row with one DestroyPlatform call.
 */
using UnityEngine;

public class Platform : MonoBehaviour {
	public GameObject ground;
	private float[] distance;
	// Use this for initialization
	void Start () {
		InstanceGround();
	}
	
	void InstanceGround(){
		// Integer Random.Range excludes the maximum, so the first piece lands 8 to 10 units left
		// and the second 0 to 3 units left.
		Vector2 positionGround1=new Vector2(transform.position.x+Random.Range(-10,-7),transform.position.y);
		GameObject ground1=Instantiate(ground,positionGround1,Quaternion.identity);
		Vector2 positionGround2=new Vector2(transform.position.x+Random.Range(-3,1),transform.position.y);
		GameObject ground2=Instantiate(ground,positionGround2,Quaternion.identity);
		Vector2 positionGround3=new Vector2(transform.position.x+Random.Range(10,5),transform.position.y);
		GameObject ground3=Instantiate(ground,positionGround3,Quaternion.identity);
		ground1.transform.parent=gameObject.transform;
		ground2.transform.parent=gameObject.transform;
		ground3.transform.parent=gameObject.transform;
	}

	public void DestroyPlatform(){
		Destroy(gameObject);
	}
}
