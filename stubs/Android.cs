// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject) and the game's Android side
// (com.unity3d.player): there is no Java here, so a Java class name reaches the .NET class of that name by reflection.
using System;
using System.Linq;
using UnityEngine;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		readonly object target;
		internal AndroidJavaObject(object target) { this.target = target; }

		public void Call(string methodName, params object[] args) =>
			target.GetType().GetMethods().First(m => m.Name == methodName && m.GetParameters().Length == args.Length).Invoke(target, args);
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		readonly Type type;
		public AndroidJavaClass(string className) : base(null) { type = Type.GetType(className); }

		public T GetStatic<T>(string fieldName)
		{
			object value = type.GetField(fieldName).GetValue(null);
			return value is T t ? t : (T)(object)new AndroidJavaObject(value);
		}
	}
}

namespace com.unity3d.player
{
	public static class UnityPlayer
	{
		public static GameActivity currentActivity = new GameActivity();

		// delivered on the next frame
		public static void UnitySendMessage(string gameObject, string methodName, string message) =>
			Engine.messages.Enqueue(() =>
			{
				var o = GameObject.Find(gameObject);
				if (o == null) Debug.Log("UnitySendMessage: no object " + gameObject);
				else o.SendMessage(methodName, message);
			});
	}

	// The game's activity with its MM billing glue; it takes no payment.
	public class GameActivity
	{
		// the billing's answer: "0" unpaid; only a test's own call sets "1" (paid) or null (no answer)
		public static string answer = "0";

		public void initMMIAP(string appID, string appKey) => Debug.Log("MM billing: init " + appID + " " + appKey);

		public void DoMMBilling(string payCode, int itemNum, string gameObject, string method) => DoMMBilling(payCode, gameObject, method);

		public void DoMMBilling(string payCode, string gameObject, string method)
		{
			Debug.Log("MM billing: pay code " + payCode);
			if (answer != null) UnityPlayer.UnitySendMessage(gameObject, method, answer + "," + payCode);
		}

		// the SMS billing call has no object to answer
		public void DoMMBilling(string cpId, string cpServiceId, string consumeCode, string destinationAddress, string cpParam) =>
			Debug.Log("SMS billing: " + string.Join(" ", cpId, cpServiceId, consumeCode, destinationAddress, cpParam));
	}
}
