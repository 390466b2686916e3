/*
 * Fades the fon texture in once Toch is called, then quits or loads a scene when it is fully
 * opaque. With levelOn, the fade only starts if the selected car is owned, and the scene is Level
 * plus LevelOn, with MusicMenu audio stopped.
 */
using System;
using UnityEngine;

[Serializable]
public class Bstart : MonoBehaviour
{
	public GUITexture fon;

	private bool on;

	public bool quit;

	public string levelLoad;

	public bool levelOn;

	private GameObject music;

	public virtual void Start()
	{
		music = GameObject.Find("MusicMenu");
	}

	public virtual void Update()
	{
		if (on)
		{
			// Alpha rises 0.05 per frame, so the fade's length depends on frame rate.
			float alpha = fon.color.a + 0.05f;
			var color = fon.color;
			color.a = alpha;
			fon.color = color;
			if (fon.color.a > 1f)
			{
				on = false;
				// Quit is called, but the level checks below still run.
				if (quit)
				{
					Application.Quit();
				}
				if (levelOn)
				{
					Application.LoadLevel("Level" + PlayerPrefs.GetInt("LevelOn"));
					if (music)
					{
						music.audio.Stop();
					}
				}
				if (!levelOn)
				{
					Application.LoadLevel(levelLoad);
				}
			}
		}
	}

	public virtual void Toch()
	{
		if (levelOn)
		{
			if (PlayerPrefs.GetInt("CarBay" + PlayerPrefs.GetInt("Car")) == 1)
			{
				on = true;
			}
		}
		else
		{
			on = true;
		}
	}
}
