/*
 * Switches the screen to the AR view when clicked. It turns on the AR camera and shows the logo,
 * flash button and gestures. It hides both top anchors, the info object and apollo.
 */
using UnityEngine;

public class ShowAR : MonoBehaviour {
	public GameObject FlashButton;
	public GameObject Gestures;
	public GameObject AnchorTopLeft;
	public GameObject AnchorTopRight;
	public GameObject Info;
	public Camera arCamera;
	public GameObject logo;
	public GameObject apollo;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick(){
		arCamera.enabled = true;
		logo.SetActive (true);
		FlashButton.SetActive (true);
		Gestures.SetActive (true);
		AnchorTopLeft.SetActive (false);
		AnchorTopRight.SetActive (false);
		Info.SetActive (false);
		apollo.SetActive (false);
	}
}
