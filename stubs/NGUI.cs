// Stand-in for the NGUI library: UIPopupList, EventDelegate, Localization, NGUITools and TweenScale, only what the game calls.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	Callback mCallback;

	public EventDelegate(Callback call) { mCallback = call; }

	public bool Execute()
	{
		if (mCallback == null) return false;
		mCallback();
		return true;
	}

	/// <summary>Adds the callback unless the list already has it; returns its delegate.</summary>
	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		foreach (EventDelegate d in list)
			if (d.mCallback == callback) return d;
		var e = new EventDelegate(callback);
		list.Add(e);
		return e;
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate d in list.ToArray()) d.Execute();
	}
}

public class UIPopupList : MonoBehaviour
{
	/// <summary>The popup list whose onChange is running (set when value changes).</summary>
	public static UIPopupList current;

	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] string mSelectedItem;

	/// <summary>Setting another item sets current to this list and runs onChange.</summary>
	public string value
	{
		get => mSelectedItem;
		set
		{
			if (mSelectedItem == value) return;
			mSelectedItem = value;
			current = this;
			EventDelegate.Execute(onChange);
		}
	}
}

/// <summary>knownLanguages is loaded by the host; language is kept in PlayerPrefs ("Language", default "English"), as NGUI does.</summary>
public static class Localization
{
	static string mLanguage;

	public static string[] knownLanguages;

	public static string language
	{
		get => mLanguage ??= PlayerPrefs.GetString("Language", "English");
		set
		{
			mLanguage = value;
			PlayerPrefs.SetString("Language", value);
		}
	}

	internal static void Reset()
	{
		knownLanguages = null;
		mLanguage = null;
	}
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state, bool compatibilityMode = true)
	{
		if (go) go.SetActive(state);
	}
}

/// <summary>While enabled, pulses its object's localScale back and forth between from and to, duration seconds each way.</summary>
public class TweenScale : MonoBehaviour
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;
	public float duration = 1f;
	[System.NonSerialized] float factor;

	public Vector3 value { get => transform.localScale; set => transform.localScale = value; }

	void Update()
	{
		factor += duration > 0f ? Time.deltaTime / duration : 1f;
		value = Vector3.Lerp(from, to, Mathf.PingPong(factor, 1f));
	}
}
