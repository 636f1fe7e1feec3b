/*
 * Covers the bridge between the game and its host activity: billing requests and answers, price
 * lists by SimType, redeem codes, the pay channel's carrier check, the quit dialog and saving
 * player data. HostActivity.current records each outgoing call as a string in calls and answers
 * from the pays, redeemAnswer and imsi values a test sets. Answers reach the game through
 * HostActivity.UnitySendMessage to the UIManager object, as in the malformed-answer test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HostTests : GameTest
{
	[Fact]
	public void BillingAsksTheSimTypesPriceAndAPaidAnswerGrantsAndSaves()
	{
		Launch();
		HostActivity.UnitySendMessage("UIManager", "SimType", "2");
		GameObject shop = Open(1);
		Assert.Equal("2", MM.SimType);
		HostActivity.current.pays = true;
		// Product 15 costs 2500 under SimType 2. A paid answer sets every level of tank 0 to 10
		// and saves them.
		MMSDK.Buy(15, shop);
		Engine.Frame();
		Assert.Contains("showPaySDK(UIManager,paycode,,2500,allattribute)", HostActivity.current.calls);
		Assert.Contains("StaticBaiDu(UIManager,paycode,allattribute,一键全部满级,2)", HostActivity.current.calls);
		Assert.Equal(10, PlayerManager.playerAttribute[0].weaponsLevel);
		Assert.Equal(10, PlayerManager.playerAttribute[0].turretSpeedLevel);
		Assert.Equal(10, PlayerPrefs.GetInt("turretSpeedLevel0"));
	}

	/// <summary>
	/// SimTypes "1" and "2" read the second list, where PAYCODE_16 costs 2500 against 2000 for "0".
	/// An unknown pay code gives 0.
	/// </summary>
	[Theory]
	[InlineData("1", "PAYCODE_16", 2500)]
	[InlineData("0", "PAYCODE_16", 2000)]
	[InlineData("1", "PAYCODE_99", 0)]
	public void SimTypesOneAndTwoTakeTheSecondPriceList(string simType, string payCode, int price)
	{
		MM.SimType = simType;
		Assert.Equal(price, MM.getMMProductRmb(payCode));
	}

	[Fact]
	public void AnUnpaidOrMalformedPayAnswerGrantsNothing()
	{
		Launch();
		MMSDK.Buy(2, Open(1));
		// An answer of "0" is not a payment, so no gold is added or saved.
		HostActivity.UnitySendMessage("UIManager", "paycode", "0");
		Engine.Frame();
		Assert.Equal(0, PlayerManager.playerGoldNum);
		Assert.Equal(0, PlayerPrefs.GetInt("Gold"));
	}

	[Fact]
	public void ARedeemCodeGrantsItsGoodsAndSaves()
	{
		Launch();
		// The answer has three '|'-separated fields: a goods kind, an amount and a result text. A
		// success text grants 5000 gold and saves it.
		HostActivity.current.redeemAnswer = "getgold|5000|兑换成功";
		MM.showDuiHuan();
		Engine.Frame();
		Assert.Contains("ShowDuiHuan(UIManager,DuiHuanCode)", HostActivity.current.calls);
		Assert.Equal(5000, PlayerManager.playerGoldNum);
		Assert.Equal(5000, PlayerPrefs.GetInt("Gold"));
	}

	[Theory]
	[InlineData(null)]
	[InlineData("getgold|5000|兑换失败")]
	public void AnInvalidOrFailedRedeemAnswerGrantsNothing(string answer)
	{
		Launch();
		HostActivity.current.redeemAnswer = answer;
		MM.showDuiHuan();
		Engine.Frame();
		Assert.Equal(0, PlayerManager.playerGoldNum);
	}

	/// <summary>
	/// An imsi of 3 counts as China Telecom, and only there is a price of 10 sent as 100. 20 stays
	/// 20, and other carriers get the price unchanged.
	/// </summary>
	[Theory]
	[InlineData(3, 10, 100)]
	[InlineData(0, 10, 10)]
	[InlineData(3, 20, 20)]
	public void PayChannelRaisesTenToAHundredOnlyOnChinaTelecom(int imsi, int price, int sent)
	{
		HostActivity.current.imsi = imsi;
		DorsaVikPayChanelInfo.getinstance().ShowPayUI("UIManager", "paycode", price, "mine");
		Assert.Equal("showPaySDK(UIManager,paycode,6129,6129," + sent + ",mine)", HostActivity.current.calls.Last());
	}

	[Fact]
	public void PayChannelReadsThePackageTheVersionAndTheCarrier()
	{
		HostActivity.current.imsi = 3;
		DorsaVikPayChanelInfo info = DorsaVikPayChanelInfo.getinstance();
		Assert.Equal("com.tank.game", info.getGamePackageName());
		Assert.Equal(1, info.getAPKVersionCode());
		Assert.True(info.isChinaTeleCom());
		// With no host activity, getIMSI gives 0 rather than failing.
		HostActivity.current = null;
		Assert.Equal(0, info.getIMSI());
	}

	[Fact]
	public void QuitDialogAsksTheHost()
	{
		TryQuit.popupJavaQuitUI();
		Assert.Equal(new[] { "TryQuit()" }, HostActivity.current.calls);
	}

	[Fact]
	public void SavedDataIsThereWhenUIManagerWakesAgain()
	{
		Launch();
		UIManager.BombNum = 7;
		UIManager.tank[1] = 1;
		UIManager.SoundVolume = 0;
		PlayerManager.playerGoldNum = 300;
		UIManager.SaveData();
		// Engine.Reset empties the scene but PlayerPrefs are kept. The statics are zeroed by hand
		// so that the second Launch can only get the values back from the saved data.
		Engine.Reset();
		UIManager.BombNum = 0;
		UIManager.tank[1] = 0;
		UIManager.SoundVolume = 1;
		PlayerManager.playerGoldNum = 0;
		Launch();
		Assert.Equal(7, UIManager.BombNum);
		Assert.Equal(1, UIManager.tank[1]);
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(300, PlayerManager.playerGoldNum);
	}
}
