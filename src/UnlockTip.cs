/*
 * Enables one of four tip labels, chosen by the type string set on this component; an unmatched
 * type leaves every label as it was.
 */
using UnityEngine;

public class UnlockTip : MonoBehaviour
{
	public UILabel[] tipLabel;//标签（解锁坦克，金币不足）
	public string type;//类型

	void Start()
	{
		//解锁坦克提示
		if(type=="UnlockTank")
		{
			tipLabel[0].enabled=true;
		}
		//金币不足
		else if(type=="GetGold")
		{
			tipLabel[1].enabled=true;
		}
		//金币不足
		else if(type=="LackGold0")
		{
			tipLabel[2].enabled=true;
		}
		else if(type=="LackGold1")
		{
			tipLabel[3].enabled=true;
		}
	}
}
