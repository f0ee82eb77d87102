/*
 * Drives the game only through Program.Run, where every command costs at least one frame of 1/30
 * s, so "wait 30" is one second of game time. Between commands the tests read the player, UI
 * texts, the game's static counters and saved settings. Items are made by copying the prefabs that
 * the scene's own objects link to, and Object.FindObjectsOfType, GameObject.Find and tags locate
 * them; all three skip inactive objects. Each test's constructor deletes the settings file, seeds
 * the random numbers with 1 and rebuilds the scene, so no state leaks between tests.
 */
using System;
using System.IO;
using System.Linq;
using GoogleMobileAds.Common;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// Each test plays the Play scene as host/ builds it, from a fresh world, by the host's own commands.
public class PlayTests {
	/// <summary>
	/// xUnit makes a new instance for every test, so this runs before each one: the best score
	/// starts from nothing and the rolls repeat.
	/// </summary>
	public PlayTests(){
		File.Delete("PlayerPrefs.txt");
		UnityEngine.Random.InitState(1);
		Program.Start();
	}

	static void Run(params string[] commands){
		foreach(string c in commands){
			Program.Run(c);
		}
	}

	static T Find<T>() where T : Object { return Object.FindObjectsOfType<T>().First(); }
	static string Text(string name){ return GameObject.Find(name).GetComponent<Text>().text; }
	static Player Player { get { return Find<Player>(); } }
	static Vector3 At { get { return Player.transform.position; } }
	static Ground Items { get { return Find<Platform>().ground.GetComponent<Ground>(); } }

	static GameObject Spawn(GameObject prefab, float x, float y){
		return Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
	}

	static StringWriter Log(){
		var log=new StringWriter();
		Console.SetOut(log);
		return log;
	}

	[Fact]
	public void MenuHoldsThePlayerUntilPlay(){
		var anim=Find<Option>()._anim;
		Run("wait 10", "click Tutorial");
		// Before Play the player is held at its starting height of 2, however many frames pass.
		Assert.Equal(2f, At.y);
		Assert.Equal(1, anim.GetInteger("Change"));
		Run("click Play", "wait 5");
		Assert.Equal(2, anim.GetInteger("Change"));
		Assert.True(At.y<2);
	}

	[Fact]
	public void ScoreRisesWhileFallingAndTheBestOutlivesTheProgram(){
		Run("click Play", "wait 3");
		int score=GameMaster.Score;
		Run("wait 5");
		// Five frames add exactly five points, one per frame.
		Assert.Equal(score+5, GameMaster.Score);
		Assert.Equal(GameMaster.Score.ToString(), Text("ScoreText"));
		Assert.Equal(GameMaster.Score, PlayerPrefs.GetInt("Highest"));
		int best=GameMaster.Score;
		Player.Die();
		// About 30 frames, one second, pass between death and the filled game-over panel.
		Run("wait 31");
		Assert.Equal(best.ToString(), Text("Best"));
		PlayerPrefs.Save();
		// Start resets the world and reads the settings again from the file just saved, so the
		// best score must come back from disk.
		Program.Start();
		Run("click Play", "wait 5");
		Assert.Equal(best, Find<GameMaster>().highestscore);
		Assert.Equal(best, PlayerPrefs.GetInt("Highest"));
	}

	[Fact]
	public void ArrowKeysSteerWithinTheView(){
		Run("click Play", "press RightArrow", "wait 3");
		// One press frame plus three waits at speed 3 and 1/30 s per frame move the player 0.4,
		// more than 0.3; facing right shows as localScale.x of -1.
		Assert.True(At.x>0.3f);
		Assert.Equal(-1f, Player.transform.localScale.x);
		Run("release RightArrow");
		float x=At.x;
		Run("wait 3");
		Assert.Equal(x, At.x);
		Run("press LeftArrow", "x");
		Assert.Equal(1f, Player.transform.localScale.x);
		for(int i=0; i<60; i++){
			Run("x");
			// The view reaches 2.5 to each side, so the player never gets past ±2.25.
			Assert.InRange(At.x, -2.25f, 2.25f);
		}
	}

	[Fact]
	public void LeftAndRightButtonsSteer(){
		Run("click Play", "click Left", "x");
		float x=At.x;
		Run("wait 3");
		// Three frames at 0.1 each give 0.3, so more than 0.25 proves the button kept steering
		// after its own frame.
		Assert.True(At.x<x-0.25f);
		Run("click Right", "x");
		x=At.x;
		Run("wait 3");
		Assert.True(At.x>x+0.25f);
	}

	[Fact]
	public void ThePlayerLandsOnAGround(){
		// Enemies are removed so that none kills the player on the way down.
		Array.ForEach(Object.FindObjectsOfType<Enemy>(), e => Object.Destroy(e.gameObject));
		Vector3 ground=Object.FindObjectsOfType<Ground>().OrderBy(g => Math.Abs(g.transform.position.x)).First().transform.position;
		Player.transform.position=new Vector3(Math.Max(ground.x, -2), ground.y+1, 0);
		Run("click Play", "wait 20");
		// The player's half-height of 0.25 plus the ground's 0.2 puts it at rest 0.45 above the
		// ground's centre.
		Assert.Equal(ground.y+0.45f, At.y, 3);
		Assert.Equal(0f, Player.GetComponent<Rigidbody2D>().velocity.y);
		Assert.NotNull(GameObject.Find("TouchEffect"));
	}

	[Fact]
	public void TheCameraScrollsAndFollowsAFallingPlayer(){
		Transform cam=Camera.main.transform;
		Run("click Play", "wait 29");
		// The camera scrolls down at speed units a second, so after these 30 frames it sits at
		// -speed.
		Assert.Equal(-Find<CameraFollow>().speed, cam.position.y, 3);
		Player.transform.position=new Vector3(0, cam.position.y-8, 0);
		Run("x");
		// The camera then keeps a player that has fallen below the view 5 units under its centre,
		// on the lower edge.
		Assert.Equal(At.y+5, cam.position.y, 3);
	}

	[Fact]
	public void CollectedPlatformsAreReplacedBelowTheLowest(){
		var platforms=GameObject.FindGameObjectsWithTag("Platform");
		Assert.Equal(3*platforms.Length, Object.FindObjectsOfType<Ground>().Length);
		float lowest=platforms.Min(p => p.transform.position.y);
		// CollectGround rides 6.2 above the camera, so this puts it on the first platform.
		Camera.main.transform.position=new Vector3(0, platforms[0].transform.position.y-6.2f, -10);
		Run("wait 2");
		Assert.True(platforms[0]==null);
		platforms=GameObject.FindGameObjectsWithTag("Platform");
		// The replacement goes distance (3) below the lowest platform, for example from -11 to
		// -14.
		Assert.Equal(lowest-Find<CollectGround>().distance, platforms.Min(p => p.transform.position.y));
		Assert.Equal(3*platforms.Length, Object.FindObjectsOfType<Ground>().Length);
	}

	[Fact]
	public void EachGroundRollGivesTheItemOfItsBranch(){
		string[] kinds={ "Enemy", "Mushroom", "Boom", "Coin" };
		for(int seed=0; seed<80; seed++){
			UnityEngine.Random.InitState(seed);
			int n=UnityEngine.Random.Range(0, 20);
			// The first roll in 0..19 decides the item; the seed is set again before Spawn so the
			// ground's own roll draws that same number.
			string expected=n is 0 or 9 or 19 ? "Enemy" : n is 1 or 5 or 10 ? "Mushroom" : n==3 ? "Boom" : n is 6 or 8 or 15 or 18 ? "Coin" : "";
			int[] before=kinds.Select(k => GameObject.FindGameObjectsWithTag(k).Length).ToArray();
			UnityEngine.Random.InitState(seed);
			// At y -50 the new ground touches nothing else.
			Spawn(Items.gameObject, 0, -50);
			Run("x");
			string got=string.Concat(kinds.Where((k, i) => GameObject.FindGameObjectsWithTag(k).Length!=before[i]));
			Assert.Equal(expected, got);
		}
	}

	[Fact]
	public void ACoinIsCountedAndItsEffectGoes(){
		var coin=Spawn(Items.Coin, At.x, At.y);
		Run("x");
		var effect=GameObject.Find("CoinEffect");
		Assert.Equal(1, GameMaster.Coin);
		Assert.Equal("1", Text("CoinText"));
		Assert.True(coin==null&&effect!=null);
		// The effect lives 0.5 s, which is 15 frames, so it is gone after 16.
		Run("wait 16");
		Assert.True(effect==null);
	}

	[Fact]
	public void AMushroomDoublesSpeedForAWhileOnce(){
		float speed=Player.speed;
		Spawn(Items.Mushroom, At.x, At.y);
		Run("x");
		Spawn(Items.Mushroom, At.x, At.y);
		Run("x");
		// Two mushrooms still give only double speed; the boost lasts less than 90 frames (3 s).
		Assert.Equal(2*speed, Player.speed);
		Assert.True(Player.Ring.activeSelf);
		Run("wait 90");
		Assert.Equal(speed, Player.speed);
		Assert.False(Player.Ring.activeSelf);
	}

	[Fact]
	public void ABombKillsTheEnemiesOnScreen(){
		Spawn(Items.Boom, At.x, At.y);
		Run("x");
		Assert.Equal("1", Text("BoomText"));
		var near=Spawn(Items.Enemy, 1, -2);
		// At y -2 the near enemy is within the view's 5 units of the camera; the far one at -20 is
		// not.
		var far=Spawn(Items.Enemy, 1, -20);
		Run("x", "click BoomButton", "wait 16");
		Assert.True(near==null&&far!=null);
		Assert.Null(GameObject.Find("BoomButton"));
		// A second explosion without bombs must leave the far enemy alive and the count at 0.
		Find<GameMaster>().Explosion();
		Run("wait 16");
		Assert.True(far!=null);
		Assert.Equal(0, GameMaster.Number_Booms);
	}

	[Fact]
	public void AnEnemyPatrolsAndKills(){
		var enemy=Spawn(Items.Enemy, 0, -30).transform;
		float min=0, max=0, flips=0, facing=1;
		for(int i=0; i<120; i++){
			Run("x");
			min=Math.Min(min, enemy.position.x);
			max=Math.Max(max, enemy.position.x);
			flips+=enemy.localScale.x==facing ? 0 : 1;
			facing=enemy.localScale.x;
		}
		// At speed 1 the enemy goes 0 to 1 in 30 frames, flips, goes to -1 in 60, flips and
		// returns 30 frames: two flips in 120.
		Assert.Equal(2, flips);
		Assert.InRange(max, 1, 1.05f);
		Assert.InRange(min, -1.05f, -1);
		enemy.position=At;
		Run("x");
		Assert.True(Player.isDie);
	}

	[Fact]
	public void TheTopKillsOnceAndTheGameEnds(){
		var log=Log();
		Run("click Play", "wait 10");
		// Camera y plus 5 is the KillPlayer box at the top edge; the second touch after moving
		// away must not kill again, which the single "sound die" line proves.
		Player.transform.position=new Vector3(0, Camera.main.transform.position.y+5, 0);
		Run("x");
		Assert.True(Player.isDie);
		Player.transform.position=new Vector3(0, 20, 0);
		Run("x");
		Player.transform.position=new Vector3(0, Camera.main.transform.position.y+5, 0);
		Run("wait 27");
		Assert.False(GameMaster.GameOver);
		Run("wait 3");
		Assert.True(GameMaster.GameOver);
		Assert.Equal(GameMaster.Coin.ToString(), Text("Coins"));
		Assert.Equal(GameMaster.Score.ToString(), Text("Score"));
		Assert.Equal(PlayerPrefs.GetInt("Highest").ToString(), Text("Best"));
		Assert.Single(log.ToString().Split('\n'), l => l=="sound die");
		Assert.Single(log.ToString().Split('\n'), l => l=="ad shown");
	}

	[Fact]
	public void RestartResumesPlayFromZero(){
		Run("click Play", "wait 10");
		GameMaster.Coin=3;
		GameMaster.Number_Booms=2;
		var old=GameMaster._instance;
		Player.Die();
		Run("wait 31", "click Restart");
		Assert.True(old==null&&GameMaster._instance==Find<GameMaster>());
		Assert.Equal(0, GameMaster.Coin+GameMaster.Score+GameMaster.Number_Booms);
		Assert.False(Find<Option>()._anim.enabled);
		// After Restart play stays off for 14 frames and is on at the 15th.
		Run("wait 14");
		Assert.False(GameMaster.isPlay);
		Run("x");
		Assert.True(GameMaster.isPlay);
	}

	[Fact]
	public void HomeOpensTheMenuInAFirstRound(){
		Run("click Play");
		var old=Player;
		old.Die();
		Run("wait 31", "click Home", "wait 30");
		Assert.True(old==null);
		Assert.False(GameMaster.isPlay);
		Assert.Equal(2f, At.y);
	}

	[Fact]
	public void SideBoxesWrapThePlayer(){
		var limit=Find<Setup_LimitBox>();
		Assert.Equal(2.4f, limit.box1.transform.position.x, 3);
		Assert.Equal(-2.4f, limit.box2.transform.position.x, 3);
		// At x 2.2 the player's box reaches 2.45 and meets the right box at 2.4, so it is sent to
		// LeftInside at -2.4 + 0.5 = -1.9, height unchanged.
		Player.transform.position=new Vector3(2.2f, 1, 0);
		Run("x");
		Assert.Equal(-1.9f, At.x, 3);
		Assert.Equal(1f, At.y);
	}

	[Fact]
	public void EscapeQuits(){
		bool quit=false;
		Application.quitting+=() => quit=true;
		Run("click Play", "press Escape");
		Assert.False(quit);
		// Quitting happens on release, not on press.
		Run("release Escape");
		Assert.True(quit);
	}

	[Fact]
	public void TextureHelperDecodesImagesOnly(){
		Texture2D texture=Utils.GetTexture2DFromByteArray(Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAMAAAACCAIAAAASFvFNAAAAEElEQVR42mP4z8AAQQxwFgBB0gX7b/EWxwAAAABJRU5ErkJggg=="));
		Assert.Equal(3, texture.width);
		Assert.Equal(2, texture.height);
		// Three bytes that are no image must make the helper throw InvalidOperationException.
		Assert.Throws<InvalidOperationException>(() => Utils.GetTexture2DFromByteArray(new byte[] { 1, 2, 3 }));
	}
}
