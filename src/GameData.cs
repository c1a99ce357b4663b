/*
 * Keeps all game state in one component. Awake reads savedata.json from persistentDataPath if it
 * exists, or starts a new game otherwise. SaveAllData copies every field into SaveFile, because
 * JsonUtility cannot write ArrayList or DateTime, and writes the whole file. EndGirlData resets
 * only the per-girl state and keeps the album, items and purchases.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// ゲーム全体のデータ。SaveAllDataでpersistentDataPathに保存し、Awakeで読み込む
/// </summary>
public class GameData : MonoBehaviour {
	const string SAVE_FILE = "savedata.json";

	public SaveData saveData;
	public SaveData.GirlsData activeGirl;	// 育成中の娘
	public ArrayList itemList;				// 所持アイテム(MyItemData)
	public int uniqueItemNo;				// アイテムのユニーク番号
	public int maxCarry;					// カバンの最大所持数
	public int money;
	public int crystal;
	/// <summary>
	/// Stored in the file as a long through ToBinary and read back with FromBinary.
	/// </summary>
	public DateTime advLastDate;			// 最後に冒険した日時
	public bool advAvailableFlg;			// 冒険に行ける
	public SaveAdvPartyData saveAdvPartyData;
	public bool[] reformAry;				// 購入済みの背景
	public bool[] costumeAry;				// 購入済みの衣装
	public int costumeNo;
	public int reformNo;
	public bool[] itemCompAry;				// アイテム図鑑
	public bool[] unlockEndingData;			// 見たエンディング
	public int year;
	public int month;
	public string shopYearMonth;			// ショップの品揃えの年月
	public ArrayList shopItemList;			// ショップの品揃え(MyItemData)

	// 保存する形
	[Serializable]
	class SaveFile {
		public SaveData saveData;
		public SaveData.GirlsData activeGirl;
		public List<SaveData.MyItemData> itemList;
		public int uniqueItemNo, maxCarry, money, crystal, costumeNo, reformNo, year, month;
		public long advLastDate;
		public bool advAvailableFlg;
		public List<SaveAdvPartyData.PartyData> partys;
		public bool[] reformAry, costumeAry, itemCompAry, unlockEndingData;
		public string shopYearMonth;
		public List<SaveData.MyItemData> shopItemList;
	}

	void Awake () {
		string path = Path.Combine (Application.persistentDataPath, SAVE_FILE);
		if (File.Exists (path)) {
			// Replaces the whole state from the file; fields missing from the JSON keep their
			// default values.
			LoadData (JsonUtility.FromJson<SaveFile> (File.ReadAllText (path)));
		} else {
			NewGameData ();
		}
	}

	//初回起動
	void NewGameData () {
		saveData = new SaveData ();
		activeGirl = NewGirl ();
		itemList = new ArrayList ();
		uniqueItemNo = 0;
		maxCarry = Constant.MAX_CARRY_ITEMS;
		money = 1000;
		crystal = 0;
		// MinValue marks that no adventure has happened yet.
		advLastDate = DateTime.MinValue;
		advAvailableFlg = true;
		saveAdvPartyData = new SaveAdvPartyData ();
		reformAry = new bool[Constant.REFORM_BG_NAME.Length];
		// Background 0 and costume 0 are owned from the start, which is why KakinReformWindow's
		// lock loop starts at index 1.
		reformAry [0] = true;
		costumeAry = new bool[Constant.COSTUME_NAME.Length];
		costumeAry [0] = true;
		costumeNo = 0;
		reformNo = 0;
		itemCompAry = new bool[Constant.ITEM_ALL_COUNT];
		unlockEndingData = new bool[Constant.ENDING_NUM];
		year = 1;
		month = 1;
		shopYearMonth = string.Empty;
		shopItemList = new ArrayList ();
	}

	//新しい娘
	SaveData.GirlsData NewGirl () {
		SaveData.GirlsData girl = new SaveData.GirlsData ();
		girl.name = "娘";
		girl.height = 140;
		girl.weight = 35;
		girl.bust = 70;
		girl.waist = 55;
		girl.hip = 72;
		return girl;
	}

	void LoadData (SaveFile f) {
		saveData = f.saveData;
		activeGirl = f.activeGirl;
		itemList = new ArrayList (f.itemList);
		uniqueItemNo = f.uniqueItemNo;
		maxCarry = f.maxCarry;
		money = f.money;
		crystal = f.crystal;
		advLastDate = DateTime.FromBinary (f.advLastDate);
		advAvailableFlg = f.advAvailableFlg;
		saveAdvPartyData = new SaveAdvPartyData ();
		// The loaded party list is wrapped in a fresh SaveAdvPartyData.
		saveAdvPartyData.partys = new ArrayList (f.partys);
		reformAry = f.reformAry;
		costumeAry = f.costumeAry;
		costumeNo = f.costumeNo;
		reformNo = f.reformNo;
		itemCompAry = f.itemCompAry;
		unlockEndingData = f.unlockEndingData;
		year = f.year;
		month = f.month;
		shopYearMonth = f.shopYearMonth;
		shopItemList = new ArrayList (f.shopItemList);
	}

	//終了時に保存
	void OnApplicationQuit () {
		// Saves once more when the app quits, in addition to the explicit saves.
		SaveAllData ();
	}

	//全データ保存
	public void SaveAllData () {
		SaveFile f = new SaveFile ();
		f.saveData = saveData;
		f.activeGirl = activeGirl;
		f.itemList = new List<SaveData.MyItemData> ();
		// Each element is cast to MyItemData, so any other type in itemList throws
		// InvalidCastException here.
		foreach (SaveData.MyItemData item in itemList) {
			f.itemList.Add (item);
		}
		f.uniqueItemNo = uniqueItemNo;
		f.maxCarry = maxCarry;
		f.money = money;
		f.crystal = crystal;
		f.advLastDate = advLastDate.ToBinary ();
		f.advAvailableFlg = advAvailableFlg;
		f.partys = new List<SaveAdvPartyData.PartyData> ();
		foreach (SaveAdvPartyData.PartyData party in saveAdvPartyData.partys) {
			f.partys.Add (party);
		}
		f.reformAry = reformAry;
		f.costumeAry = costumeAry;
		f.costumeNo = costumeNo;
		f.reformNo = reformNo;
		f.itemCompAry = itemCompAry;
		f.unlockEndingData = unlockEndingData;
		f.year = year;
		f.month = month;
		f.shopYearMonth = shopYearMonth;
		f.shopItemList = new List<SaveData.MyItemData> ();
		foreach (SaveData.MyItemData item in shopItemList) {
			f.shopItemList.Add (item);
		}
		// Overwrites the whole file with the new JSON in one write.
		File.WriteAllText (Path.Combine (Application.persistentDataPath, SAVE_FILE), JsonUtility.ToJson (f));
	}

	/// <summary>
	/// 娘の育成終了: 次の娘と暦を用意する。アルバム・アイテム・購入した物はそのまま
	/// </summary>
	public void EndGirlData (int ending) {
		// Unequips every item so the next girl starts with nothing equipped, while the items
		// themselves are kept.
		foreach (SaveData.MyItemData item in itemList) {
			item.equiped = false;
		}
		activeGirl = NewGirl ();
		year = 1;
		month = 1;
		shopYearMonth = string.Empty;
		advLastDate = DateTime.MinValue;
		advAvailableFlg = true;
		// An empty list makes GameManager.Start generate new parties on the next launch.
		saveAdvPartyData.partys = new ArrayList ();
		SaveAllData ();
	}
}
