/*
 * Switches the scene between Russian and English labels by activating objects named TextRu or
 * TextEn and hiding the others. Start gathers all TextMesh and GUIText components once, then
 * applies the saved Lang value. Every later Toch flips the language and saves the choice.
 */
using UnityEngine;

[System.Serializable]
public class Language : MonoBehaviour
{
	private TextMesh[] aTextMesh;
	private GUIText[] aGuiText;
	public bool menuOn;
	public GameObject menu;
	public bool reseOn;
	public GameObject rese;
	public bool endGameOn;
	public GameObject endGame;
	
	private int ruOn;
	
	public virtual void Start()
	{
		// FindObjectsOfType skips inactive objects, so the hidden panels are switched on just long
		// enough to be collected: rese for the TextMesh search, and menu and endGame for the
		// GUIText search.
		if (reseOn)
		{
			rese.SetActive(true);
		}
		aTextMesh = (TextMesh[]) FindObjectsOfType(typeof(TextMesh));
		if (reseOn)
		{
			rese.SetActive(false);
		}
		if (menuOn)
		{
			menu.SetActive(true);
		}
		if (endGameOn)
		{
			endGame.SetActive(true);
		}
		aGuiText = (GUIText[]) FindObjectsOfType(typeof(GUIText));
		if (menuOn)
		{
			menu.SetActive(false);
		}
		if (endGameOn)
		{
			endGame.SetActive(false);
		}
		ruOn = PlayerPrefs.GetInt("Lang");
		Toch();
	}
	
	public virtual void Toch()
	{
		if (1==ruOn)
		{
			for (int i = 0; i < aTextMesh.Length; i++)
			{
				if ("TextRu" == aTextMesh[i].name)
				{
					aTextMesh[i].gameObject.SetActive(true);
				}
				if ("TextEn" == aTextMesh[i].name)
				{
					aTextMesh[i].gameObject.SetActive(false);
				}
			}
			for (int i = 0; i < aGuiText.Length; i++)
			{
				if ("TextRu" == aGuiText[i].name)
				{
					aGuiText[i].gameObject.SetActive(true);
				}
				if ("TextEn" == aGuiText[i].name)
				{
					aGuiText[i].gameObject.SetActive(false);
				}
			}
			// Lang keeps the language just shown, while ruOn is flipped so the next Toch shows the
			// other one; Lang 1 shows Russian and leaves ruOn at 0.
			PlayerPrefs.SetInt("Lang", ruOn);
			ruOn = 0;
		}
		else
		{
			for (int i = 0; i < aTextMesh.Length; i++)
			{
				if ("TextRu" == aTextMesh[i].name)
				{
					aTextMesh[i].gameObject.SetActive(false);
				}
				if ("TextEn" == aTextMesh[i].name)
				{
					aTextMesh[i].gameObject.SetActive(true);
				}
			}
			for (int i = 0; i < aGuiText.Length; i++)
			{
				if ("TextRu" == aGuiText[i].name)
				{
					aGuiText[i].gameObject.SetActive(false);
				}
				if ("TextEn" == aGuiText[i].name)
				{
					aGuiText[i].gameObject.SetActive(true);
				}
			}
			PlayerPrefs.SetInt("Lang", ruOn);
			ruOn = 1;
		}
	}
}
