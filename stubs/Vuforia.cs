// Stand-in for Vuforia's tracker, virtual buttons and AR camera (a device, not rebuilt here): the
// host reports what the tracker sees with OnTrackerUpdate, and the handlers are told of each change.
using System.Collections.Generic;
using UnityEngine;

public interface ITrackableEventHandler
{
	void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
}

public class TrackableBehaviour : MonoBehaviour
{
	public enum Status { NOT_FOUND, DETECTED, TRACKED }

	public string TrackableName;
	Status mStatus = Status.NOT_FOUND;
	readonly List<ITrackableEventHandler> mHandlers = new List<ITrackableEventHandler>();

	public void RegisterTrackableEventHandler(ITrackableEventHandler handler) { mHandlers.Add(handler); }

	/// <summary>The tracker's report for this frame; a change of status is passed to every handler.</summary>
	public void OnTrackerUpdate(Status newStatus)
	{
		if (newStatus == mStatus) return;
		Status previous = mStatus;
		mStatus = newStatus;
		foreach (ITrackableEventHandler handler in mHandlers.ToArray())
			handler.OnTrackableStateChanged(previous, newStatus);
	}
}

public interface IVirtualButtonEventHandler
{
	void OnButtonPressed(VirtualButtonBehaviour vb);
	void OnButtonReleased(VirtualButtonBehaviour vb);
}

public class VirtualButtonBehaviour : MonoBehaviour
{
	public string VirtualButtonName;
	bool mPressed;
	readonly List<IVirtualButtonEventHandler> mHandlers = new List<IVirtualButtonEventHandler>();

	public void RegisterEventHandler(IVirtualButtonEventHandler handler) { mHandlers.Add(handler); }

	/// <summary>The tracker's report for this frame; a press or a release is passed to every handler.</summary>
	public void OnTrackerUpdate(bool pressed)
	{
		if (pressed == mPressed) return;
		mPressed = pressed;
		foreach (IVirtualButtonEventHandler handler in mHandlers.ToArray())
		{
			if (pressed) handler.OnButtonPressed(this);
			else handler.OnButtonReleased(this);
		}
	}
}

/// <summary>The AR camera: it keeps the focus mode asked for.</summary>
public class CameraDevice
{
	public enum FocusMode { FOCUS_MODE_NORMAL, FOCUS_MODE_TRIGGERAUTO }

	public static readonly CameraDevice Instance = new CameraDevice();
	public FocusMode CurrentFocusMode { get; private set; }

	public bool SetFocusMode(FocusMode mode)
	{
		CurrentFocusMode = mode;
		return true;
	}
}
