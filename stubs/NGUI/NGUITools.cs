// Stand-in for NGUI's NGUITools and RealTime, written from what the game's scripts (src/) call; not NGUI's source.
using UnityEngine;

public static class NGUITools
{
	/// <summary>Activates or deactivates the object (nothing happens for null).</summary>
	public static void SetActive(GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}
}

/// <summary>Time that keeps running while Time.timeScale is 0.</summary>
public static class RealTime
{
	public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}
