/*
 * Centres the attached GUIText on the button's pixel rectangle and sizes its font to fit. For
 * example, a button 100 pixels high gives font size 40 by default, or 100/razmer when razmerOn is
 * set.
 */
using UnityEngine;

public class GUItextToTexture : MonoBehaviour {
	
	public GUITexture button;
	
	public bool razmerOn;
	public float razmer;
	
	void Start () {
		
		// The offset is read, changed and written back one axis at a time, since pixelOffset is a
		// struct.
		Vector2 offset = guiText.pixelOffset;
		offset.x = button.pixelInset.x + button.pixelInset.width/2;
		guiText.pixelOffset = offset;
		offset = guiText.pixelOffset;
		offset.y = button.pixelInset.y + button.pixelInset.height/2;
		guiText.pixelOffset = offset;
		
		if(razmerOn) guiText.fontSize = (int)(button.pixelInset.height / razmer);
		else guiText.fontSize = (int)(button.pixelInset.height / 2.5f);
	}
}
