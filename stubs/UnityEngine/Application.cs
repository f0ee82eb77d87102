// Stand-in for the Unity engine: time, keys, saved settings, the application and the Android bridge.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime { get { return 1/30f; } }
		public static float time { get { return Engine.frame/30f; } }
	}

	public enum KeyCode { LeftArrow, RightArrow, Escape }

	// Keys held, and keys released this frame; the host presses and releases them.
	public static class Input {
		internal static HashSet<KeyCode> held=new HashSet<KeyCode>(), released=new HashSet<KeyCode>();
		public static void Press(KeyCode key){ held.Add(key); }
		public static void Release(KeyCode key){
			held.Remove(key);
			released.Add(key);
		}
		public static bool GetKey(KeyCode key){ return held.Contains(key); }
		public static bool GetKeyUp(KeyCode key){ return released.Contains(key); }
		public static float GetAxis(string axisName){ return (GetKey(KeyCode.RightArrow) ? 1 : 0)-(GetKey(KeyCode.LeftArrow) ? 1 : 0); }
	}

	// Kept in memory, read from a file in the working directory at first use and written by Save.
	public static class PlayerPrefs {
		const string file="PlayerPrefs.txt";
		internal static Dictionary<string, int> values;

		static Dictionary<string, int> Values {
			get { return values??=File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>(); }
		}
		public static int GetInt(string key){ return Values.GetValueOrDefault(key); }
		public static void SetInt(string key, int value){ Values[key]=value; }
		public static void Save(){ File.WriteAllLines(file, Values.Select(p => p.Key+"="+p.Value)); }
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application {
		public static event Action quitting;
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static void Quit(){ quitting?.Invoke(); }
		public static void LoadLevel(string name){ SceneManager.LoadScene(name); }
	}

	// Never reached off Android.
	public class AndroidJavaObject {
		public T Call<T>(string methodName, params object[] args){ return default(T); }
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className){
		}
		public T GetStatic<T>(string fieldName){ return default(T); }
	}
}
