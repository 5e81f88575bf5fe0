using UnityEngine;

public class DebugDeleteAll : MonoBehaviour {
	bool povol;
	// Use this for initialization
	void Start () {
		// Only the editor enables this, so built players ignore the shortcut.
		if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
			povol = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (povol) {
			if (Input.GetKey(KeyCode.LeftControl) && Input.GetKey(KeyCode.LeftAlt) && Input.GetKeyDown(KeyCode.R)) {
				// Clears every PlayerPrefs key, then reloads the scene so it starts from empty
				// data.
				PlayerPrefs.DeleteAll();
				Application.LoadLevel(Application.loadedLevel);
			}
		}
	}
}
