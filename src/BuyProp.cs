/*
 * Shows a purchase panel for one prop chosen by the static typeofProp, and pauses the game while
 * the panel is open. Start stops time and fills the name, count, price, tip and icon for the
 * matching case. It loads the icon from Resources, and some props use PlayerManager.currentTank to
 * pick a texture for the current tank. The Continue button hands typeofProp and this object to
 * MMSDK.Buy. The Return button and BuyChange both resume play and destroy the panel, but only when
 * UIManager.PreState is 6.
 */
using UnityEngine;

public class BuyProp : MonoBehaviour
{
	
	public UILabel propName; //道具名称
	public UILabel propNum; //道具数量
	public UILabel propPrice; //道具价格
	public UILabel propTip; //道具描述
	
	public UITexture propIcon;//道具贴图
	
	private string[] propNames; //道具名称
	private string[] propTips; //道具描述

	/// <summary>
	/// Start reads this static value, so it must hold the wanted prop type before the panel's Start
	/// runs. Only 8, 9, 10 and 13 fill the labels.
	/// </summary>
	public static int typeofProp=0; //道具类型

	private string buttonName=string.Empty;
	
	void Start()
	{
		UIManager.gameState=UIManager.GameState.Pause;
		//暂停游戏
		Time.timeScale=0;
		
		//内置道具名称
		propNames=new string[]{"致命地雷","终极武器","金币翻倍","无敌装甲","自动拾取金币"};

		propTips=new string[]{"提示：购买足够地雷布置雷阵可防御敌人进攻","提示：对屏幕内的敌人进行地毯式轰炸","提示：吃到的金币按倍数奖励","提示：保护坦克在10秒内不受到任何伤害","提示：提升坦克自动吸附道具范围"};
		
		// Cases pick their text by array position, so reordering propNames or propTips changes
		// what a case shows. Any other value leaves the labels untouched.
		switch(typeofProp)
		{
			//道具：地雷
		case 9:
			//显示名称
			propName.text=propNames[0];
			//显示数量
			propNum.text="[eeb917]X 12";
			//显示价格
			propPrice.text="￥ 2";
			propTip.text=propTips[0];
			//显示贴图
			propIcon.mainTexture=Resources.Load("Prop/UI_Shop_Prop_Tank0"+(PlayerManager.currentTank+1)+"_Bomb")as Texture;
			break;
			
			//道具：终极武器
		case 10:
			//显示名称
			propName.text=propNames[1];
			//显示数量
			propNum.text="[eeb917]X 5";
			//显示价格
			propPrice.text="￥ 2";
			propTip.text=propTips[1];
			//显示贴图
			propIcon.mainTexture=Resources.Load("Prop/Button_MaxFirePower_Enable")as Texture;
			break;

			//道具：无敌装甲
		case 13:
			//显示名称
			propName.text=propNames[3];
			//显示数量
			propNum.text="[eeb917]X 10";
			//显示价格
			propPrice.text="￥ 5";
			propTip.text=propTips[3];
			//显示贴图
			propIcon.mainTexture=Resources.Load("Prop/UI_Shop_Prop_Tank0"+(PlayerManager.currentTank+1)+"_God")as Texture;
			break;
			
			//道具：金币吸附
		case 8:
			//显示名称
			propName.text=propNames[4];
			//显示数量
			propNum.text="[eeb917]X 10";
			//显示价格
			propPrice.text="￥ 2";
			propTip.text=propTips[4];
			//显示贴图
			propIcon.mainTexture=Resources.Load("Attribute/UI_Shop_Attribute_CoinMagnet")as Texture;
			break;
			
			
			
		}
	}
	


	
	void ButtonMessage(GameObject obj)
	{
		buttonName=obj.name;
		switch(buttonName)
		{
		case "Continue":
			// The panel stays open here; it closes only through Return or BuyChange.
			MMSDK.Buy(typeofProp,gameObject);
			break;

		case "Return":

			// Only a panel opened with PreState 6 resumes play; with any other PreState, Return
			// does nothing.
			if(UIManager.PreState==6)
			{
				//更新角色信息
				if(PlayerManager.WeaponsScript!=null)
				{
					PlayerManager.WeaponsScript.WeaponsChange();
					PlayerManager.WeaponsScript.ArmorsChange();
					PlayerManager.WeaponsScript.AttackSpeedChange();
				}
				
				//恢复游戏
				Time.timeScale=1;
				//更改游戏状态
				UIManager.gameState=UIManager.GameState.run;
				
				//显示玩家角色
				PlayerManager.playerTransform.gameObject.SetActive(true);
				//返回主菜单
				UIManager.UIManagerScript.UpdateMenu(UIManager.PreState);
				//设置菜单跳转为无
				UIManager.PreState=0;
				UIManager.SaveData();
				NGUITools.Destroy(gameObject);
			}
			break;
		}
	}
		
	/// <summary>
	/// Runs the same resume-and-close sequence as Return, without needing a button object.
	/// </summary>
	void BuyChange()
	{

		if(UIManager.PreState==6)
		{

			//更新角色信息
			if(PlayerManager.WeaponsScript!=null)
			{
				PlayerManager.WeaponsScript.WeaponsChange();
				PlayerManager.WeaponsScript.ArmorsChange();
				PlayerManager.WeaponsScript.AttackSpeedChange();
			}
			
			
			//恢复游戏
			Time.timeScale=1;
			//更改游戏状态
			UIManager.gameState=UIManager.GameState.run;
			
			//显示玩家角色
			PlayerManager.playerTransform.gameObject.SetActive(true);
			//返回主菜单
			UIManager.UIManagerScript.UpdateMenu(UIManager.PreState);
			//设置菜单跳转为无
			UIManager.PreState=0;
			UIManager.SaveData();
			NGUITools.Destroy(gameObject);
		}
		

		}
}
