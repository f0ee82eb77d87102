/*
 * Holds the central game state, reached through the static _instance. Other scripts feed coin,
 * score and boom counts into it, and it mirrors them onto UI texts and stores the best score in
 * PlayerPrefs under Highest. It also shows the game-over panel after the player dies and runs the
 * bomb that kills enemies in view. Counts and the isPlay and GameOver flags are static, so they
 * outlive the object and are set back to start values in Start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameMaster : MonoBehaviour {
	private Player _player;
	public GameObject PanelPlay;
	public GameObject PanelOver;
	public GameObject BoomButton;
	public Text CoinText;
	public Text ScoreText;
	public Text BoomText;
	public static GameMaster _instance;
	public static int Number_Booms;
	public static int Coin;
	public static int Score;
	public int highestscore;
	public static bool isPlay;
	public static bool GameOver;
	public List<Renderer> visibleRenderers = new List<Renderer>();
    /// <summary>
    /// Collects every renderer whose bounds touch the main camera's view, then calls Die on those
    /// tagged Enemy that carry an Enemy component.
    /// </summary>
    public void FindObjects()
    {
        Renderer[] allRenderers = FindObjectsOfType<Renderer>();
        visibleRenderers.Clear();
        for (int i = 0; i < allRenderers.Length; i++)
        {
            if (IsVisible(allRenderers[i]))
            {
                visibleRenderers.Add(allRenderers[i]);
            }
        }

        for (int i = 0; i < visibleRenderers.Count; i++)
        {
            if (visibleRenderers[i].gameObject.tag == "Enemy" && visibleRenderers[i].GetComponent<Enemy>() != null)
            {
                visibleRenderers[i].GetComponent<Enemy>().Die();
            }
        }
    }

    bool IsVisible(Renderer renderer)
    {
        // Frustum planes are rebuilt on each call from the camera's current position.
        Plane[] planes = GeometryUtility.CalculateFrustumPlanes(Camera.main);
        if (GeometryUtility.TestPlanesAABB(planes, renderer.bounds))
            return true;
        else
            return false;
    }

	void Start () {
		GameOver=false;
		highestscore=PlayerPrefs.GetInt("Highest");
		isPlay=false;
		Number_Booms=0;
		_player=GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
		Score=0;
		Coin=0;
	}
	void Update(){
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			// On Android, Escape sends the app to the background through the current activity
			// instead of quitting.
			if ( Application.platform == RuntimePlatform.Android)
			{      
				AndroidJavaObject activity = 
					new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
				activity.Call<bool> ("moveTaskToBack", true);
			}else{
				Application.Quit();}
		}
	}
	void Awake(){
		// A destroyed earlier instance compares equal to null under Unity's object equality, so
		// the copy in a reloaded scene takes its place.
		if(_instance==null){
			_instance=this;
		}
	}

	public void Explosion(){
		// Does nothing with no booms left; the button is hidden once the count reaches zero.
		if(Number_Booms>0){
			
            SoundManager._instance.Die();
			Number_Booms--;
			BoomText.text=Number_Booms.ToString();
			FindObjects();
			if(Number_Booms==0){
				BoomButton.SetActive(false);
			}
		}
	}

	public void ShowButtonBoom(){
		BoomButton.SetActive(true);
		BoomText.text=Number_Booms.ToString();
	}

	public void Extracoin(){
		Coin++;
		CoinText.text=Coin.ToString();
	}

	public void CountScore(int number){
		Score+=number;
		ScoreText.text=Score.ToString();
		// The best score is written to PlayerPrefs on every call that ties or beats it.
		if(Score>=highestscore){
			highestscore=Score;
			PlayerPrefs.SetInt("Highest",highestscore);
		}
	}

	public void ShowPanelDie(){
		StartCoroutine(ShowAfter1s());
	}

	/// <summary>
	/// After the one-second delay the panels swap, and GameOver then stops the camera from moving.
	/// </summary>
	IEnumerator ShowAfter1s(){
		yield return new WaitForSeconds(1);
		PanelPlay.SetActive(false);
		PanelOver.SetActive(true);
		GameOver=true;
		Camera.main.transform.position=new Vector3(0,10,-10);
		AdsControl.Instance.showAds();
	}

	/// <summary>
	/// Forwards UI direction strings to the player unchanged.
	/// </summary>
	public void Turn(string direction){
		_player.Turn(direction);
	}
}
