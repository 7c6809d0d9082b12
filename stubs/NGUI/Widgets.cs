// Stand-in for NGUI's widgets, written from what the game's scripts (src/) call; not NGUI's source.
// Widgets only hold their values: nothing is drawn.
using UnityEngine;

/// <summary>Common part of UILabel, UISprite and UITexture: color/alpha, depth and width.</summary>
public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int depth;
	public int width = 100;

	/// <summary>The alpha of the widget's color.</summary>
	public float alpha
	{
		get { return color.a; }
		set { Color c = color; c.a = value; color = c; }
	}
}

public class UILabel : UIWidget
{
	string mText = "";

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}
}

public class UISprite : UIWidget
{
	public string spriteName;

	float mFill = 1f;

	/// <summary>Filled part of the sprite, 0 to 1.</summary>
	public float fillAmount
	{
		get { return mFill; }
		set { mFill = Clamp01(value); }
	}

	internal static float Clamp01(float v) { return v < 0f ? 0f : (v > 1f ? 1f : v); }
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIPanel : MonoBehaviour
{
	public Vector2 clipOffset;
}

/// <summary>The game only keeps a reference to it.</summary>
public class UIScrollView : MonoBehaviour
{
}

public class UIButton : MonoBehaviour
{
	/// <summary>Called when the button is tapped (the host plays UICamera's part).</summary>
	public System.Collections.Generic.List<EventDelegate> onClick = new System.Collections.Generic.List<EventDelegate>();

	string mNormalSprite;

	/// <summary>The sprite shown in the normal state; setting it changes the UISprite on this object.</summary>
	public string normalSprite
	{
		get
		{
			if (mNormalSprite == null)
			{
				UISprite s = GetComponent<UISprite>();
				if (s != null) return s.spriteName;
			}
			return mNormalSprite;
		}
		set
		{
			mNormalSprite = value;
			UISprite s = GetComponent<UISprite>();
			if (s != null) s.spriteName = value;
		}
	}
}

public class UIInput : MonoBehaviour
{
	string mValue = "";

	public string value
	{
		get { return mValue; }
		set { mValue = value ?? ""; }
	}
}

public class UISlider : MonoBehaviour
{
	float mValue = 1f;

	/// <summary>Slider position, 0 to 1.</summary>
	public float value
	{
		get { return mValue; }
		set { mValue = UISprite.Clamp01(value); }
	}
}
