/*
 * Recycles platforms as a trigger: each Platform it touches is destroyed, and a fresh one is
 * spawned distance units below the lowest Platform-tagged object in the scene.
 */
using UnityEngine;

public class CollectGround : MonoBehaviour {
	public float distance;
	public GameObject platformPrep;

	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag=="Platform"){
			col.GetComponent<Platform>().DestroyPlatform();
			InstanceNewPlatform();
		}
	}

	void InstanceNewPlatform(){
		// The platform just destroyed is still returned here because Destroy completes later in
		// the frame, so the array holds at least that one.
		GameObject [] platformArray=GameObject.FindGameObjectsWithTag("Platform");
		GameObject lowestPlatform=platformArray[0];

		for(int i=1;i<platformArray.Length;i++){
			if(platformArray[i].transform.position.y<lowestPlatform.transform.position.y){
				lowestPlatform=platformArray[i];
			}
		}
		Instantiate(platformPrep,lowestPlatform.transform.position-new Vector3(0,distance,0),Quaternion.identity);
	}
}
