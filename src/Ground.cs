/*
 * On Start, each ground piece rolls once and may spawn one enemy or one pickup as its child. The
 * spawned object then moves with the piece and is destroyed along with it.
 */
using UnityEngine;

public class Ground : MonoBehaviour {
	public GameObject Enemy;
	public GameObject Coin;
	public GameObject Boom;
	public GameObject Mushroom;
	public Transform _enemy_pos;
	public Transform objPos;
	// Use this for initialization
	void Start () {
		// Integer Random.Range excludes the maximum, so n is 0 to 19; the first matching branch
		// wins, and any other value spawns nothing, e.g. n 9 spawns an enemy and n 2 nothing.
		int n=Random.Range(0,20);
		if(n==0||n==9||n==19){
			InstanceEnemy();
		}
		else if(n==1||n==5||n==10){
			InstanceOBJ(Mushroom);
		}
		else if(n==3){
			InstanceOBJ(Boom);
		}
		else if(n==5||n==6||n==8||n==15||n==18){
			InstanceOBJ(Coin);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void InstanceEnemy(){
		GameObject enemy_instance=Instantiate(Enemy,_enemy_pos.position,Quaternion.identity);
		enemy_instance.transform.parent=gameObject.transform;
	}

	void InstanceOBJ(GameObject obj){
		GameObject special_instance=Instantiate(obj,objPos.position,Quaternion.identity);
		special_instance.transform.parent=gameObject.transform;
	}
}
