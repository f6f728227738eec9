/*
 * Holds static ad and store settings and sends a feedback email on Android by calling a Java
 * class's static instance method through Unity's JNI bridge.
 */
using UnityEngine;

	public class AdNetworkID_Android  {
	
	
	public static string PACKAGE_NAME =  "com.example.kids.racing.ambulance";
	public static string LEADBOLT_FIREWORKS_APIKEY = string.Empty;
	public static string LEADBOLT_INTERSTITIAL_ID = "YOUR_LEADBOLT_INTERSTITIAL_ID";
	public static string LEADBOLT_ALERT_ID = "YOUR_LEADBOLT_ALERT_ID";
	public static string LEADBOLT_APPWALL_ID = string.Empty;
	public static string MORE_APPS_URL = "https://play.google.com/store/apps/developer?id=Example+Studio";
	
	
	public static string EMAIL_SUBJECT = "Kids Racing Ambulance 3D";
	public static  string EMAIL_VERSION = "1 , 1.0";
	public static string EMAIL_ID ="feedback@mail.example";
	
	public static void SendFeedbackMail ()
	{
		AndroidJavaClass emailClass = new AndroidJavaClass("com.oas.emailcompose.EmailActivity");
	   	// The email is sent through this returned object, not through a static call on the class.
	   	AndroidJavaObject emailClassObject = emailClass.CallStatic<AndroidJavaObject>("instance");
		// Arguments are passed by position, so their order must match the Java method's
		// parameters.
		emailClassObject.Call("sendEmail", new object[]{EMAIL_SUBJECT,PACKAGE_NAME,EMAIL_VERSION,EMAIL_ID});
	}
}
