/*
 * Changes only the end-of-message hook: when the text finishes, EndingEndProcess is called on
 * EndingWindow's EndingManager.
 */
using UnityEngine;

/// <summary>
/// エンディング後のエピローグのメッセージ。EndingTypeWriterと同じく文字を送り、最後のページの後のタップで娘の育成を終える
/// </summary>
public class EndingBrothTypeWriter : EndingTypeWriter {
	protected override void EndMessage(){
		GameObject.Find("EndingWindow").GetComponent<EndingManager>().EndingEndProcess();
	}
}
