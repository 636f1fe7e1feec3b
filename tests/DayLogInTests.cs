/*
 * Checks the main menu's daily login reward. The saved preDay and dayLogIndex decide whether the
 * DayLogIn panel opens, which day marks show and what the reels pay when Receive is clicked. Days
 * are whole days since DateTime.MinValue, and after Receive the saved preDay equals today's count.
 */
using System;
using UnityEngine;
using Xunit;

public class DayLogInTests : GameTest
{
	/// <summary>
	/// Each digit is 110 units tall and the reel scrolls toward negative y, so rounding -y/110
	/// gives the digit. For example, y = -330 gives 3.5, which floors to 3. y = -1100 gives 10, and
	/// % 10 makes it 0.
	/// </summary>
	static int Digit(TweenPosition reel)
	{
		return Mathf.FloorToInt(-reel.transform.localPosition.y / 110 + 0.5f) % 10;
	}

	static int Day(DateTime date)
	{
		return (date - DateTime.MinValue).Days;
	}

	[Fact]
	public void NextDaySpinsTheReelsAndReceiveAddsTheirNumberAsGold()
	{
		PlayerPrefs.SetInt("preDay", Day(DateTime.Now.AddDays(-1)));
		PlayerPrefs.SetInt("dayLogIndex", 2);
		Launch();
		Engine.Frame();
		DayLogIn day = GameObject.Find("MainMenu(Clone)/DayLogIn").GetComponent<DayLogIn>();
		// Yesterday's login with index 2 moves the streak on to 3.
		Assert.Equal(3, UIManager.dayLogIndex);
		Assert.Equal(new[] { 1, 1 }, UIManager.firstDayLogIn);
		Assert.Equal(new[] { false, true, false, true }, Array.ConvertAll(day.obj, o => o.activeSelf));
		Assert.False(day.rewardBox.enabled);
		Assert.Equal(0.5f, day.rewardLabel[1].color.g);

		// About 3.2 seconds of frames lets every reel reach its target and stop, and lets the
		// reward box turn on.
		Scene.Frames(3.2f);
		Assert.True(day.rewardBox.enabled);
		Assert.Equal(1, day.rewardLabel[1].color.g);
		foreach (TweenPosition reel in day.TP)
		{
			Assert.False(reel.enabled);
			Assert.Equal(reel.to.ToString(), reel.transform.localPosition.ToString());
		}
		// Reel 3 is the thousands digit and reel 0 the units digit.
		int gold = Digit(day.TP[3]) * 1000 + Digit(day.TP[2]) * 100 + Digit(day.TP[1]) * 10 + Digit(day.TP[0]);

		Scene.Click("MainMenu(Clone)/DayLogIn", "Receive");
		Engine.Frame();
		Assert.Equal(gold, PlayerManager.playerGoldNum);
		Assert.Equal(gold, PlayerPrefs.GetInt("Gold"));
		Assert.Equal(Day(DateTime.Now), PlayerPrefs.GetInt("preDay"));
		Assert.False(GameObject.Find("MainMenu(Clone)/Logo").GetComponent<BoxCollider>().enabled);
		Assert.Null(GameObject.Find("MainMenu(Clone)/DayLogIn"));
	}

	/// <summary>
	/// Logging in again the same day keeps index 2 and opens nothing. A gap of two days opens the
	/// panel and restarts the streak at 0.
	/// </summary>
	[Theory]
	[InlineData(0, false, 2)]
	[InlineData(2, true, 0)]
	public void SameDayClosesAndABrokenStreakStartsAgain(int daysAgo, bool open, int dayLogIndex)
	{
		PlayerPrefs.SetInt("preDay", Day(DateTime.Now.AddDays(-daysAgo)));
		PlayerPrefs.SetInt("dayLogIndex", 2);
		Launch();
		Engine.Frame();
		GameObject day = GameObject.Find("MainMenu(Clone)/DayLogIn");
		Assert.Equal(open, day != null);
		Assert.Equal(dayLogIndex, UIManager.dayLogIndex);
		Assert.Equal(open, GameObject.Find("MainMenu(Clone)/Logo").GetComponent<BoxCollider>().enabled);
		if (open)
			Assert.Equal(new[] { true, false, true, false }, Array.ConvertAll(day.GetComponent<DayLogIn>().obj, o => o.activeSelf));
	}
}
