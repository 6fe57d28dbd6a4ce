// Stand-in for NGUI (UIAnchor, UIRoot, UIPanel) and the NGUIHTML component: plain components that
// keep the values the scripts set; nothing is laid out or drawn.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	public enum Side { BottomLeft, BottomRight }
	public Side side;
}

public class UIRoot : MonoBehaviour { public int minimumHeight; }

public class UIPanel : MonoBehaviour
{
	/// <summary>Centre x, centre y, width and height of the clipped area.</summary>
	public Vector4 clipRange;
}

public class NGUIHTML : MonoBehaviour { public int maxLineWidth; }
