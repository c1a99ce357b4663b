/*
 * Animates the small character in the tournament. Update sets the sprite every frame from status:
 * walking cycles frames every walkTime, attacking alternates pose and stance every attackTime, and
 * the other states show a fixed sprite. MoveStartPosition walks to startPositionX with iTween and
 * stops on arrival. Victory bounces the image child after a second until StopJump.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// 武闘大会のミニキャラ(娘)
/// </summary>
public class EventAction : MonoBehaviour {

	public enum STAT {
		STOP,		//待機中
		WALK,		//歩行中
		ATTACK,		//試合中
		VICTORY,	//勝利
		LOSE,		//敗北
	};

	//試合の立ち位置
	public float startPositionX;

	//時間設定
	float walkTime = 0.2f;
	float attackTime = 0.4f;

	//ステータス
	STAT status = STAT.STOP;

	//タイマー
	float walkTimer;
	float attackTimer;
	/// <summary>
	/// Index of the current walk frame; it wraps to 0 at the end of walkSprite.
	/// </summary>
	int walkflg = 0;
	bool attackflg;

	//スプライト
	public Sprite[] walkSprite;		//歩くモーションの配列(0は立ち姿)
	public Sprite attackSprite;		//攻撃
	public Sprite victorySprite;	//勝ったとき
	public Sprite loseSprite;		//負けたとき

	public Image charaImg;

	public void ChangeStat(STAT argStat) {
		status = argStat;
	}

	void Update () {
		//歩行状態なら画像の切り替え
		if (status == STAT.WALK) {
			walkTimer += Time.deltaTime;
			// With three frames this shows 1, 2, 0, 1 and so on, each for 0.2 s; resetting to 0
			// drops any overshoot beyond walkTime.
			if (walkTimer >= walkTime) {
				walkTimer = 0;
				walkflg++;
				if (walkflg >= walkSprite.Length) { walkflg = 0; }
				SetSprite(walkSprite[walkflg]);
			}
		}
		if (status == STAT.STOP) {
			SetSprite(walkSprite[0]);
		}
		//試合中は攻撃と構えを繰り返す
		if (status == STAT.ATTACK) {
			attackTimer += Time.deltaTime;
			if (attackTimer >= attackTime) {
				attackTimer = 0;
				// Flips every 0.4 s, so the attack sprite and the standing sprite each show for
				// 0.4 s.
				attackflg = !attackflg;
			}
			SetSprite(attackflg ? attackSprite : walkSprite[0]);
		}
		if (status == STAT.VICTORY) {
			SetSprite(victorySprite);
		}
		if (status == STAT.LOSE) {
			SetSprite(loseSprite);
		}
	}

	//歩く
	public void WalkChara() {
		status = STAT.WALK;
	}

	/// <summary>
	/// Walks to startPositionX in 2 s and stands there.
	/// </summary>
	public void MoveStartPosition() {
		Hashtable hash = new Hashtable();
		hash.Add("x", startPositionX);
		hash.Add("time", 2f);
		hash.Add("islocal", true);
		hash.Add("easetype", iTween.EaseType.linear);
		hash.Add("oncompletetarget", this.gameObject);
		// When the tween ends, iTween calls StopChara on this object, which switches back to the
		// standing sprite.
		hash.Add("oncomplete", "StopChara");
		iTween.MoveTo(this.gameObject, hash);
	}

	public void StopChara() {
		status = STAT.STOP;
	}

	//バンザイ
	public void Victory() {
		status = STAT.VICTORY;
		// Stops any walk tween so the character stays where it is.
		iTween.Stop(this.gameObject);
		StartCoroutine("PauseVictory");
	}

	IEnumerator PauseVictory() {
		yield return new WaitForSeconds(1.0f);

		// Bounces the image child until StopJump.
		Hashtable hash = new Hashtable();
		hash.Add("time", 0.2f);
		hash.Add("y", 14f);
		hash.Add("islocal", true);
		hash.Add("looptype", iTween.LoopType.pingPong);
		// Moves only the image child up to a local y of 14 and back every 0.2 s, repeating, so the
		// object's own position is unchanged.
		iTween.MoveTo(charaImg.gameObject, hash);
	}

	//跳ねるのをやめる
	public void StopJump() {
		// Stopping by name works because the coroutine was started by name; the image is then put
		// back to y = 0.
		StopCoroutine("PauseVictory");
		iTween.Stop(charaImg.gameObject);
		charaImg.gameObject.transform.localPosition = new Vector2(charaImg.gameObject.transform.localPosition.x, 0);
	}

	//負け
	public void Lose() {
		status = STAT.LOSE;
		iTween.Stop(this.gameObject);
	}

	protected void SetSprite(Sprite sprite) {
		charaImg.sprite = sprite;
	}
}
