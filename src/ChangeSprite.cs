/*
 * Swaps the sprite to the Pressed image while the widget is held and back to Normal on release,
 * and resizes it to the new sprite's native size each time.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Examples/Change Sprite")]
public class ChangeSprite : UIWidgetContainer
{
	public string Normal;
	public string Pressed;
	public UISprite mSprite;
	
	
	void OnPress (bool isPressed)
	{
		if (isPressed)
		{
			mSprite.spriteName = Pressed;
			mSprite.MakePixelPerfect();
		}
		else
		{
			mSprite.spriteName = Normal;
			mSprite.MakePixelPerfect();
		}
	}
}
