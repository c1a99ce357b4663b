/*
 * Master item table loaded from a ScriptableObject asset. AlbumManager searches sheet 0 for a row
 * by item_cd, and album button i shows the item whose item_cd is i + 1.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// アイテムのマスターデータ(エクセルから作成)
/// </summary>
public class ItemData : ScriptableObject {
	public List<Sheet> sheets = new List<Sheet> ();

	[System.Serializable]
	public class Sheet {
		public string name = string.Empty;
		public List<Param> list = new List<Param> ();
	}

	[System.Serializable]
	public class Param {
		/// <summary>
		/// Album buttons and itemCompAry use item_cd − 1 as their index.
		/// </summary>
		public int item_cd;
		public int item_type;		// 0:装備 1:消費 2:その他
		public string item_name;
		public string icon;
		public string description;
		public int drop_stage;		// 冒険で手に入るステップ
		public int shop_type;		// 1:ショップで売っている
		public int buying_price;
		public int selling_price;
		public int up_str;
		public int up_int;
		public int up_dex;
		public int up_apl;
		public int up_mrl;
		public int rst_fatigue;
		public int height;
		public int weight;
		public int bust;
		public int waist;
		public int hip;
		public bool rst_adventure_cd;
		public int bug_size;
	}
}
