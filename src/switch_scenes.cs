/*
 * Hooks its own Button to load sceneName when clicked; with no Button or an empty name, no
 * listener is added.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class  switch_scenes: MonoBehaviour
{
	public string sceneName = string.Empty;

	void Start()
	{
		var button = GetComponent<UnityEngine.UI.Button>();
		if (button != null && sceneName != string.Empty) {
			// The lambda reads the field at click time, so later changes to sceneName take effect.
			button.onClick.AddListener(() => {Application.LoadLevel(sceneName);});
		}
	}

	void Update()
	{
	}
}
