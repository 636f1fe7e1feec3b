/*
 * Copies atlas and spriteName onto the UISprite on the same object every frame in the editor; in
 * play mode it applies them once in Start and then destroys itself.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MySprite : MonoBehaviour
{
	public UIAtlas atlas;

	public string spriteName;

	private void Start()
	{
		if (!Application.isPlaying)
		{
			this.ChangeSprite();
		}
		else
		{
			this.ChangeSprite();
			Destroy(this);
		}
	}

	private void ChangeSprite()
	{
		UISprite sprite = GetComponent<UISprite>();
		sprite.atlas = this.atlas;
		sprite.spriteName = this.spriteName;
	}

	private void Update()
	{
		this.ChangeSprite();
	}
}
