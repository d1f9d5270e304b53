// Stand-in for NGUI, the UI kit: widgets, labels, sprites, the tweens and UICamera.
// The tweens really move their value each frame onto the widget, renderer or transform of their object.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	public Color color = Color.white;
	public Pivot pivot = Pivot.Center;

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

public class UIBasicSprite : UIWidget
{
}

public class UISpriteData
{
	public string name;
}

public class UISprite : UIBasicSprite
{
	public string spriteName = string.Empty;

	/// <summary>
	/// This stub always returns data named after spriteName, even when the name is empty. NGUI
	/// looks the name up in the sprite's atlas and can return null.
	/// </summary>
	public UISpriteData GetAtlasSprite()
	{
		return new UISpriteData { name = spriteName };
	}
}

public class UI2DSprite : UIBasicSprite
{
	public Sprite sprite2D;
}

public class UICamera : MonoBehaviour
{
	public static Camera mainCamera
	{
		get
		{
			UICamera ui = Player.Find<UICamera>();
			return ui == null ? null : ui.GetComponent<Camera>();
		}
	}
}

/// <summary>
/// Plays once from its factor 0 (from) to 1 (to) over duration, forward or in reverse, and stops itself.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public float tweenFactor { get; private set; }
	float direction = 1f;

	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }

	public void Play(bool forward)
	{
		direction = forward ? 1f : -1f;
		enabled = true;
	}

	public void ResetToBeginning()
	{
		tweenFactor = direction < 0 ? 1f : 0f;
		OnUpdate(tweenFactor);
	}

	/// <summary>
	/// This stub ignores delay, tween style and animation curve, and raises no onFinished. NGUI
	/// tweens can also loop or ping-pong.
	/// </summary>
	void Update()
	{
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		tweenFactor += step * direction;
		bool finished = tweenFactor >= 1f || tweenFactor <= 0f;
		if(finished) tweenFactor = tweenFactor >= 1f ? 1f : 0f;
		OnUpdate(tweenFactor);
		if(finished) enabled = false;
	}

	protected abstract void OnUpdate(float factor);
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor)
	{
		float a = from + (to - from) * factor;
		UIWidget widget = GetComponent<UIWidget>();
		if(widget != null) widget.alpha = a;
		SpriteRenderer sr = GetComponent<SpriteRenderer>();
		if(sr != null) sr.color = new Color(sr.color.r, sr.color.g, sr.color.b, a);
	}
}

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	protected override void OnUpdate(float factor)
	{
		Color c = Color.Lerp(from, to, factor);
		UIWidget widget = GetComponent<UIWidget>();
		if(widget != null) widget.color = c;
		SpriteRenderer sr = GetComponent<SpriteRenderer>();
		if(sr != null) sr.color = c;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor)
	{
		transform.localPosition = Vector3.Lerp(from, to, factor);
	}
}

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor)
	{
		transform.localEulerAngles = Vector3.Lerp(from, to, factor);
	}
}
