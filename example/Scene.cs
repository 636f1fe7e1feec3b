/*
 * Load builds the object tree the game's scripts look up by name: two cameras, a UIManager object
 * with its components, and nine menu prefabs, five of them filled with named children and
 * components. The prefabs are only templates, since UIManager.UpdateMenu clones them under the UI
 * camera, so the live objects end in (Clone). Frames and Click then drive the engine and deliver
 * button messages as the running game would.
 */
using UnityEngine;

/// <summary>
/// Builds the scene as Unity would load it: the cameras, the "UIManager" object and its menu prefabs.
/// </summary>
public static class Scene
{
	public static UIManager Load()
	{
		new GameObject("Main Camera").AddComponent<Camera>();
		Camera uiCamera = new GameObject("UI Root").AddComponent<Camera>();
		Child(uiCamera.transform, "SpecialEffect");
		GameObject ui = new GameObject("UIManager");
		ui.AddComponent<AudioSource>();
		ui.AddComponent<MMSDK>();
		UIManager manager = ui.AddComponent<UIManager>();
		// These fields are set after AddComponent because the manager reads them only from Start,
		// which runs on the first Engine.Frame.
		manager.uiCamera = uiCamera;
		// The order gives the indexes PlayBackSound takes: 0 Menu, 1 Battle, 2 GameOver.
		manager.backSound = new AudioClip[] { new AudioClip { name = "Menu" }, new AudioClip { name = "Battle" }, new AudioClip { name = "GameOver" } };
		// The array position is the id that UpdateMenu takes, so 1 opens the Shop. Entries 4, 5, 6
		// and 8 stay bare prefabs with no children.
		string[] names = { "MainMenu", "Shop", "GamePause", "GameOver", "SelectLevel", "Menu5", "GameUI", "BuyProp", "Menu8" };
		manager.currentMenu = new UIMenu[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			// Engine.Prefab marks each panel as an asset, so scripts added to it wake only in the
			// copies UpdateMenu makes.
			manager.currentMenu[i] = new UIMenu { MenuPanel = Engine.Prefab(names[i]).transform };
		}
		MainMenu(manager.currentMenu[0].MenuPanel);
		Shop(manager.currentMenu[1].MenuPanel);
		Transform pause = manager.currentMenu[2].MenuPanel;
		pause.gameObject.AddComponent<GamePause>().musicSprite = Add<UISprite>(pause, "Music");
		// Buttons makes bare children whose names Click finds by path.
		Buttons(pause, "ReturnMenu", "Continue", "Restart");
		Transform gameOver = manager.currentMenu[3].MenuPanel;
		// Labels are in the order Wave, Time, Score.
		gameOver.gameObject.AddComponent<GameFail>().gameOverLabel = new UILabel[] { Add<UILabel>(gameOver, "Wave"), Add<UILabel>(gameOver, "Time"), Add<UILabel>(gameOver, "Score") };
		Buttons(gameOver, "Reset", "SelectLevel", "ReturnMenu");
		Transform offer = manager.currentMenu[7].MenuPanel;
		BuyProp buyProp = offer.gameObject.AddComponent<BuyProp>();
		buyProp.propName = Add<UILabel>(offer, "Name");
		buyProp.propNum = Add<UILabel>(offer, "Pack");
		buyProp.propPrice = Add<UILabel>(offer, "Price");
		buyProp.propTip = Add<UILabel>(offer, "Tip");
		buyProp.propIcon = Add<UITexture>(offer, "Icon");
		Buttons(offer, "Continue", "Return");
		return manager;
	}

	/// <summary>
	/// The main menu's Logo, and its daily-login panel: two reels, and two more behind their covers.
	/// </summary>
	static void MainMenu(Transform panel)
	{
		Add<BoxCollider>(panel, "Logo");
		DayLogIn day = Add<DayLogIn>(panel, "DayLogIn");
		day.rewardBox = Add<BoxCollider>(day.transform, "RewardBox");
		day.rewardLabel = new UISprite[] { Add<UISprite>(day.transform, "Receive"), Add<UISprite>(day.transform, "ReceiveText") };
		string[] holders = { "Cover2", "Reel2", "Cover3", "Reel3" };
		day.obj = new GameObject[4];
		day.TP = new TweenPosition[4];
		for (int i = 0; i < 4; i++)
		{
			day.obj[i] = Child(day.transform, holders[i]);
		}
		for (int i = 0; i < 4; i++)
		{
			// Tweens 0 and 1 sit directly under DayLogIn. For i = 2 the index i * 2 - 3 is 1
			// (Reel2), and for i = 3 it is 3 (Reel3), so the last two go under the reels.
			day.TP[i] = Add<TweenPosition>(i < 2 ? day.transform : day.obj[i * 2 - 3].transform, "Digits" + i);
			// They start disabled, so no tween moves until something enables it; the engine runs
			// Update only on enabled behaviours.
			day.TP[i].enabled = false;
		}
	}

	static void Shop(Transform panel)
	{
		GameShop shop = panel.gameObject.AddComponent<GameShop>();
		shop.typeName = new UILabel[5];
		shop.buyNum = new UILabel[5];
		shop.currentNum = new UILabel[5];
		shop.typeSprite = new UITexture[5];
		for (int i = 0; i < 5; i++)
		{
			Transform slot = Child(panel, "Prop" + i).transform;
			shop.typeName[i] = Add<UILabel>(slot, "Name");
			shop.buyNum[i] = Add<UILabel>(slot, "Pack");
			shop.currentNum[i] = Add<UILabel>(slot, "Stock");
			shop.typeSprite[i] = Add<UITexture>(slot, "Icon");
			// Each slot gets its own y, 0 down to -4.
			slot.localPosition = new Vector3(0, -i, 0);
			// Buttons are numbered from 1, so slot i pairs with UpgradeMoneyButton(i + 1);
			// Program's click on button 1 is checked against slot 0's stock.
			Child(panel, "UpgradeMoneyButton" + (i + 1));
		}
		shop.typeBackSprite = Child(panel, "IconBack").transform;
	}

	static void Buttons(Transform panel, params string[] names)
	{
		foreach (string name in names)
		{
			Child(panel, name);
		}
	}

	public static GameObject Child(Transform parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go;
	}

	public static T Add<T>(Transform parent, string name) where T : Component, new()
	{
		return Child(parent, name).AddComponent<T>();
	}

	/// <summary>
	/// Clicks as NGUI's button message does: the panel's ButtonMessage gets the button.
	/// </summary>
	public static void Click(string panel, string button)
	{
		// The button is found by the path panel/button. A wrong name passes null as the message
		// argument.
		GameObject.Find(panel).SendMessage("ButtonMessage", GameObject.Find(panel + "/" + button));
	}

	public static void Frames(float seconds)
	{
		// Each step is one frame of 0.1 s, so 0.2 gives two frames and 0.1 gives one.
		for (float t = 0; t < seconds; t += 0.1f)
		{
			Engine.Frame(0.1f);
		}
	}
}
