// Stand-in for the NGUI widgets the scripts use: a small working replacement with only the members
// they call, no drawing. Not NGUI's code.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
}

public class UISprite : UIWidget
{
	public string spriteName;
	public float fillAmount = 1f;
}

public class UISlicedSprite : UISprite
{
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

/// <summary>
/// A changed value calls functionName on eventReceiver.
/// </summary>
public class UISlider : MonoBehaviour
{
	public GameObject eventReceiver;
	public string functionName;
	private float value;

	public float sliderValue
	{
		get { return value; }
		set
		{
			if (this.value == value)
			{
				return;
			}
			this.value = value;
			if (eventReceiver)
			{
				eventReceiver.SendMessage(functionName);
			}
		}
	}
}

/// <summary>
/// Runs while enabled: each frame moves its value from `from` to `to` over the duration.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	private float factor;
	private float direction = 1f;

	public void Play(bool forward)
	{
		direction = forward ? 1f : -1f;
		enabled = true;
	}

	public void Reset()
	{
		factor = direction > 0f ? 0f : 1f;
		Apply(factor);
	}

	protected void Update()
	{
		factor = Mathf.Clamp01(factor + direction * Time.deltaTime / duration);
		Apply(factor);
		if (factor == (direction > 0f ? 1f : 0f))
		{
			enabled = false;
		}
	}

	protected abstract void Apply(float t);

	protected static Vector3 Lerp(Vector3 from, Vector3 to, float t)
	{
		return from + (to - from) * t;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Apply(float t)
	{
		transform.localPosition = Lerp(from, to, t);
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = new Vector3(1f, 1f, 1f);
	public Vector3 to = new Vector3(1f, 1f, 1f);

	protected override void Apply(float t)
	{
		transform.localScale = Lerp(from, to, t);
	}
}
