/*
 * Runs the menus and the saved game. Awake registers this instance, finds SpecialEffect, loads
 * every kept value from PlayerPrefs and applies the volume, and then Start opens menu 0. Each menu
 * is cloned from its prefab on first use, parented under uiCamera and reused after that. SaveData
 * writes the same keys back and flushes them to storage.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{
	public enum GameState
	{
		run,
		Pause
	}

	public static UIManager UIManagerScript;
	public static GameState gameState = GameState.run;
	public static int gameModeVal;
	public static int gameQuality;
	//菜单跳转前的菜单
	public static int PreState;
	public static int SoundVolume = 1;
	public static int BombNum;
	public static int SkillNum;
	public static int DoubleGoldNum;
	public static int GodNum;
	public static int CoinMagnetNum;
	//上次登录日期
	public static int preDay;
	public static int dayLogIndex;
	public static int[] firstDayLogIn = new int[2];
	public static int[] tank = new int[3];
	public static int[] level = new int[30];
	public static int UnlockAllLevels;
	//血条的父对象
	public static GameObject SpecialEffect;

	public UIMenu[] currentMenu;
	public Camera uiCamera;
	public AudioClip[] backSound;

	void Awake()
	{
		UIManagerScript = this;
		// This needs an object named SpecialEffect to exist before this component wakes; otherwise
		// the field is null.
		SpecialEffect = GameObject.Find("SpecialEffect");
		// The read pass overwrites all the static values with the stored ones or their defaults,
		// so anything set before Awake is lost.
		SyncData(false);
		SoundChange();
	}

	void Start()
	{
		//打开主菜单
		UpdateMenu(0);
	}

	public void UpdateMenu(int id)
	{
		// The clone is cached in menu, so later calls only reactivate it. Opening one menu leaves
		// the others as they are, and an id past the array throws.
		if (currentMenu[id].menu == null)
		{
			currentMenu[id].menu = (Transform)Instantiate(currentMenu[id].MenuPanel);
			currentMenu[id].menu.parent = uiCamera.transform;
		}
		currentMenu[id].menu.gameObject.SetActive(true);
	}

	public void PlayBackSound(int index, bool loop)
	{
		AudioSource source = GetComponent<AudioSource>();
		source.clip = backSound[index];
		source.loop = loop;
		source.Play();
	}

	public void SoundChange()
	{
		// The int volume goes straight into the float, so 1 means full sound and 0 means silence.
		AudioListener.volume = SoundVolume;
	}

	public static void SaveData()
	{
		// SyncData alone only changes the in-memory values; Save is what writes them out.
		SyncData(true);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Writes every kept value, or reads it back with its default.
	/// </summary>
	static void SyncData(bool save)
	{
		PlayerManager.playerGoldNum = Keep("Gold", PlayerManager.playerGoldNum, 0, save);
		BombNum = Keep("BombNum", BombNum, 0, save);
		SkillNum = Keep("SkillNum", SkillNum, 0, save);
		DoubleGoldNum = Keep("DoubleGoldNum", DoubleGoldNum, 0, save);
		GodNum = Keep("GodNum", GodNum, 0, save);
		CoinMagnetNum = Keep("CoinMagnetNum", CoinMagnetNum, 0, save);
		// The key must match the one in existing saves; if it changed, saved volumes would read
		// back as the default 1.
		SoundVolume = Keep("SoundVulome", SoundVolume, 1, save);
		preDay = Keep("preDay", preDay, 0, save);
		dayLogIndex = Keep("dayLogIndex", dayLogIndex, 0, save);
		UnlockAllLevels = Keep("UnlockAllLevels", UnlockAllLevels, 0, save);
		for (int i = 0; i < firstDayLogIn.Length; i++)
		{
			firstDayLogIn[i] = Keep("firstDayLogIn" + i, firstDayLogIn[i], 0, save);
		}
		for (int i = 0; i < tank.Length; i++)
		{
			// The first tank and the first level default to 1 and the rest to 0. So with no saves
			// the game starts with tank 0 owned and level 0 open.
			tank[i] = Keep("tank" + i, tank[i], i == 0 ? 1 : 0, save);
		}
		for (int i = 0; i < level.Length; i++)
		{
			// Keys carry the index, level0 through level29.
			level[i] = Keep("level" + i, level[i], i == 0 ? 1 : 0, save);
		}
		for (int i = 0; i < PlayerManager.playerAttribute.Length; i++)
		{
			PlayerAttribute attribute = PlayerManager.playerAttribute[i];
			attribute.weaponsLevel = Keep("weaponsLevel" + i, attribute.weaponsLevel, 0, save);
			attribute.ArmorLevel = Keep("ArmorLevel" + i, attribute.ArmorLevel, 0, save);
			attribute.moveSpeedLevel = Keep("moveSpeedLevel" + i, attribute.moveSpeedLevel, 0, save);
			attribute.attackSpeedLevel = Keep("attackSpeedLevel" + i, attribute.attackSpeedLevel, 0, save);
			attribute.turretSpeedLevel = Keep("turretSpeedLevel" + i, attribute.turretSpeedLevel, 0, save);
		}
	}

	/// <summary>
	/// On save the value is stored and returned unchanged, so SyncData's assignment leaves the
	/// field as it was. On load the stored value comes back, or defaultValue if the key is missing.
	/// </summary>
	static int Keep(string key, int value, int defaultValue, bool save)
	{
		if (save)
		{
			PlayerPrefs.SetInt(key, value);
			return value;
		}
		return PlayerPrefs.GetInt(key, defaultValue);
	}
}
