using UnityEngine;

public class SelectLanguage : MonoBehaviour {

	public string language;
	public string sceneName;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick(){
		// Only an empty language or "_eng" is saved and loads the scene; any other value does
		// nothing.
		if (language == string.Empty || language == "_eng") {
			PlayerPrefs.SetString("language", language);
			Application.LoadLevel(sceneName);
		}
	}
}
