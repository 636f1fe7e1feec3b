/*
 * Starts purchases from a product index and applies the results that come back as '|'-separated
 * strings. Buy records the product name in type and the requesting GameObject in buyObj, then
 * passes the matching pay code to MM.Buy. paycode later reads both fields, so a result is applied
 * to whichever product and object the latest Buy stored. On success paycode grants the item, tells
 * buyObj to refresh through SendMessage, logs statistics and saves. DuiHuanCode grants items keyed
 * by a charge-code name rather than by type, and SimType stores the value that chooses MM's price
 * table.
 */
using System;
using UnityEngine;

public class MMSDK : MonoBehaviour
{
	/// <summary>
	/// Receives ChangeTankPage or BuyChange after a grant, so Buy must have set it before a result
	/// that uses it arrives.
	/// </summary>
	public static GameObject buyObj;

	/// <summary>
	/// Holds one IDName entry, and the if chains in paycode compare against it.
	/// </summary>
	private static string type;

	/// <summary>
	/// Product names indexed by the id passed to Buy. The same index picks the chargeCodeName entry
	/// that is used for statistics and for DuiHuanCode keys.
	/// </summary>
	public static string[] IDName = new string[]
	{
		"雷神坦克",
		"赤色风暴",
		"金币20000",
		"一键升满炮塔",
		"一键升满护甲",
		"一键升满移动速度",
		"一键升满攻击速度",
		"一键升满瞄准速度",
		"道具吸附",
		"防御地雷",
		"终极导弹",
		"多倍金币",
		"原地复活",
		"关卡无敌",
		"所有关卡",
		"一键全部满级"
	};

	/// <summary>
	/// Index-aligned with IDName. These strings, not MM's ordering, key both the statistics calls
	/// and DuiHuanCode.
	/// </summary>
	public static string[] chargeCodeName = new string[]
	{
		"tank",
		"killer",
		"getgold",
		"turret",
		"allarmoured",
		"movespeed",
		"killspeed",
		"aim",
		"armoured",
		"mine",
		"weapon",
		"golddouble",
		"resurrection",
		"gold2w",
		"unlock",
		"allattribute"
	};

	private void paycode(string code)
	{
		print("paycode" + code);
		// Example: "0|ok" splits into two fields and counts as success. "1|..." or a string with
		// no '|' falls to the else branch and is printed.
		string[] array = code.Split('|');
		if (array.Length > 1 && array[0].Equals("0"))
		{
			// Each if compares type on its own, and the IDName entries all differ, so at most one
			// branch runs for a given type.
			if (type == IDName[0])
			{
				UIManager.tank[1] = 1;
				MMSDK.buyObj.SendMessage("ChangeTankPage", SendMessageOptions.RequireReceiver);
				MM.statistics(MMSDK.chargeCodeName[0], MMSDK.IDName[0], "2");
			}
			if (type == IDName[1])
			{
				Debug.Log(buyObj.name);
				UIManager.tank[2] = 1;
				// The message depends on the buyObj name: "Tank View" gets ChangeTankPage and
				// "Attribute(Clone)" gets BuyChange. Any other name gets no message, though the
				// tank flag and the statistics still apply.
				if (MMSDK.buyObj.name=="Tank View")
				{
					MMSDK.buyObj.SendMessage("ChangeTankPage", SendMessageOptions.RequireReceiver);
				}
				else if (MMSDK.buyObj.name == "Attribute(Clone)")
				{
					MMSDK.buyObj.SendMessage("BuyChange", SendMessageOptions.RequireReceiver);
				}
				MM.statistics(MMSDK.chargeCodeName[1], MMSDK.IDName[1], "2");
			}
			if (type == IDName[2])
			{
				PlayerManager.AddGold(20000);
				MM.statistics(MMSDK.chargeCodeName[2], MMSDK.IDName[2], "2");
			}
			if (type == IDName[3])
			{
				// Each upgrade product raises one level of the current tank straight to 10;
				// IDName[15] below sets all five.
				PlayerManager.playerAttribute[PlayerManager.currentTank].weaponsLevel = 10;
				MMSDK.buyObj.SendMessage("BuyChange", SendMessageOptions.RequireReceiver);
				MM.statistics(MMSDK.chargeCodeName[3], MMSDK.IDName[3], "2");
			}
			if (type == IDName[4])
			{
				PlayerManager.playerAttribute[PlayerManager.currentTank].ArmorLevel = 10;
				MMSDK.buyObj.SendMessage("BuyChange", SendMessageOptions.RequireReceiver);
				MM.statistics(MMSDK.chargeCodeName[4], MMSDK.IDName[4], "2");
			}
			if (type == IDName[5])
			{
				PlayerManager.playerAttribute[PlayerManager.currentTank].moveSpeedLevel = 10;
				MMSDK.buyObj.SendMessage("BuyChange", SendMessageOptions.RequireReceiver);
				MM.statistics(MMSDK.chargeCodeName[5], MMSDK.IDName[5], "2");
			}
			if (type == IDName[6])
			{
				PlayerManager.playerAttribute[PlayerManager.currentTank].attackSpeedLevel = 10;
				MMSDK.buyObj.SendMessage("BuyChange", SendMessageOptions.RequireReceiver);
				MM.statistics(MMSDK.chargeCodeName[6], MMSDK.IDName[6], "2");
			}
			if (type == IDName[7])
			{
				PlayerManager.playerAttribute[PlayerManager.currentTank].turretSpeedLevel = 10;
				MMSDK.buyObj.SendMessage("BuyChange", SendMessageOptions.RequireReceiver);
				MM.statistics(MMSDK.chargeCodeName[7], MMSDK.IDName[7], "2");
			}
			if (type == IDName[8])
			{
				// The consumables add fixed counts: 10 magnets, 12 bombs, 5 skills, 1 double gold
				// and 10 god. IDName[12] and IDName[14] send only the message and the statistics.
				UIManager.CoinMagnetNum += 10;
				MMSDK.buyObj.SendMessage("BuyChange", SendMessageOptions.RequireReceiver);
				MM.statistics(MMSDK.chargeCodeName[8], MMSDK.IDName[8], "2");
			}
			if (type == IDName[9])
			{
				UIManager.BombNum += 12;
				MMSDK.buyObj.SendMessage("BuyChange", SendMessageOptions.RequireReceiver);
				MM.statistics(MMSDK.chargeCodeName[9], MMSDK.IDName[9], "2");
			}
			if (type == IDName[10])
			{
				UIManager.SkillNum += 5;
				MMSDK.buyObj.SendMessage("BuyChange", SendMessageOptions.RequireReceiver);
				MM.statistics(MMSDK.chargeCodeName[10], MMSDK.IDName[10], "2");
			}
			if (type == IDName[11])
			{
				UIManager.DoubleGoldNum++;
				MMSDK.buyObj.SendMessage("BuyChange", SendMessageOptions.RequireReceiver);
				MM.statistics(MMSDK.chargeCodeName[11], MMSDK.IDName[11], "2");
			}
			if (type == IDName[12])
			{
				MMSDK.buyObj.SendMessage("BuyChange", SendMessageOptions.RequireReceiver);
				MM.statistics(MMSDK.chargeCodeName[12], MMSDK.IDName[12], "2");
			}
			if (type == IDName[13])
			{
				UIManager.GodNum += 10;
				MMSDK.buyObj.SendMessage("BuyChange", SendMessageOptions.RequireReceiver);
				MM.statistics(MMSDK.chargeCodeName[13], MMSDK.IDName[13], "2");
			}
			if (type == IDName[14])
			{
				MMSDK.buyObj.SendMessage("BuyChange", SendMessageOptions.RequireReceiver);
				MM.statistics(MMSDK.chargeCodeName[14], MMSDK.IDName[14], "2");
			}

			if( type == IDName[15]){
				Debug.Log( "全满级" );
				PlayerManager.playerAttribute[PlayerManager.currentTank].weaponsLevel = 10;
				PlayerManager.playerAttribute[PlayerManager.currentTank].ArmorLevel = 10;
				PlayerManager.playerAttribute[PlayerManager.currentTank].moveSpeedLevel = 10;
				PlayerManager.playerAttribute[PlayerManager.currentTank].attackSpeedLevel = 10;
				PlayerManager.playerAttribute[PlayerManager.currentTank].turretSpeedLevel = 10;
				MMSDK.buyObj.SendMessage("BuyChange", SendMessageOptions.RequireReceiver);
				MM.statistics(MMSDK.chargeCodeName[15], MMSDK.IDName[15], "2");
				
			}
			// Saves after any success result, even when type matched no branch.
			UIManager.SaveData();
		}
		else
		{
			print(code);
		}
	}
	/// <summary>
	/// Handles a redeem result whose first field is a chargeCodeName string; for "getgold" the
	/// second field carries the gold amount.
	/// </summary>
	private void DuiHuanCode(string code)
	{
		print(code);
		string[] array = code.Split('|');
		// A third field that contains either marker substring drops the result before anything is
		// granted; a result with only two fields skips this check.
		if( array.Length > 2 && (array[2].Contains("无效")||array[2].Contains("失败"))){
			return;
		}
		if (array.Length > 1)
		{
			if (array[0] == MMSDK.chargeCodeName[0])
			{
				UIManager.tank[1] = 1;
				MMSDK.buyObj.SendMessage("ChangeTankPage", SendMessageOptions.RequireReceiver);
			}
			if (array[0] == MMSDK.chargeCodeName[1])
			{
				UIManager.tank[2] = 1;
				MMSDK.buyObj.SendMessage("ChangeTankPage", SendMessageOptions.RequireReceiver);
			}
			if (array[0] == MMSDK.chargeCodeName[2])
			{
				// Example: "getgold|500" adds 500 gold, while a non-numeric second field makes
				// Convert.ToInt32 throw a FormatException.
				PlayerManager.AddGold(Convert.ToInt32(array[1]));
			}
			if (array[0] == MMSDK.chargeCodeName[3])
			{
				PlayerManager.playerAttribute[PlayerManager.currentTank].weaponsLevel = 10;
				// Upgrades here set the matching KeyUpgrade Money label to "MAX" instead of
				// messaging buyObj: index 0 to 4 covers weapon, armor, move, attack and turret, in
				// that order.
				KeyUpgrade.instance.Money[0].GetComponent<UILabel>().text = "MAX";
			}
			if (array[0] == MMSDK.chargeCodeName[4])
			{
				PlayerManager.playerAttribute[PlayerManager.currentTank].ArmorLevel = 10;
				KeyUpgrade.instance.Money[1].GetComponent<UILabel>().text = "MAX";
			}
			if (array[0] == MMSDK.chargeCodeName[5])
			{
				PlayerManager.playerAttribute[PlayerManager.currentTank].moveSpeedLevel = 10;
				KeyUpgrade.instance.Money[2].GetComponent<UILabel>().text = "MAX";
			}
			if (array[0] == MMSDK.chargeCodeName[6])
			{
				PlayerManager.playerAttribute[PlayerManager.currentTank].attackSpeedLevel = 10;
				KeyUpgrade.instance.Money[3].GetComponent<UILabel>().text = "MAX";
			}
			if (array[0] == MMSDK.chargeCodeName[7])
			{
				PlayerManager.playerAttribute[PlayerManager.currentTank].turretSpeedLevel = 10;
				KeyUpgrade.instance.Money[4].GetComponent<UILabel>().text = "MAX";
			}
			if (array[0] == MMSDK.chargeCodeName[8])
			{
				UIManager.CoinMagnetNum += 10;
				MMSDK.buyObj.SendMessage("BuyChange", SendMessageOptions.RequireReceiver);
			}
			if (array[0] == MMSDK.chargeCodeName[9])
			{
				UIManager.BombNum += 12;
				MMSDK.buyObj.SendMessage("BuyChange", SendMessageOptions.RequireReceiver);
			}
			if (array[0] == MMSDK.chargeCodeName[10])
			{
				// The amounts differ from paycode: here skills go up by 2 and god by 1, where
				// paycode adds 5 and 10.
				UIManager.SkillNum += 2;
				MMSDK.buyObj.SendMessage("BuyChange", SendMessageOptions.RequireReceiver);
			}
			if (array[0] == MMSDK.chargeCodeName[11])
			{
				UIManager.DoubleGoldNum++;
				MMSDK.buyObj.SendMessage("BuyChange", SendMessageOptions.RequireReceiver);
			}
			if (array[0] == MMSDK.chargeCodeName[12])
			{
				MMSDK.buyObj.SendMessage("BuyChange", SendMessageOptions.RequireReceiver);
			}
			if (array[0] == MMSDK.chargeCodeName[13])
			{
				UIManager.GodNum++;
				MMSDK.buyObj.SendMessage("BuyChange", SendMessageOptions.RequireReceiver);
			}
			if (array[0] == MMSDK.chargeCodeName[14])
			{
				// "unlock" sets the unlock flag, marks the level at NPCManager.currentWaveNum and
				// adds one of each consumable, with no message to buyObj.
				UIManager.UnlockAllLevels = 1;
				UIManager.level[NPCManager.currentWaveNum] = 1;
				UIManager.GodNum++;
				UIManager.BombNum++;
				UIManager.SkillNum++;
				UIManager.CoinMagnetNum++;
				Debug.Log(array[0]);
			}
			if( array[0] == MMSDK.chargeCodeName[15])
            {
				// Unlike the paycode branch for this product, this one sends no BuyChange.
				Debug.Log( "全满级" );
				PlayerManager.playerAttribute[PlayerManager.currentTank].weaponsLevel = 10;
				PlayerManager.playerAttribute[PlayerManager.currentTank].ArmorLevel = 10;
				PlayerManager.playerAttribute[PlayerManager.currentTank].moveSpeedLevel = 10;
				PlayerManager.playerAttribute[PlayerManager.currentTank].attackSpeedLevel = 10;
				PlayerManager.playerAttribute[PlayerManager.currentTank].turretSpeedLevel = 10;
			}
			// Saves for any result that has at least two fields and passes the marker check,
			// whether or not a branch matched.
			UIManager.SaveData();
		}
		else
		{
			print(code);
		}
	}

	/// <summary>
	/// Stores the value that MM.getMMProductRmb reads to choose its price table.
	/// </summary>
	private void SimType(string type)
	{
		MM.SimType = type;
		print("卡类型：" + MM.SimType);
	}

	private void tradeID(string id)
	{
		print(id);
	}

	/// <summary>
	/// id must be between 0 and 15, or IDName[id] throws IndexOutOfRangeException. Both fields are
	/// set before MM.Buy, so a result arriving afterwards finds them.
	/// </summary>
	public static void Buy(int id, GameObject obj)
	{
		type = MMSDK.IDName[id];
		MMSDK.buyObj = obj;
		// Example: id 0 sends "PAYCODE_14", which MM prices at 400 with the charge name "tank".
		// The other ids follow the mapping below, not their own index.
		if (type == MMSDK.IDName[0])
		{
			MM.Buy("PAYCODE_14");
		}
		if (type == MMSDK.IDName[1])
		{
			MM.Buy("PAYCODE_13");
		}
		if (type == MMSDK.IDName[2])
		{
			MM.Buy("PAYCODE_01");
		}
		if (type == MMSDK.IDName[3])
		{
			MM.Buy("PAYCODE_12");
		}
		if (type == MMSDK.IDName[4])
		{
			MM.Buy("PAYCODE_11");
		}
		if (type == MMSDK.IDName[5])
		{
			MM.Buy("PAYCODE_10");
		}
		if (type == MMSDK.IDName[6])
		{
			MM.Buy("PAYCODE_09");
		}
		if (type == MMSDK.IDName[7])
		{
			MM.Buy("PAYCODE_08");
		}
		if (type == MMSDK.IDName[8])
		{
			MM.Buy("PAYCODE_02");
		}
		if (type == MMSDK.IDName[9])
		{
			MM.Buy("PAYCODE_07");
		}
		if (type == MMSDK.IDName[10])
		{
			MM.Buy("PAYCODE_06");
		}
		if (type == MMSDK.IDName[11])
		{
			MM.Buy("PAYCODE_05");
		}
		if (type == MMSDK.IDName[12])
		{
			MM.Buy("PAYCODE_04");
		}
		if (type == MMSDK.IDName[13])
		{
			MM.Buy("PAYCODE_03");
		}
		if (type == MMSDK.IDName[14])
		{
			MM.Buy("PAYCODE_15");
		}
		if( type == MMSDK.IDName[15])
		{
			MM.Buy("PAYCODE_16");

		}
	}
}
