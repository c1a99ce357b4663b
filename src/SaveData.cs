/*
 * Serializable save data: two tutorial flags, plus the nested types for an owned item (unique
 * number, equipped flag, master row) and for the girl being raised, whose record holds her stats
 * and the equipped item's number, name and per-stat item values.
 */
using System;

/// <summary>
/// セーブデータ: チュートリアルのフラグと、所持アイテム・娘のデータの型
/// </summary>
[Serializable]
public class SaveData {
	public bool tutoBattleFlg;	// 戦闘チュートリアル中
	public bool tutoFlg_adv;	// 冒険チュートリアル中

	// 所持アイテム
	[Serializable]
	public class MyItemData {
		public int itemNo;					// ユニーク番号
		public bool equiped;				// 装備中
		public ItemData.Param itemDetail;	// マスターデータ
	}

	// 育成中の娘
	[Serializable]
	public class GirlsData {
		public int step;
		/// <summary>
		/// A newly constructed record starts with an empty name rather than null, and equipItemName
		/// does the same.
		/// </summary>
		public string name = string.Empty;
		public int fatigue;
		public int height;
		public int weight;
		public int bust;
		public int waist;
		public int hip;
		public int strength;
		public int intelligence;
		public int dextality;
		public int appeal;
		public int moral;
		public int renown;
		public int specialEnding;
		public int equipItemNo;
		public string equipItemName = string.Empty;
		public int itemStr;
		public int itemInt;
		public int itemDex;
		public int itemApeal;
		public int itemMoral;
	}
}
