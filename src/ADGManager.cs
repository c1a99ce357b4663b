/*
 * Starts the ADG banner ad SDK when the scene begins, unless the stored "koukokuflg" preference
 * equals 1, in which case the object destroys itself. It sets the phone location IDs and ad type,
 * applies tablet values on iPads, places the banner at bottom center, calls initADG, and releases
 * the SDK on quit.
 */
using System;
using UnityEngine;

public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    public MonoPInvokeCallbackAttribute(Type type)
    {
    }
}


public class ADGManager : MonoBehaviour
{
	void Start (){
		// 広告非表示モードの場合は何もしない
		if(PlayerPrefs.GetInt ("koukokuflg" ,0)==1) {
			Destroy (gameObject);
			return;
		}
		//ADG SDKに必要な情報を変数に代入
		//iOS広告枠ID
		ADGUnitySDK.IOSLocationID = "YOUR_IOS_LOCATION_ID";
		//Android広告枠ID
		ADGUnitySDK.AndroidLocationID = "YOUR_ANDROID_LOCATION_ID";
		//使用する広告の種類
		ADGUnitySDK.AdType = "SP";
		//configじゃない方式での表示位置を指定を有効にするかどうか。
		ADGUnitySDK.IsIOSEasyPosition = true;
		// This runs after the phone values are set, so on an iPad it overrides both the iOS
		// location ID and the ad type.
		if (SystemInfo.deviceModel.Contains ("iPad")) {
			ADGUnitySDK.IOSLocationID = "YOUR_IOS_TABLET_LOCATION_ID";
			ADGUnitySDK.AdType = "TABLET";
		}
		
		//configじゃない方式での横修飾を設定。いずれの場合も設定してください
		ADGUnitySDK.Horizontal = "CENTER";
		//configじゃない方式での縦修飾を設定
		ADGUnitySDK.Vertical = "BOTTOM";
		//configじゃない方式での、広告Viewを受け取れるUnity上のViewオブジェクト名を指定
		ADGUnitySDK.MessageObjName = string.Empty;
		
		//ADG SDKを広告読込み・表示を開始する
		ADGUnitySDK.initADG();
	}
	
	void OnApplicationQuit (){
		//ADGのリソースを解放
		ADGUnitySDK.finishADG();
	}
}
