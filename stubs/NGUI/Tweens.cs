// Stand-in for NGUI's tweens (UITweener, TweenPosition, TweenScale, TweenRotation, TweenAlpha), written
// from what the game's scripts (src/) call; not NGUI's source.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the tweens. While enabled, Update waits out <see cref="delay"/> and then moves the factor
/// 0 -> 1 (forward) or 1 -> 0 (reverse) over <see cref="duration"/> seconds of game time (real time when
/// <see cref="ignoreTimeScale"/>), handing each value to OnUpdate. A Once tween then turns itself off
/// and runs onFinished; Loop starts over and PingPong turns around.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn }
	public enum Style { Once, Loop, PingPong }

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public bool ignoreTimeScale = true;
	public float delay;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float mFactor;
	int mDirection = 1;
	bool mStarted;
	float mDelayLeft;

	/// <summary>Sets the target value for this factor.</summary>
	protected abstract void OnUpdate(float factor, bool isFinished);

	/// <summary>Replaces the onFinished list with this one callback.</summary>
	public void SetOnFinished(EventDelegate.Callback del)
	{
		onFinished.Clear();
		onFinished.Add(new EventDelegate(del));
	}

	/// <summary>Plays forward (to) or in reverse (from), from where the tween is now.</summary>
	public void Play(bool forward = true)
	{
		mDirection = forward ? 1 : -1;
		enabled = true;
		if (!mStarted) BeginDelay();
		if (mDelayLeft <= 0f) Sample(mFactor, false);
	}

	public void PlayForward() { Play(true); }

	public void PlayReverse() { Play(false); }

	/// <summary>Goes back to the start of the current direction and sets that value; the delay applies again.</summary>
	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = mDirection < 0 ? 1f : 0f;
		Sample(mFactor, false);
	}

	/// <summary>Sets the value for a factor, after the easing method.</summary>
	public void Sample(float factor, bool isFinished)
	{
		float f = UISprite.Clamp01(factor);
		if (method == Method.EaseIn) f = 1f - MathF.Cos(f * MathF.PI * 0.5f);
		OnUpdate(f, isFinished);
	}

	void BeginDelay()
	{
		mStarted = true;
		mDelayLeft = delay;
	}

	void OnDisable()
	{
		mStarted = false;
	}

	void Update()
	{
		float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (!mStarted) BeginDelay();
		if (mDelayLeft > 0f)
		{
			mDelayLeft -= dt;
			if (mDelayLeft > 0f) return;
			dt = -mDelayLeft;
			mDelayLeft = 0f;
		}

		mFactor += (duration > 0f ? dt / duration : 1f) * mDirection;

		bool finished = false;
		if (style == Style.Once)
		{
			if (mDirection > 0 && mFactor >= 1f) { mFactor = 1f; finished = true; }
			else if (mDirection < 0 && mFactor <= 0f) { mFactor = 0f; finished = true; }
		}
		else if (style == Style.Loop)
		{
			if (mFactor > 1f || mFactor < 0f) mFactor -= MathF.Floor(mFactor);
		}
		else
		{
			if (mFactor > 1f) { mFactor = 2f - mFactor; mDirection = -1; }
			else if (mFactor < 0f) { mFactor = -mFactor; mDirection = 1; }
		}

		Sample(mFactor, finished);
		if (finished)
		{
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}
}

/// <summary>Tweens its transform's localPosition.</summary>
public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localPosition = from * (1f - factor) + to * factor;
	}
}

/// <summary>Tweens its transform's localScale.</summary>
public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localScale = from * (1f - factor) + to * factor;
	}
}

/// <summary>Tweens its transform's localRotation through Euler angles (so 0 -> 720 turns twice).</summary>
public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localRotation = Quaternion.Euler(from * (1f - factor) + to * factor);
	}
}

/// <summary>Tweens the alpha of the widget on its object.</summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		float a = from * (1f - factor) + to * factor;
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) widget.alpha = a;
	}
}
