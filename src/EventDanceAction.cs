/*
 * Animates a dancing character. Update draws the sprite for the current STAT, iTween moves the
 * character, and coroutines chain the routine. MoveStartPosition walks the character to x 0 and
 * then tells EventDanceManager to start. Dance runs four pose sets split by walks to 150, 0, -150
 * and 0, and each walk calls the next step by name when it ends. EndDance reports back to
 * EventDanceManager.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class EventDanceAction : MonoBehaviour {

	//止まる	//走る	//踊りポーズ	//
	public enum STAT {
		STOP = 0,
		WALK,
		DANCE1,
		DANCE2,
	}

	float walkTimer;
	/// <summary>
	/// Seconds per walk frame.
	/// </summary>
	float walkTime = 0.2f;

	float danceTimer;
	/// <summary>
	/// In Update, a DANCE pose lasts at most 0.4 seconds before it falls back to STOP.
	/// </summary>
	float danceTime = 0.4f;

	public Sprite[] walkSprite;
	public Sprite normalSprite;
	public Sprite dance1Sprite;
	public Sprite dance2Sprite;
	public Image charaImg;
	int walkflg;
	STAT status;

	void Start () {
	}

	void Update () {
		if (status == STAT.WALK) {
			walkTimer += Time.deltaTime;
			if (walkTimer >= walkTime)
			{
				walkTimer = 0.0f;
				// Steps through walkSprite and wraps to 0; e.g. with 4 sprites the frames go 1, 2,
				// 3, 0.
				walkflg++;
				if (walkflg >= walkSprite.Length)
					walkflg = 0;
				charaImg.sprite = walkSprite[walkflg];
			}
		}
		if (status == STAT.DANCE1) {
			charaImg.sprite = dance1Sprite;
			danceTimer += Time.deltaTime;
			if (danceTimer >= danceTime)
			{
				danceTimer = 0.0f;
				status = STAT.STOP;
			}
		}
		if (status == STAT.DANCE2) {
			charaImg.sprite = dance2Sprite;
			danceTimer += Time.deltaTime;
			if (danceTimer >= danceTime)
			{
				danceTimer = 0.0f;
				status = STAT.STOP;
			}
		}
		if (status == STAT.STOP) {
			charaImg.sprite = normalSprite;
		}
	}

	public void MoveStartPosition(){
		status = STAT.WALK;

		//走るスクリプト
		Hashtable param = new Hashtable();
		//移動値代入
		param.Add("x", 0.0f);
		// Takes two seconds to reach local x 0, after which iTween calls StopChara on this object.
		param.Add("time",2f);
		//親が動いてもローカル座標で動ける設定
		param.Add ("islocal",true);
		param.Add ("easetype", iTween.EaseType.linear);
		//実行対象
		param.Add("oncompletetarget",this.gameObject);
		//実行するメソッド名
		param.Add("oncomplete","StopChara");
		
		iTween.MoveTo(this.gameObject, param);
	}

	public void StopChara()
	{
		status = STAT.STOP;
		GameObject.Find("EventDanceWindow").GetComponent<EventDanceManager>().StartDance();
	}

	public void Dance()
	{
		StartCoroutine ("Dance1");
	}


	/// <summary>
	/// Changes pose every 0.2 seconds, then walks to 150 and hands on to Dance2 by name. Dance2 to
	/// Dance4 repeat this with targets 0, -150 and 0.
	/// </summary>
	IEnumerator Dance1()
	{
		status = STAT.DANCE1;
		//待機
		yield return new WaitForSeconds(0.2f);
		
		status = STAT.DANCE2;
		//待機
		yield return new WaitForSeconds(0.2f);
		
		status = STAT.DANCE1;
		//待機
		yield return new WaitForSeconds(0.2f);
		Walk(150f, "Dance2");
	}
	IEnumerator Dance2()
	{
		status = STAT.DANCE1;
		//待機
		yield return new WaitForSeconds(0.2f);
		
		status = STAT.DANCE2;
		//待機
		yield return new WaitForSeconds(0.2f);
		
		status = STAT.DANCE1;
		//待機
		yield return new WaitForSeconds(0.2f);
		Walk(0f, "Dance3");
	}
	IEnumerator Dance3()
	{
		status = STAT.DANCE1;
		//待機
		yield return new WaitForSeconds(0.2f);
		
		status = STAT.DANCE2;
		//待機
		yield return new WaitForSeconds(0.2f);
		
		status = STAT.DANCE1;
		//待機
		yield return new WaitForSeconds(0.2f);
		Walk(-150f, "Dance4");
	}
	IEnumerator Dance4()
	{
		status = STAT.DANCE1;
		//待機
		yield return new WaitForSeconds(0.2f);
		
		status = STAT.DANCE2;
		//待機
		yield return new WaitForSeconds(0.2f);
		
		status = STAT.DANCE1;
		//待機
		yield return new WaitForSeconds(0.2f);
		Walk(0f, "EndDance");
	}

	void EndDance()
	{
		status = STAT.STOP;
		GameObject.Find("EventDanceWindow").GetComponent<EventDanceManager>().EndDance();
	}

	/// <summary>
	/// iTween calls nextDance on this object when the one-second move ends.
	/// </summary>
	public void Walk(float posiX, string nextDance)
	{
		status = STAT.WALK;
		// Faces left (scale x 1) when the target is to the left, and mirrors (−1) otherwise. The
		// target is local, as the move below is.
		if(transform.localPosition.x > posiX){
			transform.localScale = new Vector2 (1f, 1f);
		}else{
			transform.localScale = new Vector2 (-1f, 1f);
		}

		//走るスクリプト
		Hashtable param = new Hashtable();
		//移動値代入
		param.Add("x", posiX);
		param.Add("time",1f);
		//親が動いてもローカル座標で動ける設定
		param.Add ("islocal",true);
		param.Add ("easetype", iTween.EaseType.linear);
		//実行対象
		param.Add("oncompletetarget",this.gameObject);
		//実行するメソッド名
		param.Add("oncomplete",nextDance);
		
		iTween.MoveTo(this.gameObject, param);
	}
}
