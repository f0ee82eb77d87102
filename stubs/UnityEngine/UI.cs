// Stand-in for the Unity engine: UI texts and buttons, and scene loading.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}

	public class Button : Behaviour {
		public ButtonClickedEvent onClick=new ButtonClickedEvent();

		public class ButtonClickedEvent {
			List<Action> listeners=new List<Action>();
			public void AddListener(Action call){ listeners.Add(call); }
			public void Invoke(){ listeners.ForEach(l => l()); }
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		// Each scene by name, as the host builds it.
		public static Dictionary<string, Action> scenes=new Dictionary<string, Action>();
		public static void LoadScene(string sceneName){ Engine.pending=sceneName; }
	}
}
