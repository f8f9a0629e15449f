// NGUI replacement, not the library: a popup list's chosen value and the callbacks run when it is set.
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : MonoBehaviour
{
	/// <summary>The list whose onChange callbacks are running, for them to read; null otherwise.</summary>
	public static UIPopupList current;

	public List<EventDelegate> onChange = new List<EventDelegate>();
	string selection;

	/// <summary>Setting it runs the onChange callbacks with current set to this list.</summary>
	public string value
	{
		get { return selection; }
		set
		{
			selection = value;
			UIPopupList before = current;
			current = this;
			foreach (EventDelegate d in onChange.ToArray()) d.callback();
			current = before;
		}
	}
}

public class EventDelegate
{
	public delegate void Callback();

	internal readonly Callback callback;

	public EventDelegate(Callback call) { callback = call; }

	public static void Add(List<EventDelegate> list, Callback callback) { list.Add(new EventDelegate(callback)); }
}
