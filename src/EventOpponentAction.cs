using UnityEngine;

/// <summary>
/// 武闘大会の対戦相手のミニキャラ
/// </summary>
public class EventOpponentAction : EventAction {
	//対戦相手の画像: フォルダ + 番号 + 状態
	const string OPPONENT_DIR = "MiniChara/Opponent/opponent";

	/// <summary>
	/// Loads that opponent's sprites, e.g. no "2" gives "MiniChara/Opponent/opponent2_walk_01".
	/// </summary>
	public void SetMiniChara(string no) {
		string file = OPPONENT_DIR + no;
		walkSprite = new Sprite[] {
			Resources.Load<Sprite>(file + "_walk_01"),
			Resources.Load<Sprite>(file + "_walk_02"),
		};
		attackSprite = Resources.Load<Sprite>(file + "_attack");
		victorySprite = Resources.Load<Sprite>(file + "_victory");
		loseSprite = Resources.Load<Sprite>(file + "_lose");
		SetSprite(walkSprite[0]);
	}
}
