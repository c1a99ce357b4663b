/*
 * Wraps the AppC cloud item store for the "crystal" balance and mirrors that count into GameData.
 * The object survives scene loads. When it wakes, a GameObject tagged GameData must exist.
 */
using UnityEngine;

public class AppCManager : MonoBehaviour {
	const string APPC_IOS_MEDIAKEY = "YOUR_APPC_IOS_MEDIA_KEY";
	
	private AppCCloud appCCloud; //AppC
	private GameObject game;
	private GameData gameData;
	
	int transferAPPC;
	
	void Awake () {
		DontDestroyOnLoad(gameObject);
		// Read once here; when non-zero, appCCloud is never assigned, so the gated methods below
		// do nothing and GetCrystalCount reads gameData alone.
		transferAPPC = PlayerPrefs.GetInt("TransferAppC",0);
		game = GameObject.FindGameObjectWithTag("GameData");
		gameData = game.GetComponent<GameData>();
		if(transferAPPC == 0){
			Debug.Log("AppCManager Awake START");
			// Turns on the purchase and device-sync APIs before starting the client.
			appCCloud = new AppCCloud().On(AppCCloud.API.PURCHASE).On(AppCCloud.API.DEVICE_SYNC).Start();
			Debug.Log("AppCManager Awake END");
		}
	}

    /// <summary>
    /// Unlike the other members, this method is not gated by transferAPPC and reads the store
    /// directly.
    /// </summary>
    public int TransferAppCCrystal(){
        return appCCloud.Purchase.GetItemCount("crystal");
    }
	
	/////////////////AppCクリスタル処理///////////////////////
	// AppCからユーザーのデバイスに保存されたクリスタル
	public void GetCrystalFromAppc () {
		if(transferAPPC == 0){
			gameData.crystal = appCCloud.Purchase.GetItemCount("crystal");
			Debug.Log("gameData.crystal ;: "+ gameData.crystal);
		}
		
	}
	
	// ユーザーのデバイスに保存されたクリスタルをAppCにセット
	public void SetCrystalToAppc(){
		if(transferAPPC == 0){
			appCCloud.Purchase.SetItemCount("crystal",gameData.crystal);
		}
	}
	
	//クリスタル追加(引数：追加数)
	public void AddCrystalToAppC(int num){
		if(transferAPPC == 0){
			appCCloud.Purchase.AddItemCount("crystal",num);
		}
	}
	
	//クリスタル購入画面表示
	public void OpenAppCPurchase(){
		if(transferAPPC == 0){
			appCCloud.Purchase.OpenPurchaseView();
		}
	}
	
	public string GetCrystalCount (){
		if(transferAPPC == 0){
			// When offline, the GameData balance is set to zero and a dash is returned instead of
			// a number.
			if(Application.internetReachability == NetworkReachability.NotReachable){
				gameData.crystal = 0;
				return "-";
			}else{
				// When online, the balance is first pulled from AppC into GameData, so the
				// returned text matches the store.
				GetCrystalFromAppc();
				return gameData.crystal.ToString();
			}
		}else{
			// The "n0" format adds group separators, so 12345 becomes "12,345" in an en-US
			// culture. The online branch above prints plain digits.
			return gameData.crystal.ToString("n0");
		}
		
	}
}
