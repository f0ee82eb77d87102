// The Play scene, built in code as the editor would have saved it. Prefabs are inactive objects of the scene.
using UnityEngine;
using UnityEngine.UI;

public static class PlayScene {
	public static void Build(){
		// The five clips carry no sound data; playing one only writes its name to the console.
		var sound=New("SoundManager", 0, 0).AddComponent<SoundManager>();
		sound.gameObject.AddComponent<AudioSource>();
		sound._die=Clip("die");
		sound._touch=Clip("touch");
		sound.mushroom=Clip("mushroom");
		sound._coin=Clip("coin");
		sound._special=Clip("special");
		New("AdsControl", 0, 0).AddComponent<AdsControl>();
		New("ShowTutorial", 0, 0).AddComponent<ShowTutorial>();

		// The enemy is a trigger body; being Kinematic, the physics step never moves it.
		var enemy=Body(Prefab("Enemy", "Enemy"), true);
		enemy.GetComponent<Rigidbody2D>().bodyType=RigidbodyType2D.Kinematic;
		var patrol=enemy.AddComponent<Enemy>();
		patrol.speed=1;
		patrol.distance=1;
		patrol.Effect=Effect("EnemyEffect");
		// Coins, mushrooms and bombs are 0.4 by 0.4 triggers: they report overlaps but stop
		// nothing.
		var coin=Box(Prefab("Coin", "Coin"), 0.4f, 0.4f, true);
		coin.AddComponent<Coin>().effect=Effect("CoinEffect");
		var mushroom=Box(Prefab("Mushroom", "Mushroom"), 0.4f, 0.4f, true);
		mushroom.AddComponent<Mushroom>();
		var boom=Box(Prefab("Boom", "Boom"), 0.4f, 0.4f, true);
		boom.AddComponent<Boom>();
		// A solid 3 by 0.4 box, so a falling solid body lands on it; EnemyPos and ObjPos are its
		// children 0.45 above its centre and move and copy with it.
		var ground=Box(Prefab("Ground", "Ground"), 3, 0.4f, false);
		var items=ground.AddComponent<Ground>();
		items.Enemy=enemy;
		items.Coin=coin;
		items.Boom=boom;
		items.Mushroom=mushroom;
		items._enemy_pos=New("EnemyPos", 0, 0.45f, ground).transform;
		items.objPos=New("ObjPos", 0, 0.45f, ground).transform;
		var platform=Box(Prefab("Platform", "Platform"), 20, 0.2f, true);
		platform.AddComponent<Platform>().ground=ground;

		// Size 5 and aspect 0.5 give a view reaching 5 up and down and 2.5 to each side.
		var cam=New("Main Camera", 0, 0, null, "MainCamera");
		cam.transform.position=new Vector3(0, 0, -10);
		var view=cam.AddComponent<Camera>();
		view.orthographicSize=5;
		view.aspect=0.5f;
		cam.AddComponent<CameraFollow>().speed=2;
		var limit=cam.AddComponent<Setup_LimitBox>();
		// Children of the camera keep their places as it scrolls: KillPlayer on the top edge,
		// CollectGround 1.2 above it.
		Box(New("KillPlayer", 0, 5, cam), 5, 0.2f, true).AddComponent<KillPlayer>();
		var collect=Box(New("CollectGround", 0, 6.2f, cam), 5, 2, true).AddComponent<CollectGround>();
		collect.distance=3;
		collect.platformPrep=platform;
		limit.box1=Box(New("RightBox", 0, 0, cam), 0.2f, 10, true);
		limit.box2=Box(New("LeftBox", 0, 0, cam), 0.2f, 10, true);
		// Each box sends to a point 0.5 inside the opposite box, made as that box's child so it
		// follows when the box is placed; box2 must exist first.
		limit.box1.AddComponent<Teleport>().telepos=New("LeftInside", 0.5f, 0, limit.box2).transform;
		limit.box2.AddComponent<Teleport>().telepos=New("RightInside", -0.5f, 0, limit.box1).transform;
		// Copies at y -2, -5, -8 and -11; each copy is active while the prefab stays inactive.
		for(int i=0; i<4; i++){
			Object.Instantiate(platform, new Vector3(0, -2-3*i, 0), Quaternion.identity);
		}

		// A solid body at y 2, Kinematic so it does not fall while the menu shows.
		var player=Body(New("Player", 0, 2, null, "Player"), false);
		player.GetComponent<Rigidbody2D>().bodyType=RigidbodyType2D.Kinematic;
		var faller=player.AddComponent<Player>();
		faller.speed=3;
		faller.timeinscreaseSpeed=3;
		faller.effect=Effect("TouchEffect");
		// Coordinates are world ones, so the Ring starts at the player's own position.
		faller.Ring=New("Ring", 0, 2, player);
		faller.Ring.SetActive(false);

		var master=New("GameMaster", 0, 0).AddComponent<GameMaster>();
		var play=master.PanelPlay=New("PanelPlay", 0, 0, master.gameObject);
		master.CoinText=Label("CoinText", play);
		master.ScoreText=Label("ScoreText", play);
		Click("Left", play, () => master.Turn("trai"));
		Click("Right", play, () => master.Turn("phai"));
		master.BoomButton=Click("BoomButton", play, master.Explosion);
		// As a child of the button, the count is hidden with it.
		master.BoomText=Label("BoomText", master.BoomButton);
		master.BoomButton.SetActive(false);
		var option=New("Option", 0, 0).AddComponent<Option>();
		option._anim=option.gameObject.AddComponent<Animator>();
		Click("Play", option.gameObject, option.PlayGame);
		Click("Tutorial", option.gameObject, option.ShowTutorial);
		var over=master.PanelOver=New("PanelOver", 0, 0, master.gameObject);
		var show=over.AddComponent<ShowPanelOver>();
		show.coin=Label("Coins", over);
		show.score=Label("Score", over);
		show.highestscore=Label("Best", over);
		Click("Restart", over, option.ReStart);
		var home=New("Home", 0, 0, over);
		home.AddComponent<Button>();
		home.AddComponent<switch_scenes>().sceneName="Play";
		// Inactive, so frames and Find skip the panel until it is shown.
		over.SetActive(false);
	}

	/// <summary>
	/// x and y are world coordinates, not offsets from the parent.
	/// </summary>
	static GameObject New(string name, float x, float y, GameObject parent=null, string tag="Untagged"){
		var g=new GameObject(name) { tag=tag };
		g.transform.position=new Vector3(x, y, 0);
		g.transform.parent=parent?.transform;
		return g;
	}

	/// <summary>
	/// Inactive objects get no Awake, Start or Update; only their copies play.
	/// </summary>
	static GameObject Prefab(string name, string tag){
		var g=New(name, 0, 0, null, tag);
		g.SetActive(false);
		return g;
	}

	static GameObject Box(GameObject g, float width, float height, bool trigger){
		var box=g.AddComponent<BoxCollider2D>();
		box.size=new Vector2(width, height);
		box.isTrigger=trigger;
		return g;
	}

	static GameObject Body(GameObject g, bool trigger){
		Box(g, 0.5f, 0.5f, trigger).AddComponent<SpriteRenderer>().size=new Vector3(0.5f, 0.5f, 0);
		g.AddComponent<Animator>();
		g.AddComponent<Rigidbody2D>();
		return g;
	}

	/// <summary>
	/// A life of 0.5 s is 15 frames at 1/30 s.
	/// </summary>
	static GameObject Effect(string name){
		var g=Prefab(name, "Untagged");
		g.AddComponent<EffectDestroy>().timelife=0.5f;
		return g;
	}

	static AudioClip Clip(string name){
		return new AudioClip { name=name };
	}

	static Text Label(string name, GameObject parent){
		var text=New(name, 0, 0, parent).AddComponent<Text>();
		text.text="0";
		return text;
	}

	static GameObject Click(string name, GameObject parent, System.Action click){
		var g=New(name, 0, 0, parent);
		g.AddComponent<Button>().onClick.AddListener(click);
		return g;
	}
}
