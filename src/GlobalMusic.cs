/*
 * Plays the MusicMenu audio and uses its y as a flag: at 0 it is started, moved to 1 and kept
 * across scene loads; at 1 it is only restarted if silent.
 */
using UnityEngine;

[System.Serializable]
public class GlobalMusic : MonoBehaviour
{
	private GameObject music;
	
	public virtual void Start()
	{
		music = GameObject.Find("MusicMenu");
		if (music)
		{
			if (!music.audio.isPlaying)
			{
				if (0==music.transform.position.y)
				{
					music.audio.Play();
					Vector3 position = music.transform.position;
					position.y = 1;
					music.transform.position = position;
					DontDestroyOnLoad(music);
				}
			}
			if (!music.audio.isPlaying)
			{
				if (1==music.transform.position.y)
				{
					music.audio.Play();
				}
			}
		}
	}
}
