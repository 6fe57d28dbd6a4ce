/*
 * Checks the menu layout, flicker, screen-height, language and show/hide scripts, each on objects
 * built here and driven with SendMessage as the engine would. StartLayout builds the layout's
 * objects on a 480 by 800 portrait screen and sends Start; the layout tests then change
 * Screen.orientation and send Update, and compare positions, scales, rotations, clip areas and
 * anchors with numbers worked out for that screen. The other tests set Time.deltaTime, PlayerPrefs
 * or tags first, then send Start, Update or OnClick and read back colours, activation flags and
 * saved values.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
	/// <summary>The menu as the scene holds it, on a 480x800 portrait screen, started.</summary>
	static PortraitLandscapeManage StartLayout(bool simulateLandscape)
	{
		Screen.width = 480;
		Screen.height = 800;
		Screen.orientation = ScreenOrientation.Portrait;
		PortraitLandscapeManage menu = Make<PortraitLandscapeManage>("AnchorBottom");
		menu.gameObject.AddComponent<UIAnchor>();
		// Each public GameObject field gets a new object named after it, left without a parent
		// here.
		foreach (FieldInfo field in typeof(PortraitLandscapeManage).GetFields())
			if (field.FieldType == typeof(GameObject)) field.SetValue(menu, new GameObject(field.Name));
		menu.labelReport = menu.gameObject.AddComponent<GUIText>();
		GameObject sprite = new GameObject("Sprite");
		sprite.transform.parent = menu.web.transform;
		sprite.transform.localScale = new Vector3(104, 104, 1);
		menu.panelHTMLpage.AddComponent<UIPanel>();
		menu.html.AddComponent<NGUIHTML>();
		// Set before Start, so the first layout already sees it.
		menu.simulateLandscape = simulateLandscape;
		menu.gameObject.SendMessage("Start");
		return menu;
	}

	[Fact]
	public void PortraitScalesTheRowOfButtonsToFitTheWidth()
	{
		PortraitLandscapeManage menu = StartLayout(false);
		Assert.Equal(UIAnchor.Side.BottomLeft, menu.GetComponent<UIAnchor>().side);
		Assert.Equal(0.8f, menu.web.transform.localScale.x, 4);
		Assert.Equal("(20.0, 49.6, 0.0)", menu.web.transform.localPosition.ToString());
		// Buttons 89.2 apart: mobile, 4 steps from web, lands at 20 + 4 × 89.2 = 376.8.
		Assert.Equal(89.2f, menu.adv.transform.localPosition.x - menu.web.transform.localPosition.x, 3);
		Assert.Equal(20f + 4 * 89.2f, menu.mobile.transform.localPosition.x, 3);
		// 440 is the screen's 480 less 2 × 20.
		Assert.Equal(440f, menu.panelHTMLpage.GetComponent<UIPanel>().clipRange.z);
		Assert.Equal(440, menu.html.GetComponent<NGUIHTML>().maxLineWidth);
		// 800 less logo and arrow (0.8 each), the hide button at y 112 and 0.8 tall, and 50.
		Assert.Equal(635.6f, menu.panelHTMLpage.GetComponent<UIPanel>().clipRange.w, 3);
	}

	[Fact]
	public void TurnToLandscapeSeenByUpdateStacksTheButtons()
	{
		PortraitLandscapeManage menu = StartLayout(false);
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		menu.gameObject.SendMessage("Update");
		Assert.Equal(UIAnchor.Side.BottomRight, menu.GetComponent<UIAnchor>().side);
		Assert.Equal(0.5f, menu.transform.localScale.x);
		Assert.Equal("(-120.0, 60.0, 0.0)", menu.web.transform.localPosition.ToString());
		Assert.Equal("(-120.0, 170.0, 0.0)", menu.adv.transform.localPosition.ToString());
		// 0.7071 is sin 45°, the z of a 90° turn about z, as Quaternion.Euler builds it from half
		// of 90 × π/180.
		Assert.Equal(0.7071f, menu.imageButtonHide.transform.localRotation.z, 4);
	}

	[Fact]
	public void TurnBackToPortraitLaysOutAtFullSize()
	{
		PortraitLandscapeManage menu = StartLayout(false);
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		menu.gameObject.SendMessage("Update");
		Screen.orientation = ScreenOrientation.Portrait;
		menu.gameObject.SendMessage("Update");
		Assert.Equal(1f, menu.transform.localScale.x);
		// Turning back restores scale 1 and the clip height worked out at Start.
		Assert.Equal(635.6f, menu.panelHTMLpage.GetComponent<UIPanel>().clipRange.w, 3);
	}

	[Fact]
	public void SimulatedLandscapeIsNeverLaidOutAgain()
	{
		PortraitLandscapeManage menu = StartLayout(true);
		// BottomRight on a portrait screen: the simulation lays out as landscape at Start.
		Assert.Equal(UIAnchor.Side.BottomRight, menu.GetComponent<UIAnchor>().side);
		Screen.orientation = ScreenOrientation.LandscapeRight;
		// Moved by hand; an Update after a turn to LandscapeRight must leave it there.
		menu.web.transform.localPosition = new Vector3(1, 2, 3);
		menu.gameObject.SendMessage("Update");
		Assert.Equal("(1.0, 2.0, 3.0)", menu.web.transform.localPosition.ToString());
	}

	[Fact]
	public void FlickerTintsEveryTenthOfASecond()
	{
		GUITexture texture = Make<GUITexture>("flicker");
		texture.gameObject.AddComponent<RandomizeColor>();
		texture.gameObject.SendMessage("Start");
		Time.deltaTime = 0.06f;
		// 0.06 s in all leaves the colour at its default, every channel 0.
		texture.gameObject.SendMessage("Update");
		Assert.Equal(new Color(), texture.color);
		// 0.12 s in all passes the tenth, and each channel is tinted within 0.1 to 0.9.
		texture.gameObject.SendMessage("Update");
		foreach (float channel in new[] { texture.color.r, texture.color.g, texture.color.b })
			Assert.InRange(channel, 0.1f, 0.9f);
	}

	[Fact]
	public void FlickerLeavesAnObjectWithoutGUITextureAlone()
	{
		GameObject plain = Make<RandomizeColor>("plain").gameObject;
		plain.SendMessage("Start");
		Time.deltaTime = 0.2f;
		// No assert: it passes when Update on an object without GUITexture throws nothing, since
		// the stub's SendMessage lets any exception through.
		plain.SendMessage("Update");
		plain.SendMessage("Update");
	}

	[Fact]
	public void ResizeSetsTheMinimumHeightToTheScreen()
	{
		Screen.height = 960;
		Resize resize = Make<Resize>("resize");
		resize.uiroot = Make<UIRoot>("UI Root");
		resize.gameObject.SendMessage("Start");
		// minimumHeight follows Screen.height, 960 here.
		Assert.Equal(960, resize.uiroot.minimumHeight);
	}

	[Fact]
	public void OnlyKnownLanguagesAreSavedAndLoadTheScene()
	{
		PlayerPrefs.SetString("language", "before");
		SelectLanguage select = Make<SelectLanguage>("flag");
		select.sceneName = "menu";
		select.language = "_fr";
		// _fr is not a known language: the saved value must stay before and the level name must
		// not become menu.
		select.gameObject.SendMessage("OnClick");
		Assert.Equal("before", PlayerPrefs.GetString("language"));
		Assert.Equal("test", Application.loadedLevelName);
		select.language = "_eng";
		// _eng is known: it is saved and sceneName becomes the loaded level.
		select.gameObject.SendMessage("OnClick");
		Assert.Equal("_eng", PlayerPrefs.GetString("language"));
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void OpenMenuShowsButtonsAndHidesItsOpener()
	{
		ShowMenu menu = Make<ShowMenu>("show");
		menu.buttons = new GameObject("buttons");
		menu.buttons.SetActive(false);
		// buttonShow is the clicked object itself, deactivated by its own click.
		menu.buttonShow = menu.gameObject;
		menu.gameObject.SendMessage("OnClick");
		Assert.True(menu.buttons.activeSelf);
		Assert.False(menu.gameObject.activeSelf);
	}

	[Fact]
	public void ShowARByReferenceSwitchesToTheARView()
	{
		ShowAR show = Make<ShowAR>("ar");
		show.arCamera = Make<Camera>("ARCamera");
		show.arCamera.enabled = false;
		GameObject[] shown = { show.logo = new GameObject("logo"), show.FlashButton = new GameObject("flash"), show.Gestures = new GameObject("gestures") };
		GameObject[] hidden = { show.AnchorTopLeft = new GameObject("tl"), show.AnchorTopRight = new GameObject("tr"), show.Info = new GameObject("info"), show.apollo = new GameObject("apollo") };
		// The objects to show start inactive, so each check sees a change.
		foreach (GameObject o in shown) o.SetActive(false);
		show.gameObject.SendMessage("OnClick");
		Assert.True(show.arCamera.enabled);
		Assert.All(shown, o => Assert.True(o.activeSelf));
		Assert.All(hidden, o => Assert.False(o.activeSelf));
	}

	[Fact]
	public void ShowARByTagSwitchesToTheARView()
	{
		string[] shownTags = { "MainCamera", "Logo", "FlashButton", "Gestures" };
		string[] hiddenTags = { "AnchorTopLeft", "AnchorTopRight", "Info", "Apollo" };
		GameObject[] shown = System.Array.ConvertAll(shownTags, t => new GameObject(t) { tag = t });
		GameObject[] hidden = System.Array.ConvertAll(hiddenTags, t => new GameObject(t) { tag = t });
		// The objects to show start inactive, which the stub's FindGameObjectWithTag would not
		// return.
		foreach (GameObject o in shown) o.SetActive(false);
		Make<ShowHideObjects>("button").gameObject.SendMessage("OnClick");
		Assert.All(shown, o => Assert.True(o.activeSelf));
		Assert.All(hidden, o => Assert.False(o.activeSelf));
	}
}
