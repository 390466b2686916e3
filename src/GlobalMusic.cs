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
			if (!this.music.audio.isPlaying)
			{
				if (0==music.transform.position.y)
				{
					music.audio.Play();
					int height = 1;
					Vector3 transform = this.music.transform.position;
					transform.y = height;
					Vector3 position = transform;
					this.music.transform.position = position;
					// Keeps the music object alive through scene loads so the music goes on
					// between scenes.
					DontDestroyOnLoad(music);
				}
			}
			if (!this.music.audio.isPlaying)
			{
				if (1==music.transform.position.y)
				{
					music.audio.Play();
				}
			}
		}
	}
}
