// NGUI replacement: own code written from the game's calls. Widgets keep their text, sprite and
// colour; tweens move their value from `from` to `to` over `duration` each frame while enabled.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha { get { return color.a; } set { color.a = value; } }
	public int depth;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UIAtlas : MonoBehaviour {}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public UIAtlas atlas;
	private float fFill = 1f;
	/// <summary>The filled share, kept within 0..1.</summary>
	public float fillAmount { get { return fFill; } set { fFill = Mathf.Clamp01(value); } }
}

/// <summary>Steps through its frames while playing; the frames live in an atlas that is missing art here.</summary>
public class UISpriteAnimation : MonoBehaviour
{
	public string namePrefix = "";
	public int frameIndex { get; private set; }
	private bool bActive = true;
	public void Play() { bActive = true; }
	public void ResetToBeginning() { frameIndex = 0; bActive = true; }
	private void Update()
	{
		// Counts up by one each frame with no limit and changes no sprite; NGUI's
		// UISpriteAnimation steps at its frames-per-second rate through the atlas sprites named
		// with namePrefix, and loops or stops at the last one.
		if (bActive) frameIndex++;
	}
}

public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }
	public Style style = Style.Once;
	public float duration = 1f;
	/// <summary>0 at `from`, 1 at `to`.</summary>
	public float tweenFactor;
	private float fAmountPerDelta = 1f;

	protected abstract void OnUpdate(float fFactor);

	private void Update()
	{
		tweenFactor += (duration > 0f ? Time.deltaTime / duration : 1f) * fAmountPerDelta;
		if (style == Style.Loop && tweenFactor > 1f) tweenFactor -= 1f;
		else if (style == Style.PingPong && (tweenFactor > 1f || tweenFactor < 0f))
		{
			tweenFactor = tweenFactor > 1f ? 2f - tweenFactor : -tweenFactor;
			fAmountPerDelta = -fAmountPerDelta;
		}
		tweenFactor = Mathf.Clamp01(tweenFactor);
		OnUpdate(tweenFactor);
		if (style == Style.Once && (tweenFactor >= 1f && fAmountPerDelta > 0f || tweenFactor <= 0f && fAmountPerDelta < 0f)) enabled = false;
	}

	public void ResetToBeginning()
	{
		tweenFactor = fAmountPerDelta < 0f ? 1f : 0f;
		OnUpdate(tweenFactor);
	}
	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }
	public void Play(bool bForward)
	{
		fAmountPerDelta = bForward ? 1f : -1f;
		enabled = true;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;
	protected override void OnUpdate(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;
	protected override void OnUpdate(float f) { transform.localScale = Vector3.Lerp(from, to, f); }
}

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;
	protected override void OnUpdate(float f) { transform.localEulerAngles = Vector3.Lerp(from, to, f); }
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;
	protected override void OnUpdate(float f)
	{
		UIWidget w = gameObject.GetComponent<UIWidget>();
		if (w != null) w.alpha = Mathf.Lerp(from, to, f);
	}
}
