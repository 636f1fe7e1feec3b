/*
 * Runs a five-slot shop panel. On Start it fills each slot's name, icon, pack text and owned
 * count. A button press maps the sender's object name to a numbered MMSDK.Buy call that passes
 * this GameObject. BuyChange rereads the same static counters to refresh the owned counts, and
 * IconBackButton moves a backdrop beside a clicked icon.
 */
using UnityEngine;
using System;

public class GameShop : MonoBehaviour
{

    public UILabel[] typeName;
    public UILabel[] buyNum; //表示购买的数量
    public UILabel[] currentNum;
    public UITexture[] typeSprite;
    public Transform typeBackSprite;

    private string buttonName;
    private string[] propName;
    private string textPath;
    private int bombMoney = 2;
    private int skillMoney = 2;
    private int doubleGoldMoney = 10;
    private int godMoney = 5;
    private int coinMagnetMoney = 2;

    private void Start()
    {
        // The order here sets the slot order used by every array, so each slot array needs at
        // least five entries.
        propName = new string[] { "致命地雷", "终极武器", "金币翻倍", "无敌装甲", "自动拾取金币" };
        InitProp();
    }

    private void ButtonMessage(GameObject obj)
    {
        buttonName = obj.name;

        // Any name not listed here falls through and nothing is bought.
        switch (buttonName)
        {
            case "UpgradeMoneyButton1":
               MMSDK.Buy(9, gameObject);
               break;

            case "UpgradeMoneyButton2":
               MMSDK.Buy(10, gameObject);
               break;

            case "UpgradeMoneyButton3":
                MMSDK.Buy(11, gameObject);
                break;

            case "UpgradeMoneyButton4":
                MMSDK.Buy(13, gameObject);
                break;

            case "UpgradeMoneyButton5":
                MMSDK.Buy(8, gameObject);
                break;
        }
    }

    //道具初始化
    private void InitProp()
    {
        for (int i = 0; i < propName.Length; i++)
        {
            typeName[i].text = propName[i];
        }
        // The bomb and armour icons depend on the current tank, so currentTank 0 loads
        // Prop/UI_Shop_Prop_Tank01_Bomb. A path that doesn't load leaves a null texture.
        textPath = "Prop/UI_Shop_Prop_Tank0" + (PlayerManager.currentTank + 1) + "_Bomb";
        typeSprite[0].mainTexture = Resources.Load(textPath) as Texture;
        typeSprite[1].mainTexture = Resources.Load("Prop/Button_MaxFirePower_Enable") as Texture;
        typeSprite[2].mainTexture = Resources.Load("Prop/UI_Shop_Prop_DoubleGold") as Texture;

        textPath = "Prop/UI_Shop_Prop_Tank0" + (PlayerManager.currentTank + 1) + "_God";
        typeSprite[3].mainTexture = Resources.Load(textPath) as Texture;
        typeSprite[4].mainTexture = Resources.Load("Attribute/UI_Shop_Attribute_CoinMagnet") as Texture;

        // The [eeb917] prefix is NGUI colour markup for the label.
        buyNum[0].text = "[eeb917]" + 12 + "个/2元";
        buyNum[1].text = "[eeb917] " + 5 + "个/2元";
        buyNum[2].text = "[eeb917] " + 1 + "个/10元";
        buyNum[3].text = "[eeb917]" + 10 + "个/5元";
        buyNum[4].text = "[eeb917]" + 10 + "个/2元";

        currentNum[0].text = "[eeb917]" + UIManager.BombNum;
        currentNum[1].text = "[eeb917]" + UIManager.SkillNum;
        currentNum[2].text = "[eeb917]" + UIManager.DoubleGoldNum;
        currentNum[3].text = "[eeb917]" + UIManager.GodNum;
        currentNum[4].text = "[eeb917]" + UIManager.CoinMagnetNum;

    }

    //购买之后道具改变
    private void BuyChange()
    {
        // These reads match InitProp's, so the labels agree with UIManager's counts after a
        // purchase changes them.
        currentNum[0].text = "[eeb917]" + UIManager.BombNum;
        currentNum[1].text = "[eeb917]" + UIManager.SkillNum;
        currentNum[2].text = "[eeb917]" + UIManager.DoubleGoldNum;
        currentNum[3].text = "[eeb917]" + UIManager.GodNum;
        currentNum[4].text = "[eeb917]" + UIManager.CoinMagnetNum;
    }

    private void IconBackButton(GameObject obj)
    {
        // Places the backdrop 1.16 world units to the right of the clicked icon, so an icon at
        // (2,1,0) puts it at (3.16,1,0).
        typeBackSprite.position = new Vector3(1.16f, 0, 0) + obj.transform.position;
    }

}
