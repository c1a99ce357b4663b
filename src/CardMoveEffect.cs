/*
 * Particle effect that flies from one of twelve card positions to a fixed goal point and then
 * destroys its own object once the particles have died out. MoveEffect takes a card index from 0
 * to 11.
 */
using UnityEngine;
using System.Collections;

public class CardMoveEffect : MonoBehaviour {

    public GameObject effect;
    //ゴール座標
    Vector3 GOAL_VECTOR = new Vector3(0f, 1.2f, 10f);

    //カード座標（12枚のカード）
    Vector3[] CARD_VECTOR = new Vector3[] {
        new Vector3(-1.8f,-1.1f,10f),
        new Vector3(-1.1f,-1.1f,10f),
        new Vector3(-0.35f,-1.1f,10f),
        new Vector3(0.35f,-1.1f,10f),
        new Vector3(1.1f,-1.1f,10f),
        new Vector3(1.8f,-1.1f,10f),
        new Vector3(-1.8f,-2.5f,10f),
        new Vector3(-1.1f,-2.5f,10f),
        new Vector3(-0.35f,-2.5f,10f),
        new Vector3(0.35f,-2.5f,10f),
        new Vector3(1.1f,-2.5f,10f),
        new Vector3(1.8f,-2.5f,10f)
    };

	//開始エフェクトの設定
    public void MoveEffect(int no) {
		//位置セットとアクション実行
		effect.transform.localPosition = CARD_VECTOR[no];

		Hashtable moveEffectMove = new Hashtable();
		moveEffectMove.Add("x", GOAL_VECTOR.x);
		moveEffectMove.Add("y", GOAL_VECTOR.y);
		moveEffectMove.Add("time", 1.2f);
		// easeInBack pulls the effect back slightly before it speeds toward the goal.
		moveEffectMove.Add("easetype", iTween.EaseType.easeInBack);
		moveEffectMove.Add("islocal", true);
		iTween.MoveTo(effect,moveEffectMove);
		effect.GetComponent<ParticleSystem>().Play();
	}

    void Update() {
        if (!effect.GetComponent<ParticleSystem>().IsAlive()) {
            Destroy(gameObject);
        }
    }
}
