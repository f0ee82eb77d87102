// The start: does the engine's part for the game. Loads the Play scene, then reads one command a line:
// wait N, click NAME, press KEY, release KEY; every other line runs one frame.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {
	static bool quit;

	public static int Main(){
		Application.quitting+=() => quit=true;
		Start();
		for(string line; !quit&&(line=Console.ReadLine())!=null;){
			Run(line);
			Console.WriteLine(State());
		}
		PlayerPrefs.Save();
		return 0;
	}

	public static void Start(){
		Engine.Reset();
		SceneManager.scenes["Play"]=PlayScene.Build;
		SceneManager.LoadScene("Play");
		Engine.Frame();
	}

	public static void Run(string command){
		string[] words=command.Split(' ');
		if(words[0]=="wait"){
			for(int i=0, n=int.Parse(words[1]); i<n; i++){
				Engine.Frame();
			}
			return;
		}
		if(words[0]=="click"){
			GameObject.Find(words[1])?.GetComponent<Button>()?.onClick.Invoke();
		}
		else if(words[0]=="press"){
			Input.Press(Enum.Parse<KeyCode>(words[1]));
		}
		else if(words[0]=="release"){
			Input.Release(Enum.Parse<KeyCode>(words[1]));
		}
		Engine.Frame();
	}

	static string State(){
		Vector3 p=GameObject.FindGameObjectWithTag("Player").transform.position;
		var texts=UnityEngine.Object.FindObjectsOfType<Text>().Select(t => t.gameObject.name+"="+t.text);
		return $"t={Time.time:0.00} player=({p.x:0.00}, {p.y:0.00}) "+string.Join(" ", texts);
	}
}
