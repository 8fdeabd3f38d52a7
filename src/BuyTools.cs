/*
 * Bridges to billing methods on the Android activity. Each call fetches
 * UnityPlayer.currentActivity through JNI and invokes a Java method by name with its arguments,
 * and the using blocks dispose both references afterwards. The class keeps no state besides its
 * lazily created single instance.
 */
using UnityEngine;

public class BuyTools {
	
	private static BuyTools _instance;
	/// <summary>
	/// Created on first access; nothing in this class changes the instance after that.
	/// </summary>
	public static BuyTools Instance //实例
	{
		get
		{
			if(_instance == null)
			{
				_instance = new BuyTools();
			}
			return _instance;
		}
	}

	public void initMMIAP(string appID, string appKEY)
	{
		using( AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer") )
		{
			using( AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity") )
			{
				jo.Call("initMMIAP", new object[] { appID, appKEY });
			}
		}
	}
	
	public void DoMMBilling(string payCode, string gameObject, string runtimeScriptMethod)
	{
		using( AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer") )
		{
			using( AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity") )
			{
				jo.Call("DoMMBilling", new object[] { payCode, gameObject, runtimeScriptMethod });
			}
		}
	}
	
	/// <summary>
	/// Same call with itemNum as the second argument, so the activity needs a DoMMBilling taking
	/// these four values in this order.
	/// </summary>
	public void DoMMBilling(string payCode,int itemNum, string gameObject, string runtimeScriptMethod)
	{
		using( AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer") )
		{
			using( AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity") )
			{
				jo.Call("DoMMBilling", new object[] { payCode, itemNum, gameObject, runtimeScriptMethod });
			}
		}
	}
	

	/// <summary>
	/// Calls the activity's DoMMBilling, not a method named after this one, passing its five
	/// strings in order.
	/// </summary>
	public void sendSmsAndroid(string CPID, string CPServiceID, string ConsumeCode, string destinationAddress,string CPParam)
	{
		using( AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer") )
		{
			using( AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity") )
			{
				jo.Call("DoMMBilling", new object[] { CPID, CPServiceID, ConsumeCode,destinationAddress,CPParam });
			}
		}
	}
}
