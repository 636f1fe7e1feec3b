// Stand-in for the game's Android host (its Java activity): not the real activity, and no billing or redeem server.
// Billing answers unpaid and redeem codes are refused, unless a test's own call sets pays or redeemAnswer.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaException : Exception
	{
		public AndroidJavaException(string message) : base(message)
		{
		}
	}

	/// <summary>Reaches the activity stand-in: Call runs its method of that name.</summary>
	public class AndroidJavaObject : IDisposable
	{
		public T Call<T>(string methodName, params object[] args)
		{
			HostActivity activity = HostActivity.current;
			MethodInfo method = typeof(HostActivity).GetMethod(methodName, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public);
			if (activity == null || method == null)
				throw new AndroidJavaException("java.lang.NoSuchMethodError: " + methodName);
			return (T)method.Invoke(activity, new object[] { args });
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
		}

		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new()
		{
			return new T();
		}
	}

	public class HostActivity
	{
		/// <summary>The running activity; null when there is no host.</summary>
		public static HostActivity current = new HostActivity();

		public bool pays;
		public string redeemAnswer;
		public string packageName = "com.tank.game";
		public int versionCode = 1;
		public int imsi;
		/// <summary>Each call the game made, as "name(arg,arg,…)".</summary>
		public List<string> calls = new List<string>();

		public int showPaySDK(object[] args)
		{
			Record("showPaySDK", args);
			UnitySendMessage((string)args[0], (string)args[1], (pays ? "0|" : "1|") + args[args.Length - 1]);
			return 0;
		}

		public int ShowDuiHuan(object[] args)
		{
			Record("ShowDuiHuan", args);
			UnitySendMessage((string)args[0], (string)args[1], redeemAnswer ?? "error|0|兑换码无效");
			return 0;
		}

		public int StaticBaiDu(object[] args)
		{
			Record("StaticBaiDu", args);
			return 0;
		}

		public int TryQuit(object[] args)
		{
			Record("TryQuit", args);
			return 0;
		}

		public string getGamePackageName(object[] args)
		{
			return packageName;
		}

		public int getAPKVersionCode(object[] args)
		{
			return versionCode;
		}

		public int getIMSI(object[] args)
		{
			return imsi;
		}

		private void Record(string name, object[] args)
		{
			calls.Add(name + "(" + string.Join(",", args) + ")");
			Debug.Log("Host: " + calls[calls.Count - 1]);
		}

		/// <summary>The Java side's way in: GameObject.Find and SendMessage, on the next frame.</summary>
		public static void UnitySendMessage(string objectName, string methodName, string message)
		{
			Engine.Post(() =>
			{
				GameObject go = GameObject.Find(objectName);
				if (go == null)
					Debug.LogError("UnitySendMessage: no object " + objectName);
				else
					go.SendMessage(methodName, message);
			});
		}
	}
}
