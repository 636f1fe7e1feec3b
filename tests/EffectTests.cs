/*
 * Runs small effect and UI scripts one at a time, on bare GameObjects or on the pooled
 * ObjectBuffer. They cover tiled texture animation and fading, fragment expiry and reuse,
 * hit-material flashing, button animation while paused, sprite swapping and copying from a
 * two-sprite atlas, unlock tips and the Escape key. Each test fills the script's public fields by
 * hand and advances time with Engine.Frame, whose argument the tests treat as seconds passed.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectTests : GameTest
{
	[Fact]
	public void TexAnimaShowsOneTileFadesAndGoesBackToThePool()
	{
		ObjectBuffer buffer = Pool();
		buffer.effect[0].AddComponent<MeshRenderer>().material = new Material();
		buffer.effect[0].AddComponent<TexAnima>();
		GameObject effect = ObjectBuffer.InstantiateObject((int)GameManager.IDType.EFFECT, 0, new Vector3(0, 0, 0), Quaternion.identity);
		Engine.Frame(5);
		Material material = effect.GetComponent<Renderer>().material;
		Vector2 offset = material.GetTextureOffset("_MainTex");
		Assert.Equal(0.33f, material.GetTextureScale("_MainTex").y);
		// The offset must be one of the 9 tiles of a 3 by 3 grid: column i % 3 at x 0, 0.33 or
		// 0.66, and row i / 3 at y 0.67, 0.34 or 0.01 from the top. For example, i = 4 gives
		// (0.33, 0.34).
		Assert.Contains(Enumerable.Range(0, 9), i => Math.Abs(offset.x - i % 3 * 0.33f) < 1e-4 && Math.Abs(offset.y - (0.67f - i / 3 * 0.33f)) < 1e-4);
		// After 5 seconds the alpha has fallen to half; 5.1 seconds later the effect is back in
		// the pool.
		Assert.Equal(0.5f, material.color.a, 3);
		Engine.Frame(5.1f);
		Assert.False(effect.activeSelf);
	}

	[Fact]
	public void FragmentGoesBackToThePoolAfterThreeSecondsAndIsReused()
	{
		ObjectBuffer buffer = Pool();
		buffer.effect[1].AddComponent<Fragment>();
		GameObject piece = ObjectBuffer.InstantiateObject(0, 1, new Vector3(0, 0, 0), Quaternion.identity);
		Engine.Frame(2.9f);
		Assert.True(piece.activeSelf);
		Engine.Frame(0.2f);
		Assert.False(piece.activeSelf);
		// The pool hands back the very same object, active again and moved to the new position.
		Assert.Same(piece, ObjectBuffer.InstantiateObject(0, 1, new Vector3(1, 2, 3), Quaternion.identity));
		Assert.True(piece.activeSelf);
		Assert.Equal("(1.0, 2.0, 3.0)", piece.transform.position.ToString());
	}

	[Fact]
	public void MaterialFlashShowsTheHitMaterialForATenthOfASecond()
	{
		GameObject tank = new GameObject("Tank");
		// Deactivating first delays the scripts' Awake and OnEnable until SetActive(true), after
		// the renderer and material fields are filled.
		tank.SetActive(false);
		MaterialFlash flash = tank.AddComponent<MaterialFlash>();
		MeshRenderer body = tank.AddComponent<MeshRenderer>();
		SkinnedMeshRenderer track = tank.AddComponent<SkinnedMeshRenderer>();
		flash.myRender = new[] { body };
		flash.skinRender = new[] { track };
		flash.materialNormal = new[] { new Material(), new Material() };
		flash.materialHit = new[] { new Material(), new Material() };
		tank.SetActive(true);
		Assert.Same(flash.materialNormal[0], body.material);
		// Index 1 picks the second normal/hit pair. The flash then uses the hit material for both
		// renderer kinds.
		flash.ChangeColor(1);
		flash.Flash();
		Assert.Same(flash.materialHit[1], body.material);
		Assert.Same(flash.materialHit[1], track.material);
		Engine.Frame(0.05f);
		Assert.Same(flash.materialHit[1], body.material);
		// 0.05 + 0.06 = 0.11 seconds, just past the tenth of a second, so the normal material is
		// back.
		Engine.Frame(0.06f);
		Assert.Same(flash.materialNormal[1], body.material);
		Assert.Same(flash.materialNormal[1], track.material);
	}

	[Fact]
	public void ButtonAnimationRunsOnRealTimeWhileTheGameIsPaused()
	{
		GameObject button = new GameObject("Button");
		Animation anima = button.AddComponent<Animation>();
		button.AddComponent<AnimaPlayIngTime>().anima = anima;
		// With the time scale at 0, two 0.25-second frames still move the animation to 0.5, so it
		// runs on real time.
		Time.timeScale = 0;
		Engine.Frame(0.25f);
		Engine.Frame(0.25f);
		Assert.Equal(0.5f, anima["Button01"].time);
	}

	/// <summary>
	/// The two sprites have different sizes, so a test can see that a widget's size was taken from
	/// the atlas.
	/// </summary>
	static UIAtlas Atlas()
	{
		UIAtlas atlas = new GameObject("Atlas").AddComponent<UIAtlas>();
		atlas.spriteList.Add(new UISpriteData { name = "Up", width = 120, height = 40 });
		atlas.spriteList.Add(new UISpriteData { name = "Down", width = 110, height = 36 });
		return atlas;
	}

	[Fact]
	public void ChangeSpriteSwapsOnPressAndTakesTheAtlasSize()
	{
		GameObject button = new GameObject("Button");
		ChangeSprite change = button.AddComponent<ChangeSprite>();
		change.mSprite = button.AddComponent<UISprite>();
		change.mSprite.atlas = Atlas();
		change.Normal = "Up";
		change.Pressed = "Down";
		button.SendMessage("OnPress", true);
		Assert.Equal(new object[] { "Down", 110, 36 }, new object[] { change.mSprite.spriteName, change.mSprite.width, change.mSprite.height });
		button.SendMessage("OnPress", false);
		Assert.Equal(new object[] { "Up", 120, 40 }, new object[] { change.mSprite.spriteName, change.mSprite.width, change.mSprite.height });
	}

	[Fact]
	public void MySpritePutsItsSpriteOnTheWidgetThenLeaves()
	{
		GameObject icon = new GameObject("Icon");
		UISprite sprite = icon.AddComponent<UISprite>();
		MySprite mySprite = icon.AddComponent<MySprite>();
		mySprite.atlas = Atlas();
		mySprite.spriteName = "Down";
		Engine.Frame();
		Assert.Same(mySprite.atlas, sprite.atlas);
		Assert.Equal("Down", sprite.spriteName);
		// One frame is enough for MySprite to copy its atlas and sprite name and then remove
		// itself.
		Assert.Null(icon.GetComponent<MySprite>());
	}

	/// <summary>
	/// "LackGold0" turns on label 2 only. An unknown type turns on none, since -1 matches no index.
	/// </summary>
	[Theory]
	[InlineData("LackGold0", 2)]
	[InlineData("Other", -1)]
	public void UnlockTipShowsTheLabelOfItsType(string type, int shown)
	{
		GameObject tip = new GameObject("Tip");
		UILabel[] labels = new UILabel[4];
		for (int i = 0; i < 4; i++)
		{
			labels[i] = Scene.Add<UILabel>(tip.transform, "Label" + i);
			labels[i].enabled = false;
		}
		UnlockTip unlockTip = tip.AddComponent<UnlockTip>();
		unlockTip.tipLabel = labels;
		unlockTip.type = type;
		Engine.Frame();
		Assert.Equal(Enumerable.Range(0, 4).Select(i => i == shown), labels.Select(l => l.enabled));
	}

	public class Clicks : MonoBehaviour
	{
		public int count;

		void OnClick()
		{
			count++;
		}
	}

	[Fact]
	public void BackKeyClicksItsObjectOnceUnlessEscapeIsStopped()
	{
		GameObject back = new GameObject("Back");
		back.AddComponent<Escape>();
		Clicks clicks = back.AddComponent<Clicks>();
		// One release of Escape gives one click over two frames. With StopEscape set, a further
		// release gives none.
		Engine.ReleaseKey(KeyCode.Escape);
		Engine.Frame();
		Engine.Frame();
		Assert.Equal(1, clicks.count);
		Escape.StopEscape = true;
		Engine.ReleaseKey(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal(1, clicks.count);
	}
}
