using UnityEngine;

public class EffectDestroy : MonoBehaviour {
	public float timelife;
	// Use this for initialization
	void Start () {
		// Removes the effect timelife seconds after it spawns; zero removes it at frame end.
		Destroy(gameObject,timelife);
	}
	

}
