/*
 * Runs a level's progress bar and the money earned in it, both measured by the camera's x from 0
 * to endPipka. Start shows only the car chosen in the garage and places pipka2 at the level's
 * saved best marker. Update moves pipka1 with the camera and shows the running earnings.
 * MoneyInLevel banks the earnings and updates the best marker.
 */
using UnityEngine;

[System.Serializable]
public class LevelControl : MonoBehaviour
{
	public Transform cam;
	public GUITexture polosa;
	public GUITexture pipka1;
	public GUITexture pipka2;
	public float endPipka;
	public int money;
	public GameObject carVaz;
	public GameObject carUaz;
	public GameObject carGaz;
	public GameObject carUmz;
	public GameObject carKam;
	
	private int moneyO;
	private float ligh;
	
	public GUIText moneyInLevel;
	private int mil;
	
	
	public virtual void Start()
	{
		int num = PlayerPrefs.GetInt("Car");
		if (1==num)
		{
			carVaz.SetActive(true);
		}
		else
		{
			carVaz.SetActive(false);
		}
		if (2==num)
		{
			carUaz.SetActive(true);
		}
		else
		{
			carUaz.SetActive(false);
		}
		if (3==num)
		{
			carGaz.SetActive(true);
		}
		else
		{
			carGaz.SetActive(false);
		}
		if (4==num)
		{
			carUmz.SetActive(true);
		}
		else
		{
			carUmz.SetActive(false);
		}
		if (5==num)
		{
			carKam.SetActive(true);
		}
		else
		{
			carKam.SetActive(false);
		}
	
		// World units per pixel of polosa: with endPipka 200 and a 400-pixel bar, ligh is 0.5, so
		// camera x 100 puts a marker 200 pixels past the bar's left edge.
		ligh = endPipka / polosa.pixelInset.width;
		// A stored 0 means there is no record yet, so the marker starts at the camera instead.
		if (PlayerPrefs.GetFloat("PipkaLevel" + PlayerPrefs.GetInt("LevelOn")) != 0)
		{
			float x = PlayerPrefs.GetFloat("PipkaLevel" + PlayerPrefs.GetInt("LevelOn"));
			Rect inset = pipka2.pixelInset;
			inset.x = x;
			pipka2.pixelInset = inset;
		}
		else
		{
			float x = cam.position.x / ligh + polosa.pixelInset.x;
			Rect inset = pipka2.pixelInset;
			inset.x = x;
			pipka2.pixelInset = inset;
		}
	}
	
	public virtual void Update()
	{
		float x = cam.position.x / ligh + polosa.pixelInset.x;
		Rect inset = pipka1.pixelInset;
		inset.x = x;
		pipka1.pixelInset = inset;
		// Earnings grow linearly with distance: money 100, endPipka 200 and the camera at 50 give
		// 25, and behind the start the display shows 0.
		mil = (int) (money / endPipka * cam.position.x);
		if (mil < 0)
		{
			mil = 0;
		}
		moneyInLevel.text = string.Empty + mil;
	}
	
	public virtual void MoneyInLevel()
	{
		moneyO = PlayerPrefs.GetInt("Money");
		// As on the display, a camera behind the start earns nothing.
		moneyO = (int) (moneyO + money / endPipka * System.Math.Max(cam.position.x, 0f));
		PlayerPrefs.SetInt("Money", moneyO);
		// Stores the position only when it beats the previous best.
		PlayerPrefs.SetFloat("PipkaLevel" + PlayerPrefs.GetInt("LevelOn"), System.Math.Max(pipka1.pixelInset.x, PlayerPrefs.GetFloat("PipkaLevel" + PlayerPrefs.GetInt("LevelOn"))));
	}
}
