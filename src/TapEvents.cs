using UnityEngine;

public class TapEvents : MonoBehaviour
{
	bool runAnimation;
	GameObject selectedLogo;
	public GameObject[] toShow;
	public GameObject[] toHide;
	public GameObject html;
	public GameObject arcamera;

	void Start()
	{
	}

	void Update()
	{
	}
	
	/// <summary>
	/// User has performed a tap gesture.
	/// </summary>
	/// <param name="gesture">Gesture.</param>
	void OnTap(TapGesture gesture)
	{
		
		Debug.Log ("OnTap ");
		
		// The selection property of a gesture returns the GameObject the was used to start touching 
		// the screen. Below is a comparison of different potential outcomes for what the finger that 
		// performed the tap started and ended on relative to it's target's collider.
		//
		// If the selection isn't 'null' then the tap was a 'true' tap.
		if (gesture.Selection)
		{
			Debug.Log("Tapped object: "+gesture.Selection.tag);
			selectedLogo = gesture.Selection;
			runAnimation = !runAnimation;

			// All five logo tags take the same path; only the tag differs, and it tells the page
			// which section to open. Other tags are ignored.
			if(selectedLogo.tag=="LogoWeb"){
				MyMultiPlatform.ShowHideMenu(toShow,toHide);
				// DontRequireReceiver means no error is raised if nothing on html handles
				// onLogoClicked.
				html.SendMessage("onLogoClicked",selectedLogo.tag,SendMessageOptions.DontRequireReceiver);
			}else if(selectedLogo.tag=="LogoAdv"){
				MyMultiPlatform.ShowHideMenu(toShow,toHide);
				html.SendMessage("onLogoClicked",selectedLogo.tag,SendMessageOptions.DontRequireReceiver);
			}else if(selectedLogo.tag=="LogoApplicazioni"){
				MyMultiPlatform.ShowHideMenu(toShow,toHide);
				html.SendMessage("onLogoClicked",selectedLogo.tag,SendMessageOptions.DontRequireReceiver);
			}else if(selectedLogo.tag=="LogoGames"){
				MyMultiPlatform.ShowHideMenu(toShow,toHide);
				html.SendMessage("onLogoClicked",selectedLogo.tag,SendMessageOptions.DontRequireReceiver);
			}else if(selectedLogo.tag=="LogoMobile"){
				MyMultiPlatform.ShowHideMenu(toShow,toHide);
				html.SendMessage("onLogoClicked",selectedLogo.tag,SendMessageOptions.DontRequireReceiver);
			}
		}
		// If the point of selection is outside of the gesture's target then no selection is returned.
		else
		{
			Debug.Log("No object was tapped at "+gesture.Position);
			// A tap on empty space triggers a one-shot autofocus, but only while the AR camera is
			// active.
			if(arcamera.activeSelf){
				CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_TRIGGERAUTO);
			}
		}
	}

}
