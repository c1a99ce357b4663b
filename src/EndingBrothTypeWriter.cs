using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// エンディング後のエピローグのメッセージ。最後のページの後のタップで娘の育成を終える
/// </summary>
public class EndingBrothTypeWriter : MonoBehaviour {
	public Text text;
	public float stringTime;

	private string[] messageAry;
	private int part=0;
	private string allText;
	private float timer;
	int i;
	private bool typewriteFlg;
	private bool endFlg;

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
		// 文字送り中なら全文を出す、出し終わっていれば次のページ
		if (typewriteFlg && i != allText.Length) {
			i = allText.Length-1;
		} else {
			part++;
			if (part >= messageAry.Length) {
				// 最後のページの後は一度だけ終了処理
				if(!endFlg){
					endFlg=true;
					GameObject.Find("EndingWindow").GetComponent<EndingManager>().EndingEndProcess();
				}
			}else{
				StartMessage();
			}
		}
	}
}
