using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's host: registers the scenes, starts at "Splash", and turns a person's
/// commands into frames and input. The tests drive the game through the same Run calls.
/// </summary>
public class Host
{
	const int DragFrames = 10;

	public Host(string saveFolder)
	{
		Directory.CreateDirectory(saveFolder);
		EngineHost.SaveFolder = Path.GetFullPath(saveFolder);
		EngineHost.Reset();
		EngineHost.RegisterScene("Splash", StartScenes.BuildSplash);
		EngineHost.RegisterScene("MainMenu", StartScenes.BuildMainMenu);
		EngineHost.RegisterScene("operateNow", OperateNowScene.Build);
		SurgeryScenes.Register();
		EngineHost.LoadScene("Splash");
	}

	public string SceneName
	{
		get { return SceneManager.GetActiveScene().name; }
	}

	/// <summary>Runs one command line and returns the answer.</summary>
	public string Run(string line)
	{
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return "";
		try
		{
			switch (w[0])
			{
				case "wait": return Wait(Num(w[1]));
				case "click": return Click(w[1]);
				case "tap": return Tap(w[1]);
				case "drag": return Drag(w[1], w[2]);
				case "pinch": return Pinch(Num(w[1]));
				case "choose": return Choose(w[1], string.Join(" ", w, 2, w.Length - 2));
				case "key": return Key(w[1]);
				case "show": return Show(w[1]);
				default: return "unknown command: " + w[0];
			}
		}
		catch (IndexOutOfRangeException)
		{
			return "missing argument for " + w[0];
		}
	}

	public string Wait(float seconds)
	{
		int frames = Mathf.CeilToInt(seconds / EngineHost.FrameLength - 0.001f);
		for (int i = 0; i < frames; i++)
			EngineHost.Step(EngineHost.FrameLength);
		return "waited " + seconds.ToString(CultureInfo.InvariantCulture) + " s; scene " + SceneName;
	}

	/// <summary>The active object at path, or null with the answer that says why not.</summary>
	static GameObject Target(string path, out string refusal)
	{
		GameObject go = EngineHost.Find(path);
		refusal = go == null ? "no object " + path : !go.activeInHierarchy ? "refused: " + path + " is inactive" : null;
		return refusal == null ? go : null;
	}

	/// <summary>A click comes in a frame after the one that showed its button, once the pending Starts ran.</summary>
	string Click(string path)
	{
		EngineHost.Step(EngineHost.FrameLength);
		string refusal;
		GameObject go = Target(path, out refusal);
		if (go == null)
			return refusal;
		Button button = go.GetComponent<Button>();
		if (button != null && (!button.interactable || !button.enabled))
			return "refused: " + path + " is not interactable";
		// The pointer reaches a button through an enabled graphic, its own or a shown child's.
		if (go.GetComponent<Graphic>() != null && !Array.Exists(go.GetComponentsInChildren<Graphic>(), g => g.enabled))
			return "refused: " + path + " has no enabled graphic";

		EngineHost.PointerOverUI = go;
		if (button != null)
			button.onClick.Invoke();
		go.SendMessage("OnClick");
		EngineHost.Step(EngineHost.FrameLength);
		EngineHost.PointerOverUI = null;
		return "clicked " + path;
	}

	string Tap(string path)
	{
		string refusal;
		GameObject go = Target(path, out refusal);
		if (go == null)
			return refusal;
		Vector2 at = ToScreen(go.transform.position);
		Press(at, TouchPhase.Began, Vector2.zero);
		Release(at);
		return "tapped " + path;
	}

	string Drag(string from, string to)
	{
		Vector2? a = Point(from), b = Point(to);
		if (a == null)
			return "no object " + from;
		if (b == null)
			return "no object " + to;
		Vector2 step = (b.Value - a.Value) / DragFrames;
		Press(a.Value, TouchPhase.Began, Vector2.zero);
		for (int i = 1; i <= DragFrames; i++)
			Press(a.Value + step * i, TouchPhase.Moved, step);
		Release(b.Value);
		return "dragged " + from + " to " + to;
	}

	/// <summary>Two fingers around the screen's centre move d pixels apart (negative: together).</summary>
	string Pinch(float d)
	{
		Vector2 centre = new Vector2(Screen.width / 2f, Screen.height / 2f);
		Vector2 half = new Vector2(300f, 0f);
		Vector2 step = new Vector2(d / 2f / DragFrames, 0f);
		for (int i = 1; i <= DragFrames; i++)
		{
			Vector2 spread = half + step * i;
			EngineHost.SetPointer(centre - spread, true);
			EngineHost.SetTouches(Finger(centre - spread, TouchPhase.Moved, -step, 0), Finger(centre + spread, TouchPhase.Moved, step, 1));
			EngineHost.Step(EngineHost.FrameLength);
		}
		Release(centre - half - step * DragFrames);
		return "pinched " + d.ToString(CultureInfo.InvariantCulture);
	}

	string Choose(string path, string item)
	{
		GameObject go = EngineHost.Find(path);
		UIPopupList list = go == null ? null : go.GetComponent<UIPopupList>();
		if (list == null)
			return "no popup list " + path;
		if (!list.items.Contains(item))
			return "refused: " + path + " has no item " + item;
		list.value = item;
		EngineHost.Step(EngineHost.FrameLength);
		return "chose " + item;
	}

	string Key(string key)
	{
		KeyCode code;
		if (!Enum.TryParse(key, true, out code))
			return "unknown key " + key;
		EngineHost.PressKey(code);
		EngineHost.Step(EngineHost.FrameLength);
		return "pressed " + code;
	}

	/// <summary>The object's state: active, its Text, Image, popup value, Button, renderer, sound and position.</summary>
	public string Show(string path)
	{
		GameObject go = EngineHost.Find(path);
		if (go == null)
			return "no object " + path;
		StringBuilder s = new StringBuilder(path + ": " + (go.activeInHierarchy ? "active" : go.activeSelf ? "active (parent inactive)" : "inactive"));
		Text text = go.GetComponent<Text>();
		if (text != null)
			s.Append(" | text \"" + text.text.Replace("\n", "\\n") + "\"" + (text.enabled ? "" : " (disabled)"));
		Image image = go.GetComponent<Image>();
		if (image != null)
			s.Append(" | image " + (image.sprite == null ? "none" : image.sprite.name) + " fill " + F(image.fillAmount) + (image.enabled ? "" : " (disabled)"));
		UIPopupList list = go.GetComponent<UIPopupList>();
		if (list != null)
			s.Append(" | value " + list.value);
		Button button = go.GetComponent<Button>();
		if (button != null)
			s.Append(" | button " + (button.interactable ? "interactable" : "not interactable"));
		SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
		if (sr != null)
			s.Append(" | sprite " + (sr.enabled ? "shown" : "hidden") + " alpha " + F(sr.color.a));
		AudioSource audio = go.GetComponent<AudioSource>();
		if (audio != null)
			s.Append(audio.isPlaying ? " | playing" : " | silent");
		Collider2D col = go.GetComponent<Collider2D>();
		if (col != null)
			s.Append(" | collider " + (col.enabled ? "on" : "off"));
		Vector3 p = go.transform.position;
		s.Append(" | tag " + go.tag + " | at " + F(p.x) + "," + F(p.y) + "," + F(p.z) + " scale " + F(go.transform.localScale.x));
		return s.ToString();
	}

	void Press(Vector2 at, TouchPhase phase, Vector2 delta)
	{
		EngineHost.SetPointer(at, true);
		EngineHost.SetTouches(Finger(at, phase, delta, 0));
		EngineHost.Step(EngineHost.FrameLength);
	}

	void Release(Vector2 at)
	{
		EngineHost.SetPointer(at, false);
		EngineHost.SetTouches(Finger(at, TouchPhase.Ended, Vector2.zero, 0));
		EngineHost.Step(EngineHost.FrameLength);
		EngineHost.SetTouches();
	}

	static Touch Finger(Vector2 at, TouchPhase phase, Vector2 delta, int id)
	{
		Touch t = new Touch();
		t.position = at;
		t.deltaPosition = delta;
		t.phase = phase;
		t.fingerId = id;
		return t;
	}

	/// <summary>A path's object or a world point "x,y", as a screen point.</summary>
	Vector2? Point(string arg)
	{
		string[] xy = arg.Split(',');
		float x, y;
		if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
			&& float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
			return ToScreen(new Vector3(x, y, 0f));
		GameObject go = EngineHost.Find(arg);
		if (go == null)
			return null;
		return ToScreen(go.transform.position);
	}

	static Vector2 ToScreen(Vector3 world)
	{
		return Camera.main.WorldToScreenPoint(world);
	}

	static float Num(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static string F(float v)
	{
		return Math.Round(v, 2).ToString(CultureInfo.InvariantCulture);
	}
}
