/*
 * Shows the game-over results and offers retry, level select or a return to the main menu. Start
 * marks the game paused, saves, and fills the labels with the wave number, the whole seconds
 * survived and the score. Each button loads scene 2 asynchronously. It then destroys menu 6, opens
 * the requested menu and restores the time scale.
 */
using UnityEngine;
using System.Collections;

public class GameFail : MonoBehaviour
{
	//游戏失败时相关数据（分数，波数，存活时间）
	public UILabel[] gameOverLabel;
	private AsyncOperation async;//加载进度
	private string buttonName="init";

	private int waveNum;
	
	void Start()
	{
		//播放背景音乐
		UIManager.UIManagerScript.PlayBackSound(2,false);
		UIManager.gameState=UIManager.GameState.Pause;

		//保存数据
		UIManager.SaveData();
		
		//获取结果显示
		waveNum=NPCManager.currentWaveNum;
		gameOverLabel[0].text=waveNum.ToString();
		gameOverLabel[1].text=Mathf.FloorToInt(NPCManager.WaveTime).ToString();
		gameOverLabel[2].text=PlayerManager.playerScoreNum.ToString();
	}

	void ButtonMessage(GameObject obj)
	{
		buttonName=obj.name;
		switch(buttonName)
		{
		case "Reset":
			// Restart is started by name so the menu index can be passed: Reset opens menu 8 and
			// SelectLevel opens menu 4.
			StartCoroutine("Restart",8);
			break;
		case "SelectLevel":
			StartCoroutine("Restart",4);
			break;
		case "ReturnMenu":
			StartCoroutine(ReturnMainMenu());
			break;
			
		}
		
	}
	
	IEnumerator ReturnMainMenu()
	{

		async=Application.LoadLevelAsync(2);
		yield return async;
		// Runs only once the yield on the load returns, after scene 2 has finished loading.
		Destroy(UIManager.UIManagerScript.currentMenu[6].menu.gameObject);
		//返回主菜单
		UIManager.UIManagerScript.UpdateMenu(0);
		NGUITools.Destroy(gameObject);
		Time.timeScale=1;
		

		
	}

	
	IEnumerator Restart(int menuID)
	{
		async=Application.LoadLevelAsync(2);
		yield return async;
		Destroy(UIManager.UIManagerScript.currentMenu[6].menu.gameObject);
		UIManager.UIManagerScript.UpdateMenu(menuID);
		NGUITools.Destroy(gameObject);
		Time.timeScale=1;

	}
}
