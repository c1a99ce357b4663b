using UnityEngine;
using System.Collections;
using static SaveData;

/// <summary>
/// アイテム取扱い用スクリプト
/// </summary>
public class ItemController : MonoBehaviour {
	//アイテムホルダー
	public ItemData itemData;

	private ArrayList itemAry;
	private GameData gameData;

	// Use this for initialization
	void Start () {
		gameData = GetComponent<GameData> ();
	}
	//保持アイテムの現在数を取得
	//<param> なし
	//<return> アイテムの所持数
	public int GetItemCountInBag(){
		RenewNowItem ();
		// Counts the GameData list directly; RenewNowItem only refreshes the itemAry reference.
		return gameData.itemList.Count;
	}

	// グローバル変数の保存アイテムリストを更新
	private void RenewNowItem(){
		//ゲームオブジェクトの取得
		itemAry = this.gameObject.GetComponent<GameData> ().itemList;
	}

	//現在、バッグに持っているアイテムが最大値かを確認
	//<param> なし
	//<return> 最大値ならfalse
	public bool IsItemMax(){
		// Returns true while there is room and false once the bag is full.
		if (GetItemCountInBag() >= gameData.maxCarry) {
			return false;
		} else {
			return true;
		}
	}

	//そのアイテム数を追加して、最大を超えていないか
	//<param> 入れたいアイテム数
	//<return> 追加して最大値越えならfalse
	public bool IsLootItemToBag(int itemCount){
		// Example: holding 18 with maxCarry 20, adding 2 returns true and adding 3 returns false.
		if (GetItemCountInBag() + itemCount > gameData.maxCarry) {
			return false;
		} else {
			return true;
		}
	}

	//外出などの時にアイテムをゲットする。
	//<param> ItemData型のアイテム
	//<return> なし
	public void LootItemToBag(MyItemData item){
		//アイテム配列の取得
		itemAry = this.gameObject.GetComponent<GameData> ().itemList;

		//保存アイテム数を+1 -- アイテムナンバリング用
		gameData.uniqueItemNo++;
		//アイテムナンバー登録
		item.itemNo = gameData.uniqueItemNo;



		// uniqueItemNo is raised before it is assigned, so each new item gets a number one above
		// every earlier one, even after items are removed.
		itemAry.Add (item);

		//アイテム図鑑の更新
		if (!gameData.itemCompAry [item.itemDetail.item_cd-1]) {
			// item_cd is 1-based: code 1 maps to index 0 of itemCompAry.
			gameData.itemCompAry [item.itemDetail.item_cd-1] = true;
		}
	}


	/// <summary>
	/// 冒険終了時の限定アイテム取得
	/// <para></para>
	/// キャラのステップ、冒険の目的から取得アイテムを判定する
	/// </summary>
	/// <returns>取得したアイテム</returns>
	/// <param name="girlStage">女の子のステップ</param>
	/// <param name="objectiveType">冒険の目的のタイプ</param>
	public SaveData.MyItemData GetItemForAdventure(int girlStage, int objectiveType) {
		ArrayList targetList = new ArrayList();
		
		//冒険の目的に応じて、ドロップアイテムを分ける
		foreach (ItemData.Param param in itemData.sheets[0].list) {
			// Objective 0 (item gathering) draws from every item at or below the girl's stage;
			// other objectives draw only from items of exactly that stage.
			if(objectiveType == 0) {
				//アイテム収集ではステップ以下のものを取得
				if(param.drop_stage <= girlStage) {
					// A fresh MyItemData per candidate; itemNo stays unset until LootItemToBag
					// numbers it.
					MyItemData target = new MyItemData();
					target.itemDetail = param;
					targetList.Add(target);
				}
			} else {
				//それ以外ではステップが一致してるものを取得
				if(param.drop_stage == girlStage) {
					MyItemData target = new MyItemData();
					target.itemDetail = param;
					targetList.Add(target);
				}
			}
		}

		//候補の中からランダムに選ぶ
		return targetList[Random.Range(0, targetList.Count)] as MyItemData;

	}

	/// <summary>
	/// アイテムのユニーク値を渡して、アイテム配列から画像名を取得して、該当画像を返す
	/// </summary>
	/// <returns>The item sprite.</returns>
	/// <param name="no">アイテムのユニーク値</param>
	public Sprite GetItemSprite(long no){
		string spriteName = string.Empty;
		foreach (MyItemData i in gameData.itemList) {
			if (i.itemNo == no) {
				// Looks up by the unique itemNo among owned items, not by master-data code.
				spriteName = i.itemDetail.icon; 
				break;
			}
		}

		return Resources.Load<Sprite> (Constant.ICON_ITEM_DIR + spriteName);
	}

	/// <summary>
	/// アイテムのcd値を渡して、アイテム配列から画像名を取得して、該当画像を返す
	/// <para></para>
	/// 配合アイテム・冒険アイテムのアルバム用
	/// </summary>
	/// <returns>The item sprite from CD.</returns>
	public Sprite GetItemSpriteFromCD(int no) {
		string spriteName = string.Empty;
		foreach (ItemData.Param param in itemData.sheets[0].list) {
			if (param.item_cd == no) {
				spriteName = param.icon;
				break;
			}
		}
		
		return Resources.Load<Sprite> (Constant.ICON_ITEM_DIR + spriteName);
	}

	/// <summary>
	/// アイテムマスターデータの取得
	/// </summary>
	/// <returns>The item data.</returns>
	/// <param name="itemNo">Item no.</param>
	public ItemData.Param GetItemData(int itemNo) {
		// Indexes the master list by position, not by item_cd.
		return itemData.sheets [0].list[itemNo];
	}
}
