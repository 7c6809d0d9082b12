// Stand-in for NGUI's SpringPanel, written from what the game's scripts (src/) call; not NGUI's source.
using System;
using UnityEngine;

/// <summary>
/// Springs a panel's local position toward a target on unscaled time, moving the UIPanel's clipOffset
/// the other way so the clipped view follows; turns itself off on arrival.
/// </summary>
public class SpringPanel : MonoBehaviour
{
	Vector3 mTarget;
	float mStrength = 10f;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.mTarget = pos;
		sp.mStrength = strength;
		sp.enabled = true;
		return sp;
	}

	void Update()
	{
		Vector3 before = transform.localPosition;
		float k = 1f - MathF.Exp(-mStrength * RealTime.deltaTime);
		Vector3 after = before + (mTarget - before) * k;
		bool arrived = (mTarget - after).sqrMagnitude < 0.0001f;
		if (arrived) after = mTarget;
		transform.localPosition = after;

		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null)
		{
			Vector2 offset = panel.clipOffset;
			panel.clipOffset = new Vector2(offset.x - (after.x - before.x), offset.y - (after.y - before.y));
		}
		if (arrived) enabled = false;
	}
}
