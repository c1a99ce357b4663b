// Stand-in for the AdGeneration (ADG) banner SDK: the settings ADGManager fills in, and the calls
// that start and end the banner, which print what would be shown.
using UnityEngine;

public static class ADGUnitySDK {
	public static string IOSLocationID;
	public static string AndroidLocationID;
	public static string AdType;
	public static bool IsIOSEasyPosition;
	public static string Horizontal;
	public static string Vertical;
	public static string MessageObjName;

	public static void initADG() {
		Host.Print("ad: ADG banner " + AdType + " " + AndroidLocationID + " at " + Horizontal + " " + Vertical);
	}

	public static void finishADG() { Host.Print("ad: ADG banner finished"); }
}
