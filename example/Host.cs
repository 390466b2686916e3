// The host's part: the typed commands of the example, run against the scenes that Scenes builds.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	/// <summary>Starts over at the named scene with empty PlayerPrefs.</summary>
	public static void Start(string scene)
	{
		Scenes.Register();
		Engine.Reset(scene);
	}

	/// <summary>Runs one typed command: scene, frames, tap, hold, key, show or prefs.</summary>
	public static void Run(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		int count;
		switch (words[0])
		{
			case "scene" when words.Length == 2:
				// As on a device, the scene's first frame runs before a finger can touch it.
				Engine.Load(words[1]);
				Frames(1, new Touch[0]);
				return;
			case "frames" when words.Length == 2 && int.TryParse(words[1], out count):
				Frames(count, new Touch[0]);
				return;
			case "tap" when words.Length == 2:
				Hold(words.Skip(1).ToArray(), 0);
				return;
			case "hold" when words.Length > 2 && int.TryParse(words[words.Length - 1], out count):
				Hold(words.Skip(1).Take(words.Length - 2).ToArray(), count);
				return;
			case "key" when words.Length == 3 && int.TryParse(words[2], out count) && Enum.TryParse(words[1], out KeyCode key):
				Input.keys = new[] { key };
				Frames(count, new Touch[0]);
				Input.keys = new KeyCode[0];
				return;
			case "show":
				Show();
				return;
			case "prefs":
				foreach (var pref in PlayerPrefs.values) Console.WriteLine(pref.Key + " = " + Number(pref.Value));
				return;
		}
		Console.WriteLine("Commands: scene NAME, frames N, tap NAME, hold NAME... N, key RightArrow|LeftArrow|Space N, show, prefs");
	}

	static void Frames(int count, Touch[] touches)
	{
		for (int i = 0; i < count && !Application.quitCalled; i++)
		{
			Input.touches = touches;
			Engine.Frame();
		}
		Input.touches = new Touch[0];
	}

	/// <summary>A finger on each object: Began, count frames Stationary, then Ended.</summary>
	static void Hold(string[] names, int count)
	{
		var points = names.Select(Point).ToArray();
		if (points.Any(p => p == null)) return;
		foreach (var phase in new[] { TouchPhase.Began, TouchPhase.Stationary, TouchPhase.Ended })
			Frames(phase == TouchPhase.Stationary ? count : 1, points.Select(p => new Touch { position = p.Value, phase = phase }).ToArray());
	}

	/// <summary>Where a finger touches the active object: a GUITexture's rect centre, else its position through the camera.</summary>
	static Vector2? Point(string name)
	{
		var target = GameObject.Find(name);
		if (target == null)
		{
			Console.WriteLine("No active object " + name);
			return null;
		}
		var texture = target.guiTexture;
		Vector2 point;
		if (texture != null)
		{
			var inset = texture.pixelInset;
			point = new Vector2(target.transform.position.x * Screen.width + inset.x + inset.width / 2, target.transform.position.y * Screen.height + inset.y + inset.height / 2);
		}
		else
		{
			var camera = Camera.main.transform.position;
			float pixels = Screen.height / 10f;
			point = new Vector2(Screen.width / 2f + (target.transform.position.x - camera.x) * pixels, Screen.height / 2f + (target.transform.position.y - camera.y) * pixels);
		}
		if (point.x < 0 || point.x >= Screen.width || point.y < 0 || point.y >= Screen.height)
		{
			Console.WriteLine(name + " is off screen");
			return null;
		}
		return point;
	}

	/// <summary>One line for each thing an active object draws: its path, position and what it draws.</summary>
	static void Show()
	{
		foreach (var o in Engine.objects.Where(o => o.activeInHierarchy))
		{
			string at = Path(o.transform) + " " + o.transform.position + (o.layer != 0 ? " layer " + o.layer : "");
			var mesh = o.GetComponent<TextMesh>();
			if (mesh != null) Console.WriteLine(at + " text \"" + mesh.text + "\"");
			var text = o.GetComponent<GUIText>();
			if (text != null) Console.WriteLine(at + " text \"" + text.text + "\" at " + text.pixelOffset + " size " + text.fontSize);
			var texture = o.guiTexture;
			if (texture != null)
			{
				var inset = texture.pixelInset;
				Console.WriteLine(at + " rect " + Number(inset.x) + " " + Number(inset.y) + " " + Number(inset.width) + "x" + Number(inset.height) + " alpha " + Number(texture.color.a));
			}
			var sprite = o.GetComponent<SpriteRenderer>();
			if (sprite != null)
				Console.WriteLine(at + " sprite " + sprite.sprite.name + " alpha " + Number(sprite.color.a) + (o.transform.localScale.x != 1 || o.transform.localScale.y != 1 ? " scale " + (Vector2)o.transform.localScale : ""));
			if (o.GetComponent<Camera>() != null) Console.WriteLine(at + " camera, time scale " + Number(Time.timeScale));
		}
	}

	static string Path(Transform t)
	{
		return t.parent == null ? t.gameObject.name : Path(t.parent) + "/" + t.gameObject.name;
	}

	static string Number(object value)
	{
		return string.Format(CultureInfo.InvariantCulture, "{0:0.###}", value);
	}
}
