/*
 * Sizes and places the GUI texture's pixel inset from the screen size on wake, also in edit mode.
 * Width is screen height over razmer and height is width over sootStoron, so size follows screen
 * height. x and y are divisors giving margins as fractions of the texture's own size.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class GUItexture : MonoBehaviour
{
	public float x;

	public bool leftX;

	public float y;

	public bool centerX;

	public bool topY;

	public float razmer;

	public float sootStoron;

	public bool fon;

	public virtual void Awake()
	{
		// With a 720-pixel screen and razmer 4, width is 180; sootStoron 2 then gives height 90.
		float insetWidth = Screen.height / razmer;
		var widthInset = guiTexture.pixelInset;
		widthInset.width = insetWidth;
		guiTexture.pixelInset = widthInset;
		// Height reads the width just written, so this order must stay.
		float insetHeight = guiTexture.pixelInset.width / sootStoron;
		var heightInset = guiTexture.pixelInset;
		heightInset.height = insetHeight;
		guiTexture.pixelInset = heightInset;
		if (centerX)
		{
			float centeredX = Screen.width / 2 - guiTexture.pixelInset.width / 2;
			var centeredInset = guiTexture.pixelInset;
			centeredInset.x = centeredX;
			guiTexture.pixelInset = centeredInset;
		}
		else
		{
			// Right-aligned with a margin of width / x; for a 180 width and x of 6, 30 pixels from
			// the right edge.
			float rightX = Screen.width - guiTexture.pixelInset.width - guiTexture.pixelInset.width / x;
			var rightInset = guiTexture.pixelInset;
			rightInset.x = rightX;
			guiTexture.pixelInset = rightInset;
		}
		// leftX replaces the horizontal position set above with a left margin of width / x.
		if (leftX)
		{
			float leftOffset = guiTexture.pixelInset.width / x;
			var leftInset = guiTexture.pixelInset;
			leftInset.x = leftOffset;
			guiTexture.pixelInset = leftInset;
		}
		if (topY)
		{
			// Top-aligned with a margin of height / y.
			float topOffset = Screen.height - guiTexture.pixelInset.height - guiTexture.pixelInset.height / y;
			var topInset = guiTexture.pixelInset;
			topInset.y = topOffset;
			guiTexture.pixelInset = topInset;
		}
		else
		{
			// The bottom margin divides the inset width, not its height, by y.
			float bottomOffset = guiTexture.pixelInset.width / y;
			var bottomInset = guiTexture.pixelInset;
			bottomInset.y = bottomOffset;
			guiTexture.pixelInset = bottomInset;
		}
		// fon overrides every size and position above so the texture fills the whole screen.
		if (fon)
		{
			var fullWidthInset = guiTexture.pixelInset;
			fullWidthInset.width = Screen.width;
			guiTexture.pixelInset = fullWidthInset;
			var fullHeightInset = guiTexture.pixelInset;
			fullHeightInset.height = Screen.height;
			guiTexture.pixelInset = fullHeightInset;
			var zeroXInset = guiTexture.pixelInset;
			zeroXInset.x = 0;
			guiTexture.pixelInset = zeroXInset;
			var zeroYInset = guiTexture.pixelInset;
			zeroYInset.y = 0;
			guiTexture.pixelInset = zeroYInset;
		}
	}
}
