/*
 * Runs the daily-login reward screen. Start compares today's day count with UIManager.preDay. On a
 * repeat visit the same day, it unblocks the logo and removes the screen. Otherwise it updates the
 * login streak, rolls random digits for the gold reward and starts four tweens that scroll the
 * digit columns. Init allows claiming three seconds later, and Receive adds the gold, unblocks the
 * logo and saves.
 */
using UnityEngine;

public class DayLogIn : MonoBehaviour
{
	public TweenPosition[] TP;
	public BoxCollider rewardBox;//吸附盒
	public UISprite[] rewardLabel;//领取
	public GameObject[] obj;//旋转对象（父对象）
	private BoxCollider disableClick;//屏蔽点击
	
	private int[] rewardGold=new int [4];//金币数值

	void Start()
	{

		//隐藏屏蔽框
		disableClick=GameObject.Find("MainMenu(Clone)/Logo").GetComponent<BoxCollider>();
		// Counts whole days since DateTime.MinValue, so consecutive calendar days differ by
		// exactly 1.
		int today=(System.DateTime.Now-System.DateTime.MinValue).Days;
		//判断是否与上次登录日期相同
		if((UIManager.preDay==today))
		{
			disableClick.enabled=false;
			
			Destroy(gameObject);

		}
		else
		{
			//禁用吸附盒
			rewardBox.enabled=false;

			for(int i=0;i<2;i++)
			{
				rewardLabel[i].color=new Color(0.5f,0.5f,0.5f);
			}
		

		//判断是否是上次登录日前
			if((UIManager.preDay==today-1))
			{
				//天数加1
				UIManager.dayLogIndex++;
				if(UIManager.dayLogIndex>=1)
				{
					UIManager.firstDayLogIn[0]=1;
				}
				if(UIManager.dayLogIndex>=3)
				{
					UIManager.firstDayLogIn[1]=1;
				}
				
				
			}
			else
			{
				UIManager.dayLogIndex=0;
			}
			
			//刷新上次登录日期
			UIManager.preDay=today;
		}
		//随机金币数值
		rewardGold[0]=Random.Range(0,10);
		rewardGold[1]=Random.Range(4,10);
			// A digit d stops its column at -d*110, so 7 stops at -770. Digit 0 scrolls a full ten
			// rows, to -1100.
			if(rewardGold[0]==0)
			{
				TP[0].to=new Vector3(158,-1100,0);
			}
			else
			{
				TP[0].to=new Vector3(158,-rewardGold[0]*110,0);
			}
			

			if(rewardGold[1]==0)
			{
				TP[1].to=new Vector3(47,-1100,0);
			}
			else{
				TP[1].to=new Vector3(47,-rewardGold[1]*110,0);
			}
			
			

			//判断是否是领完第一日奖励

		if(UIManager.firstDayLogIn[0]==1)
			{
			

			obj[0].SetActive(false);
				// Range(0,100) gives 0 to 99, so this is 11 chances in 100, and Range(0,2) then
				// gives 0 or 1.
				if(Random.Range(0,100)<=10)
				{
					rewardGold[2]=Random.Range(0,2);
				}
				else
					rewardGold[2]=0;
				
			//判断额外是否有奖励
				if(rewardGold[2]==0)
				{
					TP[2].to=new Vector3(-62,-1100,0);
				}
				else
				{
					TP[2].to=new Vector3(-62,-rewardGold[2]*110,0);
				}
			
				}
			else
			{
				obj[1].SetActive(false);
			}
			
			//判断是否是领完第三日奖励

		if(UIManager.firstDayLogIn[1]==1)
			{
			obj[2].SetActive(false);

				// This is 2 chances in 100 of a thousands digit of 1.
				if(Random.Range(0,100)<=1)
				{
					rewardGold[3]=1;
				}
				else
					rewardGold[3]=0;
				
			//判断额外是否有奖励
				if(rewardGold[3]==0)
				{
					TP[3].to=new Vector3(-170,-1100,0);
				}
				else
				{
					TP[3].to=new Vector3(-170,-rewardGold[3]*110,0);
				}
			
				}
			else
			{
			obj[3].SetActive(false);
			}


	for(int i=0;i<4;i++)
	{
		TP[i].enabled=true;
	}
	// Claiming stays blocked until Init re-enables the box three seconds later.
	Invoke("Init",3.0f);
	}


		


	void Init()
	{
		rewardBox.enabled=true;
		for(int i=0;i<2;i++)
		{
			rewardLabel[i].color=new Color(1,1,1);
		}
	}


	void ButtonMessage(GameObject obj)
	{
		switch(obj.name)
		{
		case "Receive":
			// Combines the digits as thousands, hundreds, tens and ones, so digits 0,1,5,3 give
			// 153 gold.
			PlayerManager.AddGold(rewardGold[3]*1000+rewardGold[2]*100+rewardGold[1]*10+rewardGold[0]);
			disableClick.enabled=false;
			Destroy(gameObject);
			UIManager.SaveData();
			break;
			
						
			
		}
	}
	
	

}
