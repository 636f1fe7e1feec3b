/*
 * Lazily created singleton that holds two fixed channel identifiers. It forwards payment,
 * package-name, version-code and carrier queries to the current Android activity through
 * UnityPlayer.currentActivity over JNI. Each call opens and disposes its own Java references.
 */
using UnityEngine;

public class DorsaVikPayChanelInfo
{
	public string PayChannelID;
	public string PayDorsavikID;

	static DorsaVikPayChanelInfo instance = null;
	/// <summary>
	/// The first call creates the instance and fills its identifiers. Later calls return the same
	/// object.
	/// </summary>
	public static DorsaVikPayChanelInfo getinstance()
	{
		if (instance == null)
		{
			instance = new DorsaVikPayChanelInfo();
			instance.initPayChanel();
		}
		return instance;
	}
	void initPayChanel()
	{
        PayChannelID = "6129";
        PayDorsavikID = "6129";
    }
	public void ShowPayUI(string receiverGameObjectName, string receiverGameObjectScriptFuncName, int PayCashValue, string ProductTypeStr)
	{
        // When getIMSI reports 3, an amount of 10 is sent as 100. This check makes its own JNI
        // call before the payment call.
        if (PayCashValue == 10 && isChinaTeleCom())
            PayCashValue = 100;

		using (AndroidJavaClass clazz = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = clazz.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				// Passes the receiver object and method names with the identifiers, amount and
				// product type. The int that showPaySDK returns is discarded.
				jo.Call<int>("showPaySDK", receiverGameObjectName, receiverGameObjectScriptFuncName,  
					getinstance().PayChannelID, getinstance().PayDorsavikID, PayCashValue, ProductTypeStr);
			}
		}
	}

	public string getGamePackageName()
    {
        string packageName = string.Empty;
    	using (AndroidJavaClass clazz = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = clazz.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                packageName = jo.Call<string>("getGamePackageName");
            }
        }
        return packageName;
    }

    public int getAPKVersionCode()
    {
        int versionCode=0;
    	using (AndroidJavaClass clazz = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = clazz.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                versionCode = jo.Call<int>("getAPKVersionCode");
            }
        }
        return versionCode;
    }

    /// <summary>
    /// 3 电信
    /// </summary>
    /// <returns></returns>
    public int getIMSI()
    {
        int type = 0;
        // Any exception is swallowed, and the method then returns 0.
        try
        {
            using (AndroidJavaClass clazz = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = clazz.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    type = jo.Call<int>("getIMSI");
                }
            }
        }
        catch { }
        return type;
    }


    public bool isChinaTeleCom()
    {
        return getIMSI() == 3;
    }
}
