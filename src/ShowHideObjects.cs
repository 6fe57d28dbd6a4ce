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
		// FindGameObjectWithTag only finds active objects, so the objects to show, inactive until
		// now, are found among all objects; each tag to hide must be on an active object.
		FindWithTagIncludingInactive("MainCamera").SetActive(true);
		FindWithTagIncludingInactive("Logo").SetActive(true);
		FindWithTagIncludingInactive("FlashButton").SetActive(true);
		FindWithTagIncludingInactive("Gestures").SetActive(true);

		GameObject.FindGameObjectWithTag("AnchorTopLeft").SetActive(false);
		GameObject.FindGameObjectWithTag("AnchorTopRight").SetActive(false);
		GameObject.FindGameObjectWithTag("Info").SetActive(false);
		GameObject.FindGameObjectWithTag("Apollo").SetActive(false);
		
	}

	/// <summary>
	/// The first object with the tag, active or not; null if there is none.
	/// </summary>
	GameObject FindWithTagIncludingInactive(string tag)
	{
		foreach (GameObject found in Resources.FindObjectsOfTypeAll(typeof(GameObject)))
		{
			if (found.tag == tag) return found;
		}
		return null;
	}
}
