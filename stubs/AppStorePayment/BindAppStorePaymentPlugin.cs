// Stand-in for the iOS payment plug-in's C# binding (BindAppStorePaymentPlugin). The App Store is
// not reached from here: item-info and restore requests are answered, a frame later as the native
// side would, with ERR_TIMEOUT ("cannot reach the App Store") to the object and method the game
// named. It never reports a purchase.
using System.Collections;
using UnityEngine;

public static class BindAppStorePaymentPlugin
{
	private static string targetForError;
	private static string methodForError;
	private static string targetForAlert;
	private static string methodForAlert;
	private static int errorCode = (int)SHOP_ASP_RESULT.NONE;

	public static void Init()
	{
		errorCode = (int)SHOP_ASP_RESULT.NONE;
	}

	public static void SetNofityForBuy(string objectName, string methodName)
	{
	}

	public static void SetNotifyForRestore(string objectName, string methodName)
	{
	}

	public static void SetNotifyForFinished(string objectName, string methodName)
	{
	}

	public static void SetNotifyForItemInfo(string objectName, string methodName)
	{
	}

	public static void SetNotifyForError(string objectName, string methodName)
	{
		targetForError = objectName;
		methodForError = methodName;
	}

	public static void SetAlertForSelect(string objectName, string methodName)
	{
		targetForAlert = objectName;
		methodForAlert = methodName;
	}

	public static void RequestItemInfo(ArrayList productIds)
	{
		Fail("ItemId");
	}

	public static void Restore()
	{
		Fail("Restore");
	}

	/// <summary>The native alert has no one to answer it here: it closes with its first button.</summary>
	public static void ShowAlert(string title, string note, string pathOnSprites, string pathOffSprites)
	{
		Debug.Log("BindAppStorePaymentPlugin.ShowAlert: " + title + " / " + note);
		Notify(targetForAlert, methodForAlert, "0");
	}

	public static int getErrorCode()
	{
		return errorCode;
	}

	private static void Fail(string typeName)
	{
		errorCode = (int)SHOP_ASP_RESULT.ERR_TIMEOUT;
		Notify(targetForError, methodForError, typeName);
	}

	private static void Notify(string objectName, string methodName, string message)
	{
		GameObject target = GameObject.Find(objectName);
		if (target != null && methodName != null)
		{
			target.GetComponent<MonoBehaviour>().StartCoroutine(SendLater(target, methodName, message));
		}
	}

	private static IEnumerator SendLater(GameObject target, string methodName, string message)
	{
		yield return null;
		target.SendMessage(methodName, message);
	}
}
