using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Shows ending text one page at a time with a typewriter effect. initMessage stores the pages and
/// StartMessage begins the current one. Update reveals one more character every stringTime seconds,
/// and PushMsgBox either skips ahead in the page or moves to the next. After the last page,
/// EndMessage asks the EndingWindow's EndingManager to show the ending name, only once.
/// </summary>
public class EndingTypeWriter : MonoBehaviour {
	public Text text;
	public float stringTime;

	private string[] messageAry;
	private int part=0;
	private string allText;
	private float timer;
	int i;
	private bool typewriteFlg;
	private bool arrowFlg=false;
	private bool endingFlg;

	void Awake()
	{
		typewriteFlg = false;
	}

	public void initMessage(string[] msgText){
		messageAry = msgText;
		part = 0;
	}

	public void StartMessage(){
		allText = messageAry [part];
		text.text = string.Empty;
		
		i = 0;
		typewriteFlg = true;
		arrowFlg=false;
	}

	void Update()
	{
		if(typewriteFlg)
		{
			timer += Time.deltaTime;
			
			if(timer >= stringTime)
			{
				timer = 0;
				// i runs from 0 up to the text length, so the final tick shows the whole page;
				// once i passes the length, typing stops and a looping ping-pong tween starts.
				text.text = allText.Substring(0, i);
				i++;
			}
			
			if(i > allText.Length)
			{
				typewriteFlg = false;
				
				Hashtable args = new Hashtable();
				
				args.Add("from", 0f);	// 表示開始の値を設定します
				args.Add("to", 1f);	// 表示終了の値を設定します
				args.Add("easetype", iTween.EaseType.linear);	// アニメーションの挙動を指定します
				args.Add("time", 1f);	// アニメーション時間を設定します
				args.Add("onupdate", "FadeArrow");	// アニメーションの実行内容を指定します
				args.Add("looptype", iTween.LoopType.pingPong);	// ループ再生時の指定
				
				iTween.ValueTo(gameObject, args);
			}
		}

	}
	void FadeArrow(float value){

	}
	public void PushMsgBox(){
		if (typewriteFlg) {
			// Jumps to length minus one, so two more ticks show the full page.
			i = allText.Length-1;
		} else {
			arrowFlg = true;
			part++;
			if (part >= messageAry.Length) {
				if(!endingFlg){
					endingFlg=true;
					EndMessage();
				}
			}else{
				StartMessage();
			}
		}
	}
	//最後のページの後のタップ: エンディング名の表示へ
	protected virtual void EndMessage(){
		GameObject.Find("EndingWindow").GetComponent<EndingManager>().ShowEndingName();
	}
}
