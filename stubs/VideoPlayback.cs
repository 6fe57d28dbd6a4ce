// Stand-in for the video player of Vuforia's video-playback sample (a native player, a device not
// rebuilt here): it keeps its state and position; no video is decoded or drawn.
using UnityEngine;

public class VideoPlayerHelper
{
	public enum MediaState { REACHED_END, PAUSED, STOPPED, PLAYING, READY, NOT_READY, ERROR }

	/// <summary>Starts READY; the host may set it as the device would, e.g. to REACHED_END.</summary>
	public MediaState Status = MediaState.READY;
	float mPosition;

	public bool IsPlayableOnTexture() { return true; }
	public MediaState GetStatus() { return Status; }
	public float GetCurrentPosition() { return mPosition; }

	public bool Play(bool fullScreen, float seekPosition)
	{
		mPosition = seekPosition;
		Status = MediaState.PLAYING;
		return true;
	}

	public bool Pause()
	{
		Status = MediaState.PAUSED;
		return true;
	}
}

public class VideoPlaybackBehaviour : MonoBehaviour
{
	public bool AutoPlay;
	public readonly VideoPlayerHelper VideoPlayer = new VideoPlayerHelper();
	public VideoPlayerHelper.MediaState CurrentState { get { return VideoPlayer.GetStatus(); } }
}
