/*
 * Tests TapEvents by sending it OnTap with a TapGesture whose Selection is a tagged object or
 * null, then checking which panels are active, what the page receiver recorded and the camera's
 * focus mode. The constructor gives each test fresh panels, page and camera.
 */
using UnityEngine;
using Xunit;

public class TapTests : Scene
{
	/// <summary>Stands for the html page's receiver of onLogoClicked.</summary>
	class Page : MonoBehaviour
	{
		public string opened;
		/// <summary>
		/// Keeps the last tag received, so it stays null if no message arrives.
		/// </summary>
		void onLogoClicked(string tag) { opened = tag; }
	}

	TapEvents taps = Make<TapEvents>("Gestures");

	public TapTests()
	{
		taps.toShow = new[] { new GameObject("html panel") };
		// Starts hidden so the logo test can see it turned on.
		taps.toShow[0].SetActive(false);
		taps.toHide = new[] { new GameObject("buttons") };
		taps.html = new GameObject("html");
		taps.html.AddComponent<Page>();
		taps.arcamera = new GameObject("ARCamera");
	}

	void Tap(GameObject selection)
	{
		// Delivers the gesture by SendMessage, as a gesture source would, so OnTap needn't be
		// public.
		taps.gameObject.SendMessage("OnTap", new TapGesture { Selection = selection });
	}

	[Fact]
	public void LogoTapSwitchesTheMenuAndOpensItsPage()
	{
		Tap(new GameObject("adv") { tag = "LogoAdv" });
		Assert.True(taps.toShow[0].activeSelf);
		Assert.False(taps.toHide[0].activeSelf);
		Assert.Equal("LogoAdv", taps.html.GetComponent<Page>().opened);
	}

	[Fact]
	public void TapOnAnotherTagDoesNothing()
	{
		Tap(new GameObject("title") { tag = "Untagged" });
		Assert.False(taps.toShow[0].activeSelf);
		Assert.True(taps.toHide[0].activeSelf);
		Assert.Null(taps.html.GetComponent<Page>().opened);
	}

	[Fact]
	public void TapOnNothingFocusesOnlyWhileTheARCameraIsActive()
	{
		// A known starting mode makes trigger-auto traceable to the second tap alone.
		CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_NORMAL);
		taps.arcamera.SetActive(false);
		Tap(null);
		Assert.Equal(CameraDevice.FocusMode.FOCUS_MODE_NORMAL, CameraDevice.Instance.CurrentFocusMode);
		taps.arcamera.SetActive(true);
		Tap(null);
		Assert.Equal(CameraDevice.FocusMode.FOCUS_MODE_TRIGGERAUTO, CameraDevice.Instance.CurrentFocusMode);
	}
}
