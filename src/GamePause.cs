/*
 * Pauses play while this menu is open and handles its buttons. Start stops time, marks the state
 * paused and sets the music icon. Music flips SoundVolume between 0 and 1, applies it and
 * refreshes the icon. Continue resumes and closes the menu. ReturnMenu and Restart load scene 2,
 * destroy menu 6 and open menu 4 or 5.
 */
using UnityEngine;
using System.Collections;

public class GamePause : MonoBehaviour
{
	public UISprite musicSprite;//声音控制图标
	private string buttonName;

	private AsyncOperation async;
	void Start()
	{
		//暂停游戏
		Time.timeScale=0;
		//更改游戏状态
		UIManager.gameState=UIManager.GameState.Pause;

		Change();
	}
	
	void ButtonMessage(GameObject obj)
	{

		buttonName=obj.name;
		switch(buttonName)
		{
		case "ReturnMenu":
			//返回主菜单
			StartCoroutine(ReturnMainMenu());
			break;
		case "Music":
			//更改声音状态
			if(UIManager.SoundVolume==0)
			{
				UIManager.SoundVolume=1;
			}
			else if(UIManager.SoundVolume==1)
			{
				UIManager.SoundVolume=0;
			}
			UIManager.UIManagerScript.SoundChange();
			
			//更改菜单贴图
			Change();
			break;
		case "Continue":
			//恢复游戏
			Time.timeScale=1;
			//更改游戏状态
			UIManager.gameState=UIManager.GameState.run;
			//销毁菜单
			NGUITools.Destroy(gameObject);
			break;
			
		case "Restart":
			StartCoroutine(Restart());
			break;

		}
		
	}

	IEnumerator ReturnMainMenu()
	{
		async=Application.LoadLevelAsync(2);
		yield return async;
		Destroy(UIManager.UIManagerScript.currentMenu[6].menu.gameObject);
		
		NGUITools.Destroy(gameObject);
		UIManager.UIManagerScript.UpdateMenu(4);
		Time.timeScale=1;
	
		
		
		
		
	}
	
	IEnumerator Restart()
	{
		async=Application.LoadLevelAsync(2);
		yield return async;
		Destroy(UIManager.UIManagerScript.currentMenu[6].menu.gameObject);
		UIManager.UIManagerScript.UpdateMenu(5);
		Time.timeScale=1;
		NGUITools.Destroy(gameObject);
		
	}
	
	//更改声音符号
	void Change()
	{
		// A volume of exactly 1 shows kg2; any other value shows kg1.
		if(UIManager.SoundVolume==1)
		{
			musicSprite.spriteName="kg2";
		}
		else
		{
			musicSprite.spriteName="kg1";
		}
		
	}
	

}
