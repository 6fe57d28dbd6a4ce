/*
 * Lays out a button row, an HTML page view with its clip panel and scroll bar, hide/show image
 * buttons and the exit and flash controls to suit the screen orientation. Start fixes the starting
 * orientation, forced to landscape-left when simulateLandscape is set, and runs UpdatePositions
 * once. Update runs it again only when the real orientation changes, and never while simulating.
 * UpdatePositions first sets per-orientation scales, positions and sizes, then a shared tail
 * places the HTML area, scroll bar, image buttons, exit and flash from those values. Every
 * orientation other than Portrait, PortraitUpsideDown included, takes the landscape branch.
 */
using UnityEngine;

public class PortraitLandscapeManage : MonoBehaviour {
	/// <summary>
	/// Last orientation that was laid out; Update compares it with Screen.orientation so the layout
	/// is rebuilt only on a change.
	/// </summary>
	private ScreenOrientation  actualOrientation;
	
	private UIAnchor anchor;

	public GameObject web;
	public GameObject adv;
	public GameObject application;
	public GameObject games;
	public GameObject mobile;
	public GameObject exit;
	public GameObject exitBackground;
	public GameObject flash;
	public GameObject flashBackground;
	public GameObject topTitle; 
	public GameObject htmlBackground; 
	public GameObject panelHTMLpage; 
	public GameObject scrollBar; 
	public GameObject scrollBarBackground; 
	public GameObject  imageButtonHide;
	public GameObject  imageButtonShow;
	public GameObject  logo;
	public GameObject  arrow;
	public GameObject  button;
	public GameObject  html;
	/// <summary>
	/// When true, Start fixes landscape-left and Update stops checking the device orientation.
	/// </summary>
	public bool simulateLandscape = false;
	public GUIText labelReport;
	public GameObject info;
	public bool isDebugging = false;
	
	void Start() {
		labelReport.text += "\n" + Screen.width + "x" + Screen.height + "\n";
		if(simulateLandscape){
			actualOrientation = ScreenOrientation.LandscapeLeft;
		}
		else{
			actualOrientation = Screen.orientation;
		}
		MyMultiPlatform.Log("initial Screen.orientation: " + actualOrientation, isDebugging);
		
		// The anchor must be fetched before UpdatePositions, which sets its side.
		anchor = GetComponent<UIAnchor>();
		MyMultiPlatform.Log("initial web.transform.localPosition: " + web.transform.localPosition, isDebugging);
		UpdatePositions();
		
	}	

	// Update is called once per frame
	void Update () {
		// Storing the new orientation before relaying out makes each change trigger exactly one
		// UpdatePositions call.
		if (!simulateLandscape && actualOrientation != Screen.orientation) {
			actualOrientation = Screen.orientation;
			MyMultiPlatform.Log("actualOrientation Screen.orientation: " + actualOrientation, isDebugging);
			MyMultiPlatform.Log("pre web.transform.localPosition: " + web.transform.localPosition, isDebugging);
			UpdatePositions();
			MyMultiPlatform.Log("post web.transform.localPosition: " + web.transform.localPosition, isDebugging);
		}
	}

	private void UpdatePositions(){
		// Defaults: w is replaced in both branches, but only Portrait replaces h, so the landscape
		// HTML area keeps a height of 620.
		float w = 580;
		float h = 620;
		float offsetH = 104;
		Vector3 iBscale;
		Vector3 iPosHide;
		Quaternion iRotHide;
		Vector3 iPosShow;
		Quaternion iRotShow;

		if (actualOrientation == ScreenOrientation.Portrait){
			anchor.side = UIAnchor.Side.BottomLeft;
			// Full size again after a landscape layout halved the root.
			transform.localScale = new Vector3(1f, 1f, 1f);
			float txtOffset = 6f;
			// The button width is read from the x scale of the Sprite child.
			offsetH = web.transform.FindChild("Sprite").transform.localScale.x;
			float scale = 1f;
			// Scale drops in steps of 0.1 until five buttons plus four 6-unit gaps fit the width.
			// With a width of 104 on a 480-wide screen: 1.0 gives 544, 0.9 gives 492, and 0.8
			// gives 440, which fits.
			while( offsetH * scale * 5f + txtOffset * 4f > Screen.width){
				scale -= 0.1f;
			}
			web.transform.localScale = new Vector3(scale, scale, 1f);
			adv.transform.localScale = new Vector3(scale, scale, 1f);
			application.transform.localScale = new Vector3(scale, scale, 1f);
			games.transform.localScale = new Vector3(scale, scale, 1f);
			mobile.transform.localScale = new Vector3(scale, scale, 1f);
			imageButtonHide.transform.localScale = new Vector3(scale, scale, 1f);
			imageButtonShow.transform.localScale = new Vector3(scale, scale, 1f);
			exit.transform.localScale = new Vector3(scale, scale, 1f);
			topTitle.transform.localScale = new Vector3(scale, scale, 1f);
			info.transform.localScale = new Vector3(scale, scale, 1f);
			flash.transform.localScale = new Vector3(scale, scale, 1f);
			offsetH = web.transform.FindChild("Sprite").transform.localScale.x;
			// Centres the row by splitting the spare width. In the example above, (480 - 440) / 2
			// = 20.
			web.transform.localPosition = new Vector3((Screen.width - (offsetH * scale * 5f + txtOffset * 4f)) / 2f,
			                                          62 * scale,
			                                          0f);
			MyMultiPlatform.Log("lPosx: " + web.transform.localPosition.x
			                    + " Screen.width: " + Screen.width
			                    + " buttonDimension: " + offsetH
			                    + " scale: " + scale
			                    + " offset: " + txtOffset
			                    , isDebugging);
			// Each button is placed from the one before it, one scaled width plus 6 further right,
			// so these lines must run in this order. In the example each step is 89.2.
			adv.transform.localPosition = web.transform.localPosition + new Vector3(offsetH * scale + txtOffset, 0, 0);
			application.transform.localPosition = adv.transform.localPosition + new Vector3(offsetH * scale + txtOffset, 0, 0);
			games.transform.localPosition = application.transform.localPosition + new Vector3(offsetH * scale + txtOffset, 0, 0);
			mobile.transform.localPosition = games.transform.localPosition + new Vector3(offsetH * scale + txtOffset, 0, 0);
			iBscale = new Vector3(1f,1f,1f);
			// Both image buttons sit centred over the third of the five buttons, the middle one;
			// the show button is set at z 15.
			iPosHide = new Vector3(application.transform.localPosition.x + offsetH *
			                               scale / 2,
			                               140 * scale, 0);
			iRotHide = Quaternion.Euler(new Vector3(0, 0, 0));
			iPosShow = new Vector3(application.transform.localPosition.x +
			                               offsetH * scale / 2,
			                               50 * scale, 15);
			iRotShow = Quaternion.Euler(new Vector3(0, 0, 0));

			// Leaves a 30-unit margin on the HTML width.
			w = Screen.width - 30;
			float toJustDebug = 50;
			// The extra 50-unit height reserve is dropped on screens 320 or fewer wide.
			if (Screen.width <= 320) toJustDebug = 0;
			
			// imageButtonHide is moved to iPosHide only below, so its new height is read from there.
			h = (Screen.height - logo.transform.localScale.y * topTitle.transform.localScale.y
			     - arrow.transform.localScale.y * topTitle.transform.localScale.y
			     - iPosHide.y
			     - imageButtonHide.transform.localScale.y * transform.localScale.x
			     - toJustDebug);
			Debug.Log("DIMENSIONS. screen: " + Screen.width + "x" + Screen.height
			          + " logo: " + logo.transform.localScale.y
			          + " arrow: " + arrow.transform.localScale.y
			          + " btton: " + button.transform.localScale.y);
			MyMultiPlatform.Log("Screen " + Screen.width + "x" + Screen.height + " " + htmlBackground.transform.localPosition.x + " " +  (Screen.width - htmlBackground.transform.localPosition.x), isDebugging);
		}
		else{
			// Landscape anchors bottom-right and halves the whole root. The buttons stack upward
			// 110 apart from (-120, 60), and both image buttons turn 90 degrees.
			anchor.side = UIAnchor.Side.BottomRight;

			transform.localScale = new Vector3(.5f,.5f, 1);
			web.transform.localPosition = new Vector3(-120, 60, 0);
			adv.transform.localPosition = web.transform.localPosition + new Vector3(0, 110, 0);
			application.transform.localPosition = adv.transform.localPosition + new Vector3(0, 110, 0);
			games.transform.localPosition = application.transform.localPosition + new Vector3(0, 110, 0);
			mobile.transform.localPosition = games.transform.localPosition + new Vector3(0, 110, 0);
			exit.transform.localScale = new Vector3(.5f, .5f, 1f);
			topTitle.transform.localScale = new Vector3(.5f, .5f, 1f);
			
			// Fixed width; h keeps its default of 620.
			w = 515;
			iBscale = new Vector3(.5f,.5f,1);
			iPosHide = new Vector3(-140,  270,  0);
			iRotHide = Quaternion.Euler(new Vector3(0, 0, 90));
			iPosShow = new Vector3(-30, 270, 15);
			iRotShow = Quaternion.Euler(new Vector3(0, 0, 90));
		}
		htmlBackground.transform.localScale = new Vector3(w , h , 1);
		// Puts the background's top 10 units below the arrow's lower edge. Every term is scaled by
		// topTitle's x scale, so landscape uses half these distances.
		Vector3 htmlBackgroundPosition = new Vector3(10 * topTitle.transform.localScale.x,
		                                     arrow.transform.localPosition.y * topTitle.transform.localScale.x
		                                    - arrow.transform.localScale.y * topTitle.transform.localScale.x - 10 * topTitle.transform.localScale.x,
		                                    30);
		htmlBackground.transform.localPosition = htmlBackgroundPosition;
		// The clip width, Screen.width - 40, and the height h are read back below through
		// components 2 and 3.
		Vector4 panelHTMLclip = new Vector4(0,0,Screen.width - 40,h);
		panelHTMLpage.GetComponent<UIPanel>().clipRange = panelHTMLclip;
		// Puts the panel's left edge at x = 20. The panel moves down by half its height so its top
		// sits 10 units, unscaled here, under the arrow's lower edge.
		Vector3 panelHTML = new Vector3(panelHTMLclip[2] / 2 + 20,  
		                                -panelHTMLclip[3] / 2  
		                                + arrow.transform.localPosition.y * topTitle.transform.localScale.x
		                                - arrow.transform.localScale.y * topTitle.transform.localScale.x
		                                - 10,
		                                0);
		panelHTMLpage.transform.localPosition = panelHTML;
		// The scroll bar sits 10 units in from the right edge, level with the background's top,
		// and its background takes the same height h.
		Vector3 iScrollBar = new Vector3(Screen.width - 10, 
		                                 arrow.transform.localPosition.y * topTitle.transform.localScale.x
		                                 - arrow.transform.localScale.y * topTitle.transform.localScale.x - 10 * topTitle.transform.localScale.x,
		                                 0);
		scrollBar.transform.localPosition = iScrollBar;
		scrollBarBackground.transform.localScale = new Vector3(14, h , 1);
		
		// The image buttons are moved only now, after h has been computed from iPosHide.
		imageButtonHide.transform.localPosition = iPosHide;
		imageButtonHide.transform.localRotation = iRotHide;
		imageButtonShow.transform.localPosition = iPosShow;
		imageButtonShow.transform.localRotation = iRotShow;
		int widthWithMargins = Screen.width - 40;
		// The HTML text wraps at the same width as the clip range.
		html.GetComponent<NGUIHTML>().maxLineWidth = widthWithMargins;
		// Moves exit in from its anchor corner by half its background's x scale plus 10, all times
		// exit's own scale, using the same offset for x and y. With a background of 80 and a
		// landscape scale of 0.5, that is -(20 + 5) = -25.
		exit.transform.localPosition = new Vector3( - exitBackground.transform.localScale.x / 2 * exit.transform.localScale.x - 10 * exit.transform.localScale.x,
		                                            - exitBackground.transform.localScale.x / 2 * exit.transform.localScale.x - 10 * exit.transform.localScale.x,
		                                            0);
		// Flash uses the same corner formula with its own background and scale.
		flash.transform.localPosition = new Vector3( - flashBackground.transform.localScale.x / 2 * flash.transform.localScale.x - 10 * flash.transform.localScale.x,
		                                            - flashBackground.transform.localScale.x / 2 * flash.transform.localScale.x - 10 * flash.transform.localScale.x,
		                                            0);
	}
	
}
