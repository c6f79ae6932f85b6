// Stand-in for the Prime31 Etcetera plug-in for Android (EtceteraAndroid.showEmailComposer). No
// mail app is opened: the last mail asked for is kept here and logged.
using UnityEngine;

public static class EtceteraAndroid
{
	public static string lastEmailTo;
	public static string lastEmailSubject;
	public static string lastEmailBody;
	public static bool lastEmailIsHTML;

	public static void showEmailComposer(string toAddress, string subject, string text, bool isHTML)
	{
		Debug.Log("EtceteraAndroid.showEmailComposer: to \"" + toAddress + "\", subject \"" + subject + "\"");
		lastEmailTo = toAddress;
		lastEmailSubject = subject;
		lastEmailBody = text;
		lastEmailIsHTML = isHTML;
	}
}
