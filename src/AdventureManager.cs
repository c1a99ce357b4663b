/*
 * Builds the adventure menu: Awake gathers the shared game data and the saved party list, and
 * Start fills a list with one row per party and slides the window in. Choosing a party shows its
 * details in a popup under ui_popup_place and remembers it in activeParty. Confirming checks the
 * bag count against the carry limit, then either raises an alert or opens the adventure window.
 * Window motion is done with iTween, whose completion callback destroys the window by method name.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AdventureManager : MonoBehaviour {

	// サイドメニューウィンドウの定義値
	private const float POSITION_ACTIVE_X = 0f;	// 使用中の座標 
	private const float POSITION_PASSIVE_X_L = -500f;	// 使用外の座標 左側
	private const float POSITION_PASSIVE_X_R = 500f;	// 使用外の座標 右側

	/// <summary>
	/// Duration in seconds passed to iTween as time, not a speed, so each slide finishes in 0.15 s.
	/// </summary>
	private const float WINDOW_MOVE_SPEED = 0.15f;	// ウィンドウ座標移動時間

	// オブジェクトの取得
	private GameObject game;
	private GameData gameData;
	private SaveData saveData;

	// 個別定義-----------
	public GameObject partyListBase;
	public GameObject listBaseObj;		// オブジェクトリスト

	public ArrayList partyData;
	public SaveAdvPartyData.PartyData activeParty;

	public GameObject partySelectWindow;
	public GameObject itemCheckAlert;
	public GameObject adventureProcWindow;

	public SaveAdvPartyData saveAdvPartyData;
	
	//多言語化の為のテキストを格納
	private LocalizeData localize;

	/// <summary>
	/// Looks up the object tagged GameData and the object named GameManager; both must exist before
	/// this window is created, or GetComponent is called on null and throws.
	/// </summary>
	private void Awake()
	{
		// オブジェクト名の設定
		gameObject.name = Constant.GO_MAIN_ADVENTURE_WINDOW;
		
		// オブジェクト取得
		game = GameObject.FindGameObjectWithTag("GameData");
		gameData = game.GetComponent<GameData>();
		saveData = gameData.saveData;
		localize = game.GetComponent<LocalizeData> ();
		

		saveAdvPartyData = GameObject.Find ("GameManager").GetComponent<AdventureParty> ().saveAdvPartyData;
		// partyData comes from the same saved party data that ViewPartyList walks, and SelectParty
		// indexes into it by party number.
		partyData = saveAdvPartyData.partys;
	}
	
	// Use this for initialization
	void Start () {
		ViewPartyList ();

		//ウィンドウのフェードイン処理
		FadeInWindow();
	}

	/// <summary>
	/// Instantiates one row per saved party under listBaseObj and fills its name, objective and
	/// recruit texts from the party's own formatting methods.
	/// </summary>
	private void ViewPartyList(){
		for(int i = 0; i < saveAdvPartyData.partys.Count; i++) {
			SaveAdvPartyData.PartyData pd = saveAdvPartyData.partys [i] as SaveAdvPartyData.PartyData;
			
			GameObject obj = Instantiate(partyListBase);
			// The row name carries the list index, e.g. the third party becomes partyItem_2.
			obj.name = "partyItem_" + i;
			
			obj.transform.SetParent(listBaseObj.transform);
			obj.transform.Find ("name").GetComponent<Text> ().text = pd.partyDetail.name;
			obj.transform.Find ("objective").GetComponent<Text> ().text = pd.GetObjectiveString ();
			obj.transform.Find ("recruit").GetComponent<Text> ().text = pd.GetRecruitString ();
			// Recruit values 0 to 4 each pick a fixed colour; any other value leaves the colour
			// the prefab already has.
			switch(pd.GetRecruit ()){
			case 0:
				obj.transform.Find ("recruit").GetComponent<Text> ().color = Constant.ADV_RECRUIT_COLOR_FIG;
				break;
			case 1:
				obj.transform.Find ("recruit").GetComponent<Text> ().color = Constant.ADV_RECRUIT_COLOR_MAG;
				break;
			case 2:
				obj.transform.Find ("recruit").GetComponent<Text> ().color = Constant.ADV_RECRUIT_COLOR_RNG;
				break;
			case 3:
				obj.transform.Find ("recruit").GetComponent<Text> ().color = Constant.ADV_RECRUIT_COLOR_BRD;
				break;
			case 4:
				obj.transform.Find ("recruit").GetComponent<Text> ().color = Constant.ADV_RECRUIT_COLOR_CLR;
				break;
			}
		}
	}

	/// <summary>
	/// partyNo is a zero-based index into partyData; an index outside its range throws before any
	/// popup is built.
	/// </summary>
	public void SelectParty(int partyNo){
		//パーティのデータを得る
		SaveAdvPartyData.PartyData pd = partyData [partyNo] as SaveAdvPartyData.PartyData;
		
		GameObject selectWindow = Instantiate (partySelectWindow) as GameObject;
		
		selectWindow.transform.SetParent (GameObject.Find ("ui_popup_place").transform);
		
		selectWindow.transform.Find ("textName").GetComponent<Text> ().text = pd.partyDetail.name;
		selectWindow.transform.Find ("textObjective").GetComponent<Text> ().text = pd.GetObjectiveString ();
		selectWindow.transform.Find ("textRecruit").GetComponent<Text> ().text = pd.GetRecruitString ();
		switch(pd.GetRecruit ()){
		case 0:
			selectWindow.transform.Find ("textRecruit").GetComponent<Text> ().color = Constant.ADV_RECRUIT_COLOR_FIG;
			break;
		case 1:
			selectWindow.transform.Find ("textRecruit").GetComponent<Text> ().color = Constant.ADV_RECRUIT_COLOR_MAG;
			break;
		case 2:
			selectWindow.transform.Find ("textRecruit").GetComponent<Text> ().color = Constant.ADV_RECRUIT_COLOR_RNG;
			break;
		case 3:
			selectWindow.transform.Find ("textRecruit").GetComponent<Text> ().color = Constant.ADV_RECRUIT_COLOR_BRD;
			break;
		case 4:
			selectWindow.transform.Find ("textRecruit").GetComponent<Text> ().color = Constant.ADV_RECRUIT_COLOR_CLR;
			break;
		}
		// activeParty is set only after the popup is filled, so it keeps the previous choice if
		// any lookup above throws.
		activeParty=pd;
	}

	public void CheckBagItemCount(){
		// Only strictly more items than maxCarry raises the alert: with maxCarry 10, ten items
		// still start the adventure and eleven do not.
		if (gameData.itemList.Count > gameData.maxCarry) {
			Instantiate(itemCheckAlert);
		} else {
			StartAdventure();
		}
	}

	public void StartAdventure() {
		// The screen log is skipped when no analytics instance exists, and the adventure window
		// still opens.
		if (GoogleAnalytics.instance) {
			GoogleAnalytics.instance.LogScreen("AdventureProc");
		}
		Instantiate (adventureProcWindow);
	}
	//----------------------------------------------
	//ウィンドウのフェードイン処理
	private void FadeInWindow()
	{
		// MoveFrom places the window at local x -500 and eases it back to its current position, so
		// it slides in from the left.
		Hashtable args = new Hashtable();
		args.Add("x", POSITION_PASSIVE_X_L);
		args.Add("time", WINDOW_MOVE_SPEED);
		args.Add("easetype", iTween.EaseType.easeInOutExpo);
		args.Add("islocal", true);
		iTween.MoveFrom(gameObject, args);
	}
	
	//ウィンドウのフェードアウト処理
	private void FadeOutWindow()
	{
		Hashtable args = new Hashtable();
		args.Add("x", POSITION_PASSIVE_X_R);
		args.Add("time", WINDOW_MOVE_SPEED);
		args.Add("easetype", iTween.EaseType.easeInOutExpo);
		// iTween calls DestroyWindow on this object by name when the slide ends; renaming that
		// method leaves the window in place.
		args.Add("oncompletetarget", gameObject);
		args.Add("oncomplete", "DestroyWindow");
		args.Add("islocal", true);
		iTween.MoveTo(gameObject, args);
	}
	
	private void DestroyWindow()
	{
		Destroy(gameObject);
	}
}
