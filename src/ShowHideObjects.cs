using UnityEngine;

public class ShowHideObjects : MonoBehaviour
{
	public GameObject[] toShow;
	public GameObject[] toHide;
	public GameObject loadingObject;
	public GameObject loadingText;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	/// <summary>
	/// Called by message when this button is clicked; toShow and toHide are not read here.
	/// </summary>
	void OnClick ()
	{
		// FindGameObjectWithTag only finds active objects, so each tag below must be on an active
		// object at click time or a null is dereferenced.
		GameObject.FindGameObjectWithTag("MainCamera").SetActive(true);
		GameObject.FindGameObjectWithTag("Logo").SetActive(true);
		GameObject.FindGameObjectWithTag("FlashButton").SetActive(true);
		GameObject.FindGameObjectWithTag("Gestures").SetActive(true);

		GameObject.FindGameObjectWithTag("AnchorTopLeft").SetActive(false);
		GameObject.FindGameObjectWithTag("AnchorTopRight").SetActive(false);
		GameObject.FindGameObjectWithTag("Info").SetActive(false);
		GameObject.FindGameObjectWithTag("Apollo").SetActive(false);
		
	}
}
