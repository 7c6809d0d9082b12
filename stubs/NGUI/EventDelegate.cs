// Stand-in for NGUI's EventDelegate, written from what the game's scripts (src/) call; not NGUI's source.
using System.Collections.Generic;

/// <summary>A callback kept in a list, such as a tween's onFinished.</summary>
public class EventDelegate
{
	public delegate void Callback();

	readonly Callback mCallback;

	public EventDelegate(Callback call)
	{
		mCallback = call;
	}

	/// <summary>Calls every callback of the list (a copy, so callbacks may change the list).</summary>
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		EventDelegate[] copy = list.ToArray();
		for (int i = 0; i < copy.Length; i++)
		{
			if (copy[i] != null && copy[i].mCallback != null) copy[i].mCallback();
		}
	}
}
