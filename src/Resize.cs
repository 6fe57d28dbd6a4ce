using UnityEngine;

public class Resize : MonoBehaviour {

	public UIRoot uiroot;

	// Use this for initialization
	void Start () {
		Debug.Log("Screen:" + Screen.height + " " + Screen.width);
		// Set only once at start, so a later rotation keeps the starting height.
		uiroot.minimumHeight = Screen.height;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
