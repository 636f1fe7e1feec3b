/*
 * Tests for the game's menus, built on GameTest: Launch starts the game, Open(n) opens menu n and
 * returns its object, Scene.Click presses a named button under a panel, and Engine.Frame advances
 * play by a frame. Assertions read the static state on UIManager and PlayerManager,
 * Time.timeScale, PlayerPrefs and the menus' labels and sprites. Purchases only take effect once
 * HostActivity.current.pays is true. Offer sets up the purchase popup shared by the last three
 * tests.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void PauseMenuPausesTogglesTheMusicAndContinues()
	{
		Launch();
		GamePause pause = Open(2).GetComponent<GamePause>();
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(UIManager.GameState.Pause, UIManager.gameState);
		Assert.Equal("kg2", pause.musicSprite.spriteName);

		// Music toggles. The first click mutes both the stored volume and the listener and swaps
		// the sprite from kg2 to kg1. The second click restores volume 1.
		Scene.Click("GamePause(Clone)", "Music");
		Assert.Equal(0, UIManager.SoundVolume);
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("kg1", pause.musicSprite.spriteName);
		Scene.Click("GamePause(Clone)", "Music");
		Assert.Equal(1, AudioListener.volume);

		Scene.Click("GamePause(Clone)", "Continue");
		// Unity destroys objects at the end of a frame, so the panel is only gone after this
		// frame.
		Engine.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(UIManager.GameState.run, UIManager.gameState);
		Assert.Null(GameObject.Find("GamePause(Clone)"));
	}

	[Theory]
	[InlineData(2, "GamePause(Clone)", "ReturnMenu", 4)]
	[InlineData(2, "GamePause(Clone)", "Restart", 5)]
	[InlineData(3, "GameOver(Clone)", "Reset", 8)]
	[InlineData(3, "GameOver(Clone)", "SelectLevel", 4)]
	[InlineData(3, "GameOver(Clone)", "ReturnMenu", 0)]
	public void LeavingReloadsTheLevelAndOpensTheNextMenu(int menu, string panel, string button, int next)
	{
		Launch();
		// The start menu (menu 0) is hidden first, so the ReturnMenu case proves that leaving
		// re-activates it.
		manager.currentMenu[0].menu.gameObject.SetActive(false);
		Open(6);
		Open(menu);
		Scene.Click(panel, button);
		Engine.Frame();
		// Every case reloads level 2 and releases the HUD (menu 6).
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(manager.currentMenu[6].menu == null);
		Assert.True(manager.currentMenu[next].menu.gameObject.activeInHierarchy);
		Assert.Null(GameObject.Find(panel));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void GameOverPlaysItsSoundPausesSavesAndShowsTheRun()
	{
		Launch();
		new GameObject("NPCManager").AddComponent<NPCManager>();
		NPCManager.currentWaveNum = 7;
		PlayerManager.playerScoreNum = 1200;
		PlayerManager.playerGoldNum = 50;
		// Five 0.5 s frames give 2.5 s of play before the game over opens. The middle label is
		// expected to read 2.
		for (int i = 0; i < 5; i++)
			Engine.Frame(0.5f);
		GameFail gameOver = Open(3).GetComponent<GameFail>();
		// One more frame passes before the sound and labels are read.
		Engine.Frame(0.5f);

		AudioSource sound = manager.GetComponent<AudioSource>();
		Assert.Same(manager.backSound[2], sound.clip);
		Assert.False(sound.loop);
		Assert.True(sound.isPlaying);
		Assert.Equal(UIManager.GameState.Pause, UIManager.gameState);
		Assert.Equal(50, PlayerPrefs.GetInt("Gold"));
		Assert.Equal(new[] { "7", "2", "1200" }, Array.ConvertAll(gameOver.gameOverLabel, l => l.text));
	}

	[Fact]
	public void ShopShowsItsPropsAndAPaidAnswerAddsStock()
	{
		// The tank is set before Launch, so the shop shows Tank02 art for tank index 1.
		PlayerManager.currentTank = 1;
		Launch();
		UIManager.BombNum = 3;
		GameShop shop = Open(1).GetComponent<GameShop>();
		Assert.Equal("致命地雷", shop.typeName[0].text);
		Assert.Equal("UI_Shop_Prop_Tank02_Bomb", shop.typeSprite[0].mainTexture.name);
		Assert.Equal("UI_Shop_Prop_Tank02_God", shop.typeSprite[3].mainTexture.name);
		Assert.Equal("[eeb917]12个/2元", shop.buyNum[0].text);
		Assert.Equal("[eeb917]3", shop.currentNum[0].text);

		// While pays is false, the click leaves both the label and the saved BombNum unchanged.
		Scene.Click("Shop(Clone)", "UpgradeMoneyButton1");
		Engine.Frame();
		Assert.Equal("[eeb917]3", shop.currentNum[0].text);
		Assert.Equal(0, PlayerPrefs.GetInt("BombNum"));

		HostActivity.current.pays = true;
		Scene.Click("Shop(Clone)", "UpgradeMoneyButton1");
		Engine.Frame();
		// The pack adds 12 to the stock of 3, giving 15, which is also saved to PlayerPrefs.
		Assert.Equal("[eeb917]15", shop.currentNum[0].text);
		Assert.Equal(15, PlayerPrefs.GetInt("BombNum"));

		shop.SendMessage("IconBackButton", shop.typeSprite[2].gameObject);
		// Positions are compared as strings because Vector3.ToString rounds to one decimal, which
		// absorbs float noise.
		Assert.Equal(new Vector3(1.16f, -2, 0).ToString(), shop.typeBackSprite.position.ToString());
	}

	[Theory]
	[InlineData("UpgradeMoneyButton1", 0, 12)]
	[InlineData("UpgradeMoneyButton2", 1, 5)]
	[InlineData("UpgradeMoneyButton3", 2, 1)]
	[InlineData("UpgradeMoneyButton4", 3, 10)]
	[InlineData("UpgradeMoneyButton5", 4, 10)]
	public void EachBuyButtonBuysItsProduct(string button, int slot, int added)
	{
		// With no prior stock, each slot shows exactly its pack size: 12, 5, 1, 10 or 10.
		Launch();
		GameShop shop = Open(1).GetComponent<GameShop>();
		HostActivity.current.pays = true;
		Scene.Click("Shop(Clone)", button);
		Engine.Frame();
		Assert.Equal("[eeb917]" + added, shop.currentNum[slot].text);
	}

	/// <summary>The offer opens over the game: the HUD (menu 6) and the player are hidden.</summary>
	BuyProp Offer(int type)
	{
		Launch();
		Player(new Vector3(0, 0, 0)).SetActive(false);
		Open(6).SetActive(false);
		// PreState 6 records that the offer was opened from the HUD. Return uses this to decide
		// whether to resume.
		UIManager.PreState = 6;
		BuyProp.typeofProp = type;
		// The type is set before the popup opens, and the tests read its labels right after Open
		// without a frame.
		return Open(7).GetComponent<BuyProp>();
	}

	[Fact]
	public void PropOfferPausesAndAPaidAnswerResumesTheGame()
	{
		BuyProp offer = Offer(13);
		// The weapon level is set after opening, so the expected damage of 140 shows that resuming
		// refreshes weapon damage from it.
		PlayerManager.playerAttribute[0].weaponsLevel = 2;
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(UIManager.GameState.Pause, UIManager.gameState);
		Assert.Equal("无敌装甲", offer.propName.text);
		Assert.Equal("[eeb917]X 10", offer.propNum.text);
		Assert.Equal("￥ 5", offer.propPrice.text);
		Assert.Equal("提示：保护坦克在10秒内不受到任何伤害", offer.propTip.text);
		Assert.Equal("UI_Shop_Prop_Tank01_God", offer.propIcon.mainTexture.name);

		HostActivity.current.pays = true;
		Scene.Click("BuyProp(Clone)", "Continue");
		Engine.Frame();
		Assert.Equal(10, UIManager.GodNum);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(UIManager.GameState.run, UIManager.gameState);
		Assert.True(PlayerManager.playerTransform.gameObject.activeSelf);
		Assert.True(manager.currentMenu[6].menu.gameObject.activeSelf);
		// Resuming clears PreState back to 0.
		Assert.Equal(0, UIManager.PreState);
		Assert.Equal(140, PlayerManager.WeaponsScript.damage);
		Assert.Null(GameObject.Find("BuyProp(Clone)"));
	}

	[Theory]
	[InlineData(9, "致命地雷", "UI_Shop_Prop_Tank01_Bomb")]
	[InlineData(10, "终极武器", "Button_MaxFirePower_Enable")]
	[InlineData(8, "自动拾取金币", "UI_Shop_Attribute_CoinMagnet")]
	public void PropOfferShowsEachType(int type, string name, string icon)
	{
		BuyProp offer = Offer(type);
		Assert.Equal(name, offer.propName.text);
		Assert.Equal(icon, offer.propIcon.mainTexture.name);
	}

	[Theory]
	[InlineData(6, true)]
	[InlineData(0, false)]
	public void ReturnResumesOnlyFromTheGame(int preState, bool resumes)
	{
		Offer(9);
		// Offer always sets PreState to 6. With 0, Return keeps the game stopped, the HUD hidden
		// and the popup open.
		UIManager.PreState = preState;
		Scene.Click("BuyProp(Clone)", "Return");
		Engine.Frame();
		Assert.Equal(resumes ? 1 : 0, Time.timeScale);
		Assert.Equal(resumes, manager.currentMenu[6].menu.gameObject.activeSelf);
		Assert.Equal(resumes, GameObject.Find("BuyProp(Clone)") == null);
	}
}
