// Small working replacement for NGUI, a paid Unity package no registry serves: not NGUI.
// Only the members the game's scripts call, each doing its work.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour
{
}

[Serializable]
public class UISpriteData
{
	public string name;
	public int width;
	public int height;
}

/// <summary>The sprites' names and sizes, set by the scene.</summary>
public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();

	public UISpriteData GetSprite(string name)
	{
		return spriteList.Find(s => s.name == name);
	}
}

public class UISprite : MonoBehaviour
{
	public UIAtlas atlas;
	public string spriteName;
	public int width;
	public int height;
	public Color color = new Color(1, 1, 1);

	/// <summary>Width and height from the atlas's entry for spriteName.</summary>
	public void MakePixelPerfect()
	{
		UISpriteData sprite = atlas == null ? null : atlas.GetSprite(spriteName);
		if (sprite != null)
		{
			width = sprite.width;
			height = sprite.height;
		}
	}
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

/// <summary>While enabled it moves localPosition from "from" to "to" over duration, in real time, then disables itself.</summary>
public class TweenPosition : MonoBehaviour
{
	public Vector3 from;
	public Vector3 to;
	public float duration = 1;
	private float factor;

	void OnEnable()
	{
		factor = 0;
	}

	void Update()
	{
		factor += RealTime.deltaTime / duration;
		transform.localPosition = Vector3.Lerp(from, to, factor);
		if (factor >= 1)
			enabled = false;
	}
}

public static class NGUITools
{
	public static void Destroy(UnityEngine.Object obj)
	{
		UnityEngine.Object.Destroy(obj);
	}
}

/// <summary>The frame's unscaled time: it goes on while Time.timeScale is 0.</summary>
public static class RealTime
{
	public static float deltaTime
	{
		get { return Time.unscaledDeltaTime; }
	}
}
