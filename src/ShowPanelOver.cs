/*
 * Fills the game-over texts from GameMaster's static coin and score and the stored Highest value;
 * it reads them once in Start, so later changes are not shown.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ShowPanelOver : MonoBehaviour {
	public Text coin;
	public Text score;
	public Text highestscore;
	// Use this for initialization
	void Start () {
		coin.text=GameMaster.Coin.ToString();
		score.text=GameMaster.Score.ToString();
		highestscore.text=PlayerPrefs.GetInt("Highest").ToString();
	}
	
}
