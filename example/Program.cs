using System;
using UnityEngine;

/// <summary>
/// The start: plays the host's part. It loads the scene, runs frames, clicks as NGUI would and
/// prints what the screens show. The saved state (PlayerPrefs.txt) carries over to the next run.
/// </summary>
public static class Program
{
	public static void Main()
	{
		UIManager manager = Scene.Load();
		HostActivity.UnitySendMessage("UIManager", "SimType", "0");
		Scene.Frames(0.2f);
		Console.WriteLine("Main menu open; gold " + PlayerManager.playerGoldNum);
		GameObject day = GameObject.Find("MainMenu(Clone)/DayLogIn");
		if (day == null)
		{
			Console.WriteLine("Daily reward: closed, already taken today");
		}
		else
		{
			Scene.Frames(3.5f);
			foreach (TweenPosition reel in day.GetComponent<DayLogIn>().TP)
			{
				Console.WriteLine("Reel " + reel.name + (reel.gameObject.activeInHierarchy ? " stopped at " + reel.transform.localPosition : " hidden"));
			}
			Scene.Click("MainMenu(Clone)/DayLogIn", "Receive");
			Scene.Frames(0.1f);
			Console.WriteLine("Daily reward received; gold " + PlayerManager.playerGoldNum);
		}
		manager.UpdateMenu(1);
		Scene.Frames(0.1f);
		GameShop shop = GameObject.Find("Shop(Clone)").GetComponent<GameShop>();
		for (int i = 0; i < 5; i++)
		{
			Console.WriteLine("Shop: " + shop.typeName[i].text + " " + shop.buyNum[i].text + ", icon " + shop.typeSprite[i].mainTexture.name + ", stock " + shop.currentNum[i].text);
		}
		Scene.Click("Shop(Clone)", "UpgradeMoneyButton1");
		Scene.Frames(0.1f);
		Console.WriteLine("After the billing answer: stock " + shop.currentNum[0].text);
	}
}
