// Stand-in for FingerGestures' tap gesture: the host builds one and sends it with
// SendMessage("OnTap", gesture), as the tap recognizer would.
using UnityEngine;

public class TapGesture
{
	/// <summary>The object the tap started on, or null for a tap on nothing.</summary>
	public GameObject Selection { get; set; }
	public Vector2 Position { get; set; }
}
