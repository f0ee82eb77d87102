using UnityEngine;

public class CollectGround : MonoBehaviour {
	public float distance;
	public GameObject platformPrep;

	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag=="Platform"){
			col.GetComponent<Platform>().OnDestroy();
			InstanceNewPlatform();
		}
	}

	/// <summary>
	/// Spawns one distance below the lowest remaining platform, so spacing between platforms stays
	/// even.
	/// </summary>
	void InstanceNewPlatform(){
		GameObject [] platfromArray=GameObject.FindGameObjectsWithTag("Platform");
		// Needs at least one Platform in the scene; an empty array throws here.
		GameObject platformFirst=platfromArray[0];

		for(int i=1;i<platfromArray.Length;i++){
			if(platfromArray[i].transform.position.y<platformFirst.transform.position.y){
				platformFirst=platfromArray[i];
			}
		}
		GameObject platform1=Instantiate(platformPrep,platformFirst.transform.position-new Vector3(0,distance,0),Quaternion.identity);
	}
}
