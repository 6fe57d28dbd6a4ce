using UnityEngine;

/// <summary>
/// Helpers the scripts share: debug logging that can be switched off, and showing and hiding
/// groups of objects.
/// </summary>
public class MyMultiPlatform {

	/// <summary>
	/// Writes the message to the log only when isDebugging is set.
	/// </summary>
	public static void Log(string message, bool isDebugging){
		if(isDebugging){
			Debug.Log(message);
		}
	}

	/// <summary>
	/// Activates every object of toShow, then deactivates every object of toHide.
	/// </summary>
	public static void ShowHideMenu(GameObject[] toShow, GameObject[] toHide){
		foreach(GameObject show in toShow){
			show.SetActive(true);
		}
		foreach(GameObject hide in toHide){
			hide.SetActive(false);
		}
	}
}
