/*
 * One level icon on the map. Its sprite marks the level as passed, current or locked by comparing
 * it with the saved highest level, and the current icon pulses. Toch accepts only unlocked levels
 * and starts a fade of fon; once the alpha passes 1, the level number is saved as LevelOn and the
 * Garage scene loads.
 */
using UnityEngine;

[System.Serializable]
public class MapLevelSelect : MonoBehaviour
{
	public GUITexture fon;
	private bool on;
	private int level;
	private int levelOn;
	private float colo;
	private bool coloOn;
	public int levelNumber;
	
	public GameObject textureObject;
	public Sprite texture1;
	public Sprite texture2;
	public Sprite texture3;
	
	public virtual void Start()
	{
		level = PlayerPrefs.GetInt("Level");
		// 0 is the unset default, so a first run starts at level 1.
		if (level == 0)
		{
			level = 1;
			PlayerPrefs.SetInt("Level", 1);
		}
		levelOn = PlayerPrefs.GetInt("LevelOn");
		if (levelOn == 0)
		{
			levelOn = 1;
			PlayerPrefs.SetInt("LevelOn", 1);
		}
		if (level > levelNumber)
		{
			textureObject.GetComponent<SpriteRenderer>().sprite = texture1;
		}
		if (level == levelNumber)
		{
			textureObject.GetComponent<SpriteRenderer>().sprite = texture2;
		}
		if (level < levelNumber)
		{
			textureObject.GetComponent<SpriteRenderer>().sprite = texture3;
		}
	}
	
	public virtual void Update()
	{
		if (level == levelNumber)
		{
			// colo climbs by 0.02 per frame from below 0.01 until it is above 0.99, then falls
			// back, giving a repeating fade between about 0 and 1.
			if (!(colo >= 0.01f))
			{
				coloOn = true;
			}
			if (coloOn)
			{
				colo = colo + 0.02f;
			}
			if (!(colo <= 0.99f))
			{
				coloOn = false;
			}
			if (!coloOn)
			{
				colo = colo - 0.02f;
			}
			Color color = textureObject.GetComponent<SpriteRenderer>().color;
			color.a = colo;
			textureObject.GetComponent<SpriteRenderer>().color = color;
		}
		if (on)
		{
			float alpha = fon.color.a + 0.05f;
			Color fonColor = fon.color;
			fonColor.a = alpha;
			fon.color = fonColor;
			if (!(fon.color.a <= 1))
			{
				on = false;
				PlayerPrefs.SetInt("LevelOn", levelNumber);
				Application.LoadLevel("Garage");
			}
		}
	}
	
	public virtual void Toch()
	{
		if (level >= levelNumber)
		{
			on = true;
		}
	}
}
