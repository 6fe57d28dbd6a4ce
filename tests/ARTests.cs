/*
 * Checks the image-target, virtual-button and soccer-ball scripts by playing the engine by hand:
 * each test builds a target with its children, sends Start to the target's object alone, then
 * feeds tracker statuses, button presses and Update frames through the stub's OnTrackerUpdate and
 * SendMessage. Tracker reports reach the scripts only when the status or press state changes, so
 * each step is a change from the last. The asserts read back renderer, collider and activation
 * flags, the stub video player's state and position, rigidbody velocity and the logo's material.
 */
using UnityEngine;
using Xunit;

public class ARTests : Scene
{
	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>
	/// Sends Update only to target, so only that object's scripts see the frames; every frame has
	/// the same length.
	/// </summary>
	static void Frames(GameObject target, int count, float seconds)
	{
		Time.deltaTime = seconds;
		for (int i = 0; i < count; i++) target.SendMessage("Update");
	}

	/// <summary>An image target with a model and an auto-play video, started.</summary>
	static TrackableBehaviour StartTarget(out GameObject model, out VideoPlayerHelper video)
	{
		TrackableBehaviour target = Make<TrackableBehaviour>("ImageTarget");
		target.TrackableName = "stones";
		TrackableEventHandler handler = target.gameObject.AddComponent<TrackableEventHandler>();
		handler.toShow = new[] { new GameObject("info") };
		// info starts inactive and menu active, so showing one and hiding the other are both
		// visible.
		handler.toShow[0].SetActive(false);
		handler.toHide = new[] { new GameObject("menu") };
		model = Child(target.gameObject, "model");
		model.AddComponent<Renderer>();
		model.AddComponent<Collider>();
		VideoPlaybackBehaviour playback = Child(target.gameObject, "video").AddComponent<VideoPlaybackBehaviour>();
		playback.AutoPlay = true;
		video = playback.VideoPlayer;
		// Start reaches the TrackableBehaviour and its handler; the model and video children get
		// none.
		target.gameObject.SendMessage("Start");
		return target;
	}

	[Fact]
	public void FoundTargetShowsItsContentAndAppliesTheMenu()
	{
		TrackableBehaviour target = StartTarget(out GameObject model, out VideoPlayerHelper video);
		// Start alone is expected to hide the model's renderer and collider until the target is
		// tracked.
		Assert.False(model.renderer.enabled);
		Assert.False(model.collider.enabled);
		target.OnTrackerUpdate(TrackableBehaviour.Status.TRACKED);
		Assert.True(model.renderer.enabled);
		Assert.True(model.collider.enabled);
		TrackableEventHandler handler = target.GetComponent<TrackableEventHandler>();
		Assert.True(handler.toShow[0].activeSelf);
		Assert.False(handler.toHide[0].activeSelf);
	}

	[Fact]
	public void PausedVideoResumesWhereItWasAndPausesTheOthers()
	{
		TrackableBehaviour target = StartTarget(out GameObject model, out VideoPlayerHelper video);
		video.Play(false, 12.5f);
		video.Pause();
		// A second video elsewhere in the scene, playing from 3 s, which a found target is
		// expected to pause.
		VideoPlayerHelper other = Make<VideoPlaybackBehaviour>("other video").VideoPlayer;
		other.Play(false, 3f);
		// DETECTED is a change from NOT_FOUND, enough for the handler: the paused video plays
		// again from 12.5, not from its start.
		target.OnTrackerUpdate(TrackableBehaviour.Status.DETECTED);
		Assert.Equal(VideoPlayerHelper.MediaState.PLAYING, video.GetStatus());
		Assert.Equal(12.5f, video.GetCurrentPosition());
		Assert.Equal(VideoPlayerHelper.MediaState.PAUSED, other.GetStatus());
	}

	[Fact]
	public void EndedVideoStartsOver()
	{
		TrackableBehaviour target = StartTarget(out GameObject model, out VideoPlayerHelper video);
		video.Play(false, 40f);
		// Set by hand as the device would at the end of playback; on finding the target the video
		// is expected to restart at 0.
		video.Status = VideoPlayerHelper.MediaState.REACHED_END;
		target.OnTrackerUpdate(TrackableBehaviour.Status.TRACKED);
		Assert.Equal(VideoPlayerHelper.MediaState.PLAYING, video.GetStatus());
		Assert.Equal(0f, video.GetCurrentPosition());
	}

	[Fact]
	public void LostTargetHidesAtOnceAndPausesTheVideoAfterTwoSeconds()
	{
		TrackableBehaviour target = StartTarget(out GameObject model, out VideoPlayerHelper video);
		target.OnTrackerUpdate(TrackableBehaviour.Status.TRACKED);
		target.OnTrackerUpdate(TrackableBehaviour.Status.NOT_FOUND);
		Assert.False(model.renderer.enabled);
		// Three 1 s frames after the loss leave the video playing; the fourth pauses it.
		Frames(target.gameObject, 3, 1f);
		Assert.Equal(VideoPlayerHelper.MediaState.PLAYING, video.GetStatus());
		Frames(target.gameObject, 1, 1f);
		Assert.Equal(VideoPlayerHelper.MediaState.PAUSED, video.GetStatus());
	}

	[Fact]
	public void PressKicksTheBallAlongTheTargetAndASlowBallSleeps()
	{
		VBSoccerballEventHandler kicker = Make<VBSoccerballEventHandler>("vbs");
		kicker.transform.localScale = new Vector3(2, 2, 2);
		// Scale 2 and a collider bound 4 wide on x and z; the ball sits 0.9 out along x.
		kicker.gameObject.AddComponent<Collider>().bounds = new Bounds(new Vector3(), new Vector3(4, 0, 4));
		GameObject ball = Child(kicker.gameObject, "soccerball");
		ball.transform.localPosition = new Vector3(0.9f, 0, 0);
		Rigidbody body = ball.AddComponent<Rigidbody>();
		VirtualButtonBehaviour button = Child(kicker.gameObject, "kick").AddComponent<VirtualButtonBehaviour>();
		kicker.gameObject.SendMessage("Start");
		button.OnTrackerUpdate(true);
		Assert.Equal(0.8f, body.velocity.magnitude, 4);
		Assert.Equal(0f, body.velocity.y);
		// 1.8 from the centre of a target 2 wide on each side: only a kick with x below 1/6 of
		// its length stays on it.
		Assert.True(body.velocity.x < 0.8f / 6);
		// The first 0.6 s frame leaves the speed at 0.8; after the second, 1.2 s in all, the ball
		// is at rest.
		Frames(kicker.gameObject, 1, 0.6f);
		Assert.Equal(0.8f, body.velocity.magnitude, 4);
		Frames(kicker.gameObject, 1, 0.6f);
		Assert.Equal(0f, body.velocity.magnitude);
	}

	/// <summary>A logo of two hidden renderers under a target with the buttons named, started.</summary>
	static VirtualButtonBehaviour[] StartLogo(out Renderer[] logo, params string[] names)
	{
		VirtualButtonEventHandler colours = Make<VirtualButtonEventHandler>("logo target");
		colours.m_TeapotMaterials = new Material[5];
		for (int i = 0; i < 5; i++) colours.m_TeapotMaterials[i] = new Material { name = "material " + i };
		colours.logoEvnolor = Child(colours.gameObject, "logo");
		logo = new[] { colours.logoEvnolor.AddComponent<Renderer>(), Child(colours.logoEvnolor, "letters").AddComponent<Renderer>() };
		foreach (Renderer r in logo) r.enabled = false;
		VirtualButtonBehaviour[] buttons = new VirtualButtonBehaviour[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			buttons[i] = Child(colours.gameObject, names[i]).AddComponent<VirtualButtonBehaviour>();
			buttons[i].VirtualButtonName = names[i];
		}
		colours.gameObject.SendMessage("Start");
		return buttons;
	}

	[Fact]
	public void LogoIsShownAtStart()
	{
		// With no buttons, Start alone is expected to enable both renderers, the child letters
		// too.
		StartLogo(out Renderer[] logo);
		Assert.All(logo, r => Assert.True(r.enabled));
	}

	[Fact]
	public void ButtonNamePicksTheLogoMaterial()
	{
		VirtualButtonBehaviour[] buttons = StartLogo(out Renderer[] logo, "purple", "blue");
		// purple matches no colour, so the logo keeps no material; blue gives material 1, the
		// second of the array, though no material here is named blue, so the name picks by
		// position.
		buttons[0].OnTrackerUpdate(true);
		Assert.All(logo, r => Assert.Null(r.material));
		buttons[1].OnTrackerUpdate(true);
		Assert.All(logo, r => Assert.Equal("material 1", r.material.name));
	}
}
