// Stand-in for the ad service: shows no ad, only says where one would be shown.
using UnityEngine;

public class AdsControl : MonoBehaviour {
	public static AdsControl Instance;

	void Awake(){
		Instance=this;
	}

	public void showAds(){
		System.Console.WriteLine("ad shown");
	}
}
