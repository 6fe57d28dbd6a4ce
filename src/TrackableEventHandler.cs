using UnityEngine;

/// <summary>
/// A custom handler that implements the ITrackableEventHandler interface.
/// </summary>
public class TrackableEventHandler : MonoBehaviour,
ITrackableEventHandler
{
	#region PRIVATE_MEMBER_VARIABLES
	public GameObject[] toHide;
	public GameObject[] toShow;
	private TrackableBehaviour mTrackableBehaviour;
	private bool mHasBeenFound;
	private bool mLostTracking;
	private float mSecondsSinceLost;
	#endregion PRIVATE_MEMBER_VARIABLES
	
	#region UNTIY_MONOBEHAVIOUR_METHODS
	void Start()
	{
		mTrackableBehaviour = GetComponent<TrackableBehaviour>();
		if (mTrackableBehaviour)
		{
			mTrackableBehaviour.RegisterTrackableEventHandler(this);
		}
		
		// Starts hidden, with renderers and colliders off until the first detection. mHasBeenFound
		// stays false, so Update never pauses anything before that.
		OnTrackingLost();
	}
	
	void Update()
	{
		// Runs only after the marker was found and then lost. mLostTracking is cleared once more
		// than 2 seconds pass, so the pause happens once per loss.
		if (mHasBeenFound && mLostTracking)
		{
			// the tracking data for this behaviour is not considered
			// valid anymore, let's check for how long we lost it:
			if (mSecondsSinceLost > 2.0f)
			{
				// we lost tracking for more than 2 seconds. let's
				// pause the video if it is currently playing...
				VideoPlaybackBehaviour vpb = GetComponentInChildren<VideoPlaybackBehaviour>();
				if (vpb != null &&
				    vpb.CurrentState == VideoPlayerHelper.MediaState.PLAYING)
				{
					vpb.VideoPlayer.Pause();
				}
				
				mLostTracking = false;
			}
			
			// Counts only while the loss is pending; OnTrackingLost resets it to 0.
			mSecondsSinceLost += Time.deltaTime;
		}
	}
	
	#endregion UNTIY_MONOBEHAVIOUR_METHODS
	
	#region PUBLIC_METHODS
	
	/// <summary>
	/// Implementation of the ITrackableEventHandler function called when the
	/// tracking state changes.
	/// </summary>
	public void OnTrackableStateChanged(
	                                    TrackableBehaviour.Status previousStatus,
	                                    TrackableBehaviour.Status newStatus)
	{
		// Only DETECTED and TRACKED count as found; every other status hides the content.
		if (newStatus == TrackableBehaviour.Status.DETECTED ||
		    newStatus == TrackableBehaviour.Status.TRACKED )
		{
			OnTrackingFound();

			// Runs on every found event, after the content has been re-enabled.
			MyMultiPlatform.ShowHideMenu(toShow,toHide);
		}
		else
		{
			OnTrackingLost();
		}
	}
	
	
	#endregion // PUBLIC_METHODS
	
	
	
	#region PRIVATE_METHODS
	
	private void OnTrackingFound()
	{
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
		Collider[] colliderComponents = GetComponentsInChildren<Collider>();
		
		// Enable rendering:
		foreach (Renderer component in rendererComponents)
		{
			component.enabled = true;
		}
		
		// Enable colliders:
		foreach (Collider component in colliderComponents)
		{
			component.enabled = true;
		}
		
		Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
		
		
		// if we have a video playback behaviour attached to our trackable
		// then we might have to resume video playback when tracking is
		// regained
		VideoPlaybackBehaviour vpb = GetComponentInChildren<VideoPlaybackBehaviour>();
		
		// Only auto-play videos resume; the others stay as they were when tracking was lost.
		if (vpb != null && vpb.AutoPlay)
		{
			if (vpb.VideoPlayer.IsPlayableOnTexture())
			{

				VideoPlayerHelper.MediaState state = vpb.VideoPlayer.GetStatus();

				if (state == VideoPlayerHelper.MediaState.PAUSED ||
				    state == VideoPlayerHelper.MediaState.READY ||
				    state == VideoPlayerHelper.MediaState.STOPPED)
				{
					// pause all other videos
					PauseOtherVideos(vpb);
					
					// we have to resume playback
					// note: the video will continue from the position
					// it previously had, so we don't need to seek to that
					// position ourselves
					vpb.VideoPlayer.Play(false, vpb.VideoPlayer.GetCurrentPosition());
				}
				else if (state == VideoPlayerHelper.MediaState.REACHED_END)
				{
					// pause all other videos
					PauseOtherVideos(vpb);
					
					// the video has reached its end - just start over
					vpb.VideoPlayer.Play(false, 0.0f);
					
				}
			}
		}
		
		// Clearing this means a regain within 2 seconds of a loss never pauses the video.
		mHasBeenFound = true;
		mLostTracking = false;
	}
	
	private void OnTrackingLost()
	{	
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>();
		Collider[] colliderComponents = GetComponentsInChildren<Collider>();
		
		// Disable rendering:
		foreach (Renderer component in rendererComponents)
		{
			component.enabled = false;
		}
		
		// Disable colliders:
		foreach (Collider component in colliderComponents)
		{
			component.enabled = false;
		}
		
		Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " lost");
		
		
		mLostTracking = true;
		mSecondsSinceLost = 0.0f;
	}
	
	private void PauseOtherVideos(VideoPlaybackBehaviour currentVideo)
	{
		VideoPlaybackBehaviour[] videoPlaybackBehaviourList;
		// Searches the whole scene, so videos on other markers are paused too. Only one video
		// plays at a time.
		videoPlaybackBehaviourList = (VideoPlaybackBehaviour[])GameObject.FindObjectsOfType(typeof(VideoPlaybackBehaviour));
		foreach (VideoPlaybackBehaviour b in videoPlaybackBehaviourList)
		{
			if (b != currentVideo &&
			    b.CurrentState == VideoPlayerHelper.MediaState.PLAYING)
			{
				b.VideoPlayer.Pause();
			}
		}
	}
	
	#endregion PRIVATE_METHODS
}
