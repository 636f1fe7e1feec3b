/*
 * Looks up a price and a charge name for a pay-code string, and passes purchase, statistics and
 * redeem requests to Java methods on the current Android activity. Each of the three public calls
 * that reach Java fetches the activity on first use through the init flag, and does nothing on
 * other platforms. Buy logs the purchase through statistics with a "1" count, while MMSDK.paycode
 * logs a granted result with "2". SimType, which MMSDK sets, picks the price table that
 * getMMProductRmb reads.
 */
using UnityEngine;

public class MM : MonoBehaviour
{
	private static AndroidJavaClass unityClass;
	private static AndroidJavaObject currActivity;

	/// <summary>
	/// Set before Init runs, so the activity is fetched once; every caller checks for Android
	/// first, so Init is never reached elsewhere.
	/// </summary>
	private static bool init;

	public static string SimType = "-1";

	public static string[] chargeCodeName = new string[]
	{
		"getgold",
		"armoured",
		"gold2w",
		"resurrection",
		"golddouble",
		"weapon",
		"mine",
		"aim",
		"killspeed",
		"movespeed",
		"allarmoured",
		"turret",
		"killer",
		"tank",
		"unlock",
		"allattribute"
	};

	private static string[] MMPayCode = new string[]
	{
		"PAYCODE_01",
		"PAYCODE_02",
		"PAYCODE_03",
		"PAYCODE_04",
		"PAYCODE_05",
		"PAYCODE_06",
		"PAYCODE_07",
		"PAYCODE_08",
		"PAYCODE_09",
		"PAYCODE_10",
		"PAYCODE_11",
		"PAYCODE_12",
		"PAYCODE_13",
		"PAYCODE_14",
		"PAYCODE_15",
		"PAYCODE_16"
	};

	/// <summary>
	/// Prices in the same index order as MMPayCode.
	/// </summary>
	private static int[] MMPayCodeRmb = new int[]
	{
		600,
		200,
		500,
		100,
		1000,
		200,
		200,
		600,
		600,
		600,
		600,
		600,
		800,
		400,
		600,
		2000
	};

	/// <summary>
	/// Alternative price table; it matches MMPayCodeRmb except for the last entry, 2500 instead of
	/// 2000.
	/// </summary>
	private static int[] MMPayCodeRmbCmcc = new int[]
	{
		600,
		200,
		500,
		100,
		1000,
		200,
		200,
		600,
		600,
		600,
		600,
		600,
		800,
		400,
		600,
		2500
	};

	private static string appid = "YOUR_APP_ID";

	/// <summary>
	/// Charge names in the same index order as MMPayCode. The first three entries reorder
	/// chargeCodeName, so PAYCODE_01 maps to "gold2w", PAYCODE_02 to "getgold" and PAYCODE_03 to
	/// "armoured"; from PAYCODE_04 on, entry i is chargeCodeName[i].
	/// </summary>
	private static string[] MMPayCodeType = new string[]
	{
		MM.chargeCodeName[2],
		MM.chargeCodeName[0],
		MM.chargeCodeName[1],
		MM.chargeCodeName[3],
		MM.chargeCodeName[4],
		MM.chargeCodeName[5],
		MM.chargeCodeName[6],
		MM.chargeCodeName[7],
		MM.chargeCodeName[8],
		MM.chargeCodeName[9],
		MM.chargeCodeName[10],
		MM.chargeCodeName[11],
		MM.chargeCodeName[12],
		MM.chargeCodeName[13],
		MM.chargeCodeName[14],
		MM.chargeCodeName[15]
	};

	private static void Init()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			MM.unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			MM.currActivity = MM.unityClass.GetStatic<AndroidJavaObject>("currentActivity");
		}
	}

	public static void Buy(string ID)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (!MM.init)
			{
				MM.init = true;
				MM.Init();
			}
			MonoBehaviour.print(MM.getMMProductRmb(ID) + "==" + MM.getMMProductCodeName(ID));
			// The last two arguments are the price and the charge name; for an unknown pay code
			// these are 0 and an empty string, and the call is still made.
			MM.currActivity.Call<int>("showPaySDK", "UIManager", "paycode", string.Empty, MM.getMMProductRmb(ID), MM.getMMProductCodeName(ID));
			MM.statistics(MM.getMMProductCodeName(ID), MM.getMMProductCodeName(ID), "1");
		}
	}

	public static void statistics(string model, string Action, string Num)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (!MM.init)
			{
				MM.init = true;
				MM.Init();
			}
			MM.currActivity.Call<int>("StaticBaiDu", "UIManager", "paycode", model, Action, Num);
		}
	}

	public static void showDuiHuan()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			if (!MM.init)
			{
				MM.init = true;
				MM.Init();
			}
			MM.currActivity.Call<int>("ShowDuiHuan", "UIManager", "DuiHuanCode");
		}
	}

	public static int getMMProductRmb(string codeType)
	{
		for (int i = 0; i < MM.MMPayCode.Length; i++)
		{
			if (MM.MMPayCode[i].Equals(codeType))
			{
				// SimType "1" or "2" selects the alternative table, and any other value, including
				// the default "-1", uses MMPayCodeRmb. Example: "PAYCODE_16" is index 15, so it
				// gives 2500 or 2000.
				if (MM.SimType.Equals("1") || MM.SimType.Equals("2"))
				{
					return MM.MMPayCodeRmbCmcc[i];
				}
				return MM.MMPayCodeRmb[i];
			}
		}
		// 0 is the result for a pay code that matches no entry.
		return 0;
	}

	public static string getMMProductCodeName(string codeType)
	{
		for (int i = 0; i < MM.MMPayCode.Length; i++)
		{
			if (MM.MMPayCode[i].Equals(codeType))
			{
				return MM.MMPayCodeType[i];
			}
		}
		return string.Empty;
	}
}
