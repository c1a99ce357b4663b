using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// イベントのメッセージボックス。タップでページ送り、最後のタップでイベントを進める
/// </summary>
public class Typewriter : MonoBehaviour {
	public Text text;
	public float stringTime;
	//イベントウィンドウのメッセージ(最後のタップでイベント終了)
	public EventManager eventManager;
	//武闘大会のメッセージ(ページ送りで演出を進め、最後のタップで試合開始)
	public EventBattleManager eventBattleManager;

	private string[] messageAry;
	private int part=0;
	private string allText;
	private float timer;
	int i;
	private bool typewriteFlg;
	//ページ送りでEventBattleManager.NextProcessを呼ぶ
	private bool eventBattleFlg;

	void Awake()
	{
		typewriteFlg = false;
	}

	/// <summary>
	/// part is reset so the same box can show a new message from the first page. In the battle
	/// window this re-arms the page-turn calls, for the final's message too.
	/// </summary>
	public void initMessage(string[] msgText){
		messageAry = msgText;
		part = 0;
		eventBattleFlg = (eventBattleManager != null);
	}

	public void StartMessage(){
		allText = messageAry [part];
		text.text = string.Empty;

		i = 0;
		timer = 0;
		typewriteFlg = true;
	}

	//ページ送りの演出を止める
	public void InitEventBattleFlg(){
		eventBattleFlg = false;
	}

	void Update()
	{
		if(typewriteFlg)
		{
			timer += Time.deltaTime;

			if(timer >= stringTime)
			{
				timer = 0;
				text.text = allText.Substring(0, i);
				i++;
			}

			if(i > allText.Length)
			{
				typewriteFlg = false;
			}
		}
	}

	public void PushMsgBox(){
		// A tap while typing shows the whole page; a later tap turns the page.
		if (typewriteFlg) {
			i = allText.Length;
			timer = stringTime;
			return;
		}
		part++;
		if (part >= messageAry.Length) {
			if (eventBattleManager != null) {
				//試合開始
				eventBattleManager.StartProcess();
			} else {
				eventManager.EndMessage();
			}
		} else {
			if (eventBattleFlg) {
				eventBattleManager.NextProcess();
			}
			StartMessage();
		}
	}
}
