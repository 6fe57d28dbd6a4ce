// Plays the Unity engine's part, which is not rebuilt here, for every script of src/ (Test aside):
// creates the objects a scene would hold, sets the scripts' fields as the inspector would, sends
// Start, then plays frames, a turn of the screen, taps, clicks and the tracker's reports, and
// prints what each step changed.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

// Objects that get Start and Update from this host; one made only with Make gets neither, whatever
// scripts it holds.
List<GameObject> scripts = new List<GameObject>();

GameObject Make(string name, GameObject parent = null)
{
	GameObject o = new GameObject(name);
	if (parent != null) o.transform.parent = parent.transform;
	return o;
}

// Registers the new object, so Start and Update also reach every MonoBehaviour added to it later,
// such as the UIAnchor and TrackableEventHandler below.
T Script<T>(string name, GameObject parent = null) where T : MonoBehaviour, new()
{
	GameObject o = Make(name, parent);
	scripts.Add(o);
	return o.AddComponent<T>();
}

// deltaTime is set once, so all count frames last the same; each frame sends Update to the
// registered objects in registration order.
void Frames(int count, float seconds)
{
	Time.deltaTime = seconds;
	for (int i = 0; i < count; i++)
		foreach (GameObject o in scripts) o.SendMessage("Update", null, SendMessageOptions.DontRequireReceiver);
}

void Print(string step, string changed) { Console.WriteLine("== " + step + ": " + changed); }

// The device.
Screen.width = 480;
Screen.height = 800;
Screen.orientation = ScreenOrientation.Portrait;

// The menu, with every object the layout moves.
PortraitLandscapeManage layout = Script<PortraitLandscapeManage>("AnchorBottom");
UIAnchor anchor = layout.gameObject.AddComponent<UIAnchor>();
// Each public GameObject field of the layout gets a child named after the field, so web, adv,
// info, html and the rest exist before Start.
foreach (FieldInfo field in typeof(PortraitLandscapeManage).GetFields())
	if (field.FieldType == typeof(GameObject)) field.SetValue(layout, Make(field.Name, layout.gameObject));
layout.labelReport = Make("report").AddComponent<GUIText>();
Make("Sprite", layout.web).transform.localScale = new Vector3(104, 104, 1);
layout.panelHTMLpage.AddComponent<UIPanel>();
NGUIHTML page = layout.html.AddComponent<NGUIHTML>();

// GUITexture is not a MonoBehaviour, so Script cannot make this object; it is registered by hand
// so RandomizeColor gets Start and Update.
GUITexture flicker = Make("flicker").AddComponent<GUITexture>();
scripts.Add(flicker.gameObject);
flicker.gameObject.AddComponent<RandomizeColor>();

Resize resize = Script<Resize>("UI Root");
resize.uiroot = resize.gameObject.AddComponent<UIRoot>();

ShowMenu showMenu = Script<ShowMenu>("buttonShow");
showMenu.buttons = Make("buttons");
// Hidden at first so the click below shows a change; buttonShow is the clicked object itself.
showMenu.buttons.SetActive(false);
showMenu.buttonShow = showMenu.gameObject;

TapEvents taps = Script<TapEvents>("Gestures");
taps.toShow = new[] { layout.htmlBackground };
layout.htmlBackground.SetActive(false);
taps.toHide = new[] { layout.web };
taps.html = layout.html;
taps.arcamera = Make("ARCamera");
GameObject logoWeb = Make("logo web");
logoWeb.tag = "LogoWeb";

ShowAR showAR = Script<ShowAR>("buttonAR");
showAR.arCamera = taps.arcamera.AddComponent<Camera>();
showAR.arCamera.enabled = false;
showAR.logo = Make("logo");
showAR.FlashButton = Make("FlashButton");
showAR.Gestures = taps.gameObject;
showAR.AnchorTopLeft = Make("AnchorTopLeft");
showAR.AnchorTopRight = Make("AnchorTopRight");
// Info is the layout's own info child, so the AR-by-reference click hides it in the menu too.
showAR.Info = layout.info;
showAR.apollo = Make("apollo");

// ShowHideObjects finds its objects by tag: it gets objects of its own, the logo inactive until shown.
foreach (string tag in new[] { "MainCamera", "Logo", "FlashButton", "Gestures", "AnchorTopLeft", "AnchorTopRight", "Info", "Apollo" })
	Make(tag).tag = tag;
// The stub's FindGameObjectWithTag skips inactive objects, so the print after the tag click finds
// Logo only if that click activated it; otherwise the lookup gives null and the print throws.
GameObject.FindGameObjectWithTag("Logo").SetActive(false);
ShowHideObjects showByTag = Script<ShowHideObjects>("buttonARByTag");

SelectLanguage language = Script<SelectLanguage>("flag_eng");
language.language = "_eng";
language.sceneName = "menu";

// The image target: a model, and a video that plays by itself.
TrackableBehaviour imageTarget = Script<TrackableBehaviour>("ImageTarget");
imageTarget.TrackableName = "stones";
TrackableEventHandler tracking = imageTarget.gameObject.AddComponent<TrackableEventHandler>();
// The menu buttons opened by the click below are what a found target hides, so the TRACKED report
// closes them again.
tracking.toShow = new[] { Make("marker info") };
tracking.toHide = new[] { showMenu.buttons };
GameObject model = Make("model", imageTarget.gameObject);
model.AddComponent<Renderer>();
model.AddComponent<Collider>();
VideoPlaybackBehaviour video = Make("video", imageTarget.gameObject).AddComponent<VideoPlaybackBehaviour>();
video.AutoPlay = true;

// The logo target: five materials, a logo of two renderers and a "blue" virtual button.
VirtualButtonEventHandler colours = Script<VirtualButtonEventHandler>("LogoTarget");
// ARTests expects a button named blue to give the logo the second material, index 1, which here is
// also the one named blue.
colours.m_TeapotMaterials = new Material[5];
string[] colourNames = { "red", "blue", "yellow", "green", "pink" };
for (int i = 0; i < 5; i++) colours.m_TeapotMaterials[i] = new Material { name = colourNames[i] };
colours.logoEvnolor = Make("logoEvnolor", colours.gameObject);
Renderer logoRenderer = colours.logoEvnolor.AddComponent<Renderer>();
Make("letters", colours.logoEvnolor).AddComponent<Renderer>().enabled = false;
VirtualButtonBehaviour blue = Make("blue", colours.gameObject).AddComponent<VirtualButtonBehaviour>();
blue.VirtualButtonName = "blue";

// The soccer-ball target, 2 wide on each side at scale 2.
VBSoccerballEventHandler soccer = Script<VBSoccerballEventHandler>("SoccerTarget");
soccer.transform.localScale = new Vector3(2, 2, 2);
soccer.gameObject.AddComponent<Collider>().bounds = new Bounds(new Vector3(), new Vector3(4, 0, 4));
Rigidbody ball = Make("soccerball", soccer.gameObject).AddComponent<Rigidbody>();
VirtualButtonBehaviour kick = Make("kick", soccer.gameObject).AddComponent<VirtualButtonBehaviour>();

// Start goes out once, object by object in registration order, and on each object to its scripts
// in the order they were added.
foreach (GameObject o in scripts) o.SendMessage("Start", null, SendMessageOptions.DontRequireReceiver);
// For this 480 by 800 screen MenuTests expects anchor BottomLeft, web at (20.0, 49.6, 0.0) scaled
// 0.8, adv 89.2 further right and an html width of 440; ARTests expects the model hidden and the
// logo shown.
Print("start, portrait", "anchor " + anchor.side + ", web " + layout.web.transform.localPosition + " scale "
      + layout.web.transform.localScale.x.ToString("F1") + ", adv " + layout.adv.transform.localPosition
      + ", html width " + page.maxLineWidth + "; UI root height " + resize.uiroot.minimumHeight
      + "; model shown " + model.renderer.enabled + "; logo shown " + logoRenderer.enabled);

// 0.04 s three times is 0.12 s, past the tenth of a second after which MenuTests expects a tint
// with each channel between 0.1 and 0.9.
Frames(3, 0.04f);
Print("frames", "flicker tint " + flicker.color.r.ToString("F2") + " " + flicker.color.g.ToString("F2") + " " + flicker.color.b.ToString("F2"));

Screen.orientation = ScreenOrientation.LandscapeLeft;
// For this screen MenuTests expects anchor BottomRight, root scale 0.5, web at (-120.0, 60.0, 0.0)
// and adv at (-120.0, 170.0, 0.0).
Frames(1, 0.04f);
Print("turn to LandscapeLeft", "anchor " + anchor.side + ", root scale " + layout.transform.localScale.x
      + ", web " + layout.web.transform.localPosition + ", adv " + layout.adv.transform.localPosition);

taps.gameObject.SendMessage("OnTap", new TapGesture { Selection = logoWeb });
Print("tap LogoWeb", "html background active " + layout.htmlBackground.activeSelf + ", web button active " + layout.web.activeSelf);
taps.gameObject.SendMessage("OnTap", new TapGesture { Position = new Vector2(200, 300) });
Print("tap on nothing", "focus " + CameraDevice.Instance.CurrentFocusMode);

showMenu.gameObject.SendMessage("OnClick");
Print("open menu", "buttons active " + showMenu.buttons.activeSelf + ", buttonShow active " + showMenu.buttonShow.activeSelf);
showByTag.gameObject.SendMessage("OnClick");
Print("AR by tag", "Logo active " + GameObject.FindGameObjectWithTag("Logo").activeSelf
      + ", AnchorTopLeft found " + (GameObject.FindGameObjectWithTag("AnchorTopLeft") != null));
showAR.gameObject.SendMessage("OnClick");
Print("AR by reference", "AR camera enabled " + showAR.arCamera.enabled + ", logo active " + showAR.logo.activeSelf
      + ", AnchorTopLeft active " + showAR.AnchorTopLeft.activeSelf + ", info active " + showAR.Info.activeSelf);

// Handlers hear only a change of status, and every TrackableBehaviour starts at NOT_FOUND.
imageTarget.OnTrackerUpdate(TrackableBehaviour.Status.TRACKED);
Print("tracker TRACKED", "model shown " + model.renderer.enabled + ", marker info active " + tracking.toShow[0].activeSelf
      + ", video " + video.CurrentState);
imageTarget.OnTrackerUpdate(TrackableBehaviour.Status.NOT_FOUND);
Print("tracker NOT_FOUND", "model shown " + model.renderer.enabled + ", video " + video.CurrentState);
// ARTests expects the video still playing after three 1 s frames from the loss and paused after
// the fourth.
Frames(4, 1f);
Print("4 frames of 1 s later", "video " + video.CurrentState);

blue.OnTrackerUpdate(true);
Print("virtual button blue", "logo material " + logoRenderer.material.name);
kick.OnTrackerUpdate(true);
Print("soccer ball kicked", "velocity " + ball.velocity + ", speed " + ball.velocity.magnitude.ToString("F2"));
// ARTests expects the speed kept after one 0.6 s frame and zero after the second.
Frames(2, 0.6f);
Print("1.2 s later", "velocity " + ball.velocity);

// Comes last: MenuTests expects _eng to be saved and the loaded level to become sceneName.
language.gameObject.SendMessage("OnClick");
Print("language _eng", "PlayerPrefs language " + PlayerPrefs.GetString("language") + ", loaded level " + Application.loadedLevelName);
