/*
 * Chooses and plays the daughter's ending when the ending window appears. Awake places the window
 * under ui_popup_place and finds the shared game data. Start goes straight to a normal ending, or,
 * when activeGirl.specialEnding is non-zero, shows a popup whose accept and decline handlers lead
 * to a special or a normal ending. StartEnding loads one row of localized ending data and hands
 * its pages to EndingTypeWriter, which later calls ShowEndingName; from there iTween completion
 * callbacks chain ShowWhite, BrothActive and HideWhite. EndingEndProcess records unlockEnding and
 * loads the NameMaking scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EndingManager : MonoBehaviour
{
	/// <summary>
	/// Row indices into the ending sheet, also used to index Constant.ENDING_NAME and
	/// unlockEndingData.
	/// </summary>
	private const int VILLAGER_END = 0;
	private const int KNIGHT_END = 1;
	private const int MAGICIAN_END = 2;
	private const int BARD_END = 3;
	private const int PRIEST_END = 4;
	private const int DETECTIVE_END = 5;
	private const int GENERAL_END = 6;
	private const int MAGE_END = 7;
	private const int MODEL_END = 8;
	private const int BISHOP_END= 9;
	private const int RANGER_END = 10;
	private const int PALADIN_END = 11;
	private const int COURT_MAGICIAN_END = 12;
	private const int DANCER_END = 13;
	private const int ARCH_BISHOP_END = 14;
	private const int ASSASSIN_END = 15;
	private const int PRINCESS_END = 16;
	private const int QUEEN_END = 17;
	private const int BAD_END = 23;
	private const int BAD_END_STATUS= -300;

	public GameObject endingPopup;
	public GameObject ending;
	public Text endingPopupText;
	public EndingData endingData;
	public Image endingBg;
	public Text endingText;
	public GameObject white;
	public GameObject messageBox;
	public GameObject brothMessageBox;
	public GameObject broth;

	private GameObject game;
	private GameData gameData;
	private LocalizeData localize;
	/// <summary>
	/// Sheet rows for the special endings, indexed by specialEnding minus one: specialEnding 1 uses
	/// row 18 and 5 uses row 22.
	/// </summary>
	private int[] specialEndingLine= {18,19,20,21,22};
	private int unlockEnding;
	/// <summary>
	/// Rows are the renown ranks 0 to 2 passed to JudgeEnding; columns are the highest stat in the
	/// order strength, intelligence, appeal, moral, dextality. For example [1,1] is MAGE_END.
	/// </summary>
	private int[,] normalEnding = {{KNIGHT_END,MAGICIAN_END,BARD_END,PRIEST_END,DETECTIVE_END},{GENERAL_END,MAGE_END,MODEL_END,BISHOP_END,RANGER_END},{PALADIN_END,COURT_MAGICIAN_END,DANCER_END,ARCH_BISHOP_END,ASSASSIN_END}};
	private string endingName;
	private Text endingNameTxt;

	void Awake () {
		name = "EndingWindow";
		// SetParent keeps the world position by default, so local position and scale are reset
		// right after it.
		transform.SetParent (GameObject.Find ("ui_popup_place").transform);
		transform.localPosition = Vector2.zero;
		transform.localScale = Vector2.one;
		game = GameObject.FindGameObjectWithTag ("GameData");
		gameData = game.GetComponent<GameData> ();
		localize = gameData.GetComponent<LocalizeData> ();
	}

	void Start ()
	{
		if (gameData.activeGirl.specialEnding == 0) {
			SelectNormalEndingData();
		} else {
			endingPopup.SetActive(true);
			ending.SetActive(false);
			CreateEndingPopupMessage();
		}
	}

	public void SelectOk(){
		// This path runs only when specialEnding is non-zero, so values 1 to 5 map to indices 0 to
		// 4; a value above 5 would index past the array and throw.
		unlockEnding = specialEndingLine[gameData.activeGirl.specialEnding-1];
		StartEnding(specialEndingLine[gameData.activeGirl.specialEnding-1]);
	}
	public void SelectNo(){
		SelectNormalEndingData();
	}
	private void StartEnding(int endingLine){
		SoundManager.Instance.PlayBGM (SoundManager.ENUM_BGM.ENDING, 0.6f, true);
		if (GoogleAnalytics.instance) {
			// The logged event uses the name at the same index as the sheet row.
			GoogleAnalytics.instance.LogEvent("Ending",Constant.ENDING_NAME[endingLine]);
		}
		unlockEnding = endingLine;
		endingPopup.SetActive(false);
		ending.SetActive(true);
		// Reads row endingLine from the sheet for the current language, so every language sheet
		// needs rows up to 25, the highest index read here.
		EndingData.Param p = endingData.sheets[ localize.localType].list [endingLine];
		endingBg.sprite = Resources.Load<Sprite>(Constant.ENDING_GRAPHIC_DIR + p.ending_background);
		// The ending title is kept for ShowEndingName, which shows it after the last page.
		endingName = p.end_message;

		string[] textbuff;
		// Each comma starts a new page, so a message "a,b,c" becomes three pages; the daughter's
		// name is then put into each page.
		textbuff = p.message.Split (',');
		textbuff=ChangeGirlName(textbuff);
		messageBox.GetComponent<EndingTypeWriter> ().initMessage (textbuff);
		messageBox.GetComponent<EndingTypeWriter> ().StartMessage ();
	}
	private void CreateEndingPopupMessage(){
		// Row 24 holds the popup text; its name placeholder and [job] placeholder are filled in
		// before display.
		string msg = endingData.sheets [localize.localType].list [24].message;
		msg = msg.Replace ("[娘]", gameData.activeGirl.name);
		string job = string.Empty;
		// specialEnding 1 to 5 each choose a fixed title for [job]; any other value leaves job
		// empty, so the placeholder is simply removed.
		switch (gameData.activeGirl.specialEnding) {
		case 1:
			job="ドラゴンスレイヤー";
			break;
		case 2:
			job="魔王";
			break;
		case 3:
			job="勇者";
			break;
		case 4:
			job="大盗賊";
			break;
		case 5:
			job="冒険家";
			break;
		}
		msg = msg.Replace ("[job]", job);
		endingPopupText.text=msg;
	}
	private void SelectNormalEndingData(){
		// Higher renown is checked first, so each band runs up to the next threshold: 650 goes to
		// JudgeEnding(2), and 199 or less falls to JudgeBadEnding.
		if (gameData.activeGirl.renown >= 1000) {
			StartEnding (QUEEN_END);
		} else if (gameData.activeGirl.renown >= 800) {
			StartEnding (PRINCESS_END);
		} else if (gameData.activeGirl.renown >= 600) {
			JudgeEnding(2);
		} else if (gameData.activeGirl.renown >= 400) {
			JudgeEnding(1);
		} else if (gameData.activeGirl.renown >= 200) {
			JudgeEnding(0);
		} else {
			JudgeBadEnding();
		}

	}
	/// <summary>
	/// Finds the highest of the five stats; the comparisons are strict, so on a tie the stat
	/// checked earlier wins. With strength 50, intelligence 80 and dextality 80, intelligence stays
	/// the pick (column 1), and with renownRank 1 the ending is MAGE_END.
	/// </summary>
	private void JudgeEnding(int renownRank){
		int maxAbi = 0;
		SaveData.GirlsData girl = gameData.activeGirl;
		int max = girl.strength;
		if (girl.intelligence > max) {
			max = girl.intelligence;
			maxAbi = 1;
		}
		if (girl.dextality > max) {
			max = girl.dextality;
			maxAbi = 4;
		}
		if (girl.appeal > max) {
			max = girl.appeal;
			maxAbi = 2;
		}
		if (girl.moral > max) {
			max = girl.moral;
			maxAbi = 3;
		}
		StartEnding (normalEnding [renownRank, maxAbi]);
	}
	private void JudgeBadEnding(){
		SaveData.GirlsData girl = gameData.activeGirl;
		int str = girl.strength;
		int intell = girl.intelligence;
		int dext = girl.dextality;
		int app = girl.appeal;
		int moral = girl.moral;
		
		// All five stats must be below -300 for the bad ending; a single stat at -300 or above
		// gives the villager ending.
		if (str < BAD_END_STATUS
			&& intell < BAD_END_STATUS
			&& dext < BAD_END_STATUS
			&& app < BAD_END_STATUS
			&& moral < BAD_END_STATUS
			) {
			StartEnding(BAD_END);
		}else{
			StartEnding(VILLAGER_END);
		}

	}
	public void ShowEndingName(){

		// The button is switched off so taps cannot reach the typewriter while the title and white
		// fades play; BrothActive turns it back on.
		messageBox.GetComponent<Button> ().enabled = false;

		messageBox.transform.Find ("message").gameObject.SetActive (false);
		messageBox.transform.Find ("endText").gameObject.SetActive (true);
		endingNameTxt = messageBox.transform.Find ("endText").gameObject.GetComponent<Text> ();
		endingNameTxt.text = endingName;

		Hashtable args = new Hashtable();
		
		args.Add("from", 0f);		// 表示開始の値を設定します
		args.Add("to", 1f);		// 表示終了の値を設定します
		args.Add("time", 1f);		// アニメーション時間を設定します
		// The onupdate and oncomplete strings are method names iTween calls on this object, so
		// renaming FadeInEndingName or ShowWhite breaks the sequence.
		args.Add("onupdate", "FadeInEndingName");	// アニメーションの実行内容を指定します
		args.Add("oncompletetarget",gameObject);		// アニメーション終了時に実行する関数を持つオブジェクトを設定します
		args.Add("oncomplete","ShowWhite");		// アニメーション終了時に実行する関数名を設定します
		args.Add("easetype",iTween.EaseType.linear);	// アニメーションの挙動を指定します
		
		iTween.ValueTo(gameObject, args);
	}
	private void FadeInEndingName(float value){
		// Shows the title as black text whose alpha goes from 0 to 1.
		endingNameTxt.color = new Color (0, 0, 0, value);
	}
	/// <summary>
	/// Fades a white overlay in over 2 s, then BrothActive runs while the screen is fully white.
	/// </summary>
	public void ShowWhite(){
		white.SetActive(true);

		Hashtable args = new Hashtable();

		args.Add("from", 0f);		// 表示開始の値を設定します
		args.Add("to", 1f);		// 表示終了の値を設定します
		args.Add("time", 2f);		// アニメーション時間を設定します
		args.Add("onupdate", "SplashWhiteBg");	// アニメーションの実行内容を指定します
		args.Add("oncompletetarget",gameObject);		// アニメーション終了時に実行する関数を持つオブジェクトを設定します
		args.Add("oncomplete","BrothActive");		// アニメーション終了時に実行する関数名を設定します
		args.Add("easetype",iTween.EaseType.linear);	// アニメーションの挙動を指定します
		
		iTween.ValueTo(gameObject, args);
	}
	private void SplashWhiteBg(float value){
		white.GetComponent<Image> ().color = new Color (1, 1, 1, value);
	}
	private void BrothActive(){
		messageBox.GetComponent<Button> ().enabled = true;
		// Swaps the ending panel for the follow-up scene under the white cover, then fades the
		// white back out over 2 s.
		ending.gameObject.SetActive (false);
		broth.SetActive (true);

		brothMessageBox.transform.Find ("message").GetComponent<Text> ().text = string.Empty;
		// Row 25 supplies the follow-up pages, split on commas the same way as StartEnding.
		EndingData.Param p = endingData.sheets [localize.localType].list [25];
		string[] textbuff;
		textbuff = p.message.Split (',');
		brothMessageBox.GetComponent<EndingBrothTypeWriter> ().initMessage (textbuff);
		
		Hashtable args = new Hashtable();
		
		args.Add("from", 1f);		// 表示開始の値を設定します
		args.Add("to", 0f);		// 表示終了の値を設定します
		args.Add("time", 2f);		// アニメーション時間を設定します
		args.Add("onupdate", "SplashWhiteBg");	// アニメーションの実行内容を指定します
		args.Add("oncompletetarget",gameObject);		// アニメーション終了時に実行する関数を持つオブジェクトを設定します
		args.Add("oncomplete","HideWhite");		// アニメーション終了時に実行する関数名を設定します
		args.Add("easetype",iTween.EaseType.linear);	// アニメーションの挙動を指定します
		
		iTween.ValueTo(gameObject, args);
	}
	private void HideWhite(){
		white.SetActive(false);
		// The follow-up text starts typing only once the overlay is hidden.
		brothMessageBox.GetComponent<EndingBrothTypeWriter> ().StartMessage ();
	}

	public void EndingEndProcess(){
		// Marks the ending chosen in StartEnding as unlocked before the girl's data is closed out
		// and the NameMaking scene loads.
		gameData.unlockEndingData [unlockEnding] = true;
		gameData.EndGirlData (unlockEnding);
		Application.LoadLevel ("NameMaking");
	}
	/// <summary>
	/// Returns a new array with the name placeholder replaced in each page, leaving the input array
	/// unchanged.
	/// </summary>
	private string[] ChangeGirlName(string[] text){
		string[] result=new string[text.Length];
		
		for (int i = 0; i < text.Length; ++i) {
			result [i] = text [i].Replace ("[娘]", gameData.activeGirl.name);
		}
		
		return result;
		
	}
}
