/*
 * Controls one face-down card on the adventure screen. One of the Set*Card methods records the
 * card's result in the enum field for its card type and loads the matching face sprite. SelectCard
 * works only while AdventureProc is in SELECT status. It locks the button, reparents the card to
 * "SelectCardSet" and tweens it to a fixed spot. When the tween finishes, ActionCard copies the
 * result into AdventureProc and starts its action step. Fading in and out goes through iTween
 * value tweens that change the Image alpha, and the fade-out ends by destroying the card.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class AdvCard : MonoBehaviour {

    /// <summary>
    /// Selects which of card_first, card_battle or card_tresure ActionCard reads, so each Set*Card
    /// call writes this field and its own result field together.
    /// </summary>
    public Constant.ADV_CARD_TYPE cardType;
    public Constant.ADV_CARDSET_1_TYPE card_first;

	public Constant.ADV_CARDSET_2_1_TYPE card_battle;
	public Constant.ADV_CARDSET_2_2_TYPE card_tresure;
	/// <summary>
	/// Only loaded by the Set*Card methods; it reaches the Image only when ChangeCardFront runs, so
	/// the card keeps its back until then.
	/// </summary>
	Sprite frontSprite;
	public int cardNo;

	public GameObject moveEffectPref;
	public GameObject reverseEffectPref;
	/// <summary>
	/// Local position relative to "SelectCardSet", because SelectCard reparents the card before
	/// tweening it here with islocal set.
	/// </summary>
	Vector2 SELECT_CARD_PLACE = new Vector2 (0f, 155f);

	void Start () {
		
	}

	/// <summary>
	/// Index passed on to the move effect in SelectCard.
	/// </summary>
	public void SetCardNo(int i){
		this.cardNo = i;
	}

	/// <summary>
	/// A value that matches no case leaves frontSprite as it was, which is null if no sprite was
	/// loaded before.
	/// </summary>
	public void SetFirstCard(Constant.ADV_CARDSET_1_TYPE cardSetType){
		this.cardType = Constant.ADV_CARD_TYPE.FIRST;
		this.card_first = cardSetType;		
		switch (card_first) {
		case Constant.ADV_CARDSET_1_TYPE.ENEMY:
			frontSprite = Resources.Load<Sprite>(Constant.ADV_CARDSPRITE_DIR + Constant.ADV_CARDSPRITE_ENEMY);
			break;
		case Constant.ADV_CARDSET_1_TYPE.BOSS:
			frontSprite = Resources.Load<Sprite>(Constant.ADV_CARDSPRITE_DIR + Constant.ADV_CARDSPRITE_BOSS);
			break;
		case Constant.ADV_CARDSET_1_TYPE.TREASURE:
			frontSprite = Resources.Load<Sprite>(Constant.ADV_CARDSPRITE_DIR + Constant.ADV_CARDSPRITE_TRESURE);
			break;
		case Constant.ADV_CARDSET_1_TYPE.NONE:
			frontSprite = Resources.Load<Sprite>(Constant.ADV_CARDSPRITE_DIR + Constant.ADV_CARDSPRITE_NONE);
			break;
		}
	}


	/// <summary>
	/// Same sprites as SetBossCard; the two differ only in cardType, and ActionCard writes both to
	/// activeType_Second_1.
	/// </summary>
	public void SetEnemyCard(Constant.ADV_CARDSET_2_1_TYPE cardSetType){
		this.cardType = Constant.ADV_CARD_TYPE.SECOND_BATTLE;
		this.card_battle = cardSetType;
		switch (card_battle) {
		case Constant.ADV_CARDSET_2_1_TYPE.VICTORY:
			frontSprite = Resources.Load<Sprite>(Constant.ADV_CARDSPRITE_DIR + Constant.ADV_CARDSPRITE_WIN);
			break;
		case Constant.ADV_CARDSET_2_1_TYPE.LOSE:
			frontSprite = Resources.Load<Sprite>(Constant.ADV_CARDSPRITE_DIR + Constant.ADV_CARDSPRITE_LOSE);
			break;
		}
	}


	public void SetBossCard(Constant.ADV_CARDSET_2_1_TYPE cardSetType){
		this.cardType = Constant.ADV_CARD_TYPE.SECOND_BOSS;
		this.card_battle = cardSetType;
		switch (card_battle) {
		case Constant.ADV_CARDSET_2_1_TYPE.VICTORY:
			frontSprite = Resources.Load<Sprite>(Constant.ADV_CARDSPRITE_DIR + Constant.ADV_CARDSPRITE_WIN);
			break;
		case Constant.ADV_CARDSET_2_1_TYPE.LOSE:
			frontSprite = Resources.Load<Sprite>(Constant.ADV_CARDSPRITE_DIR + Constant.ADV_CARDSPRITE_LOSE);
			break;
		}
	}
		
		
	public void SetTresureCard(Constant.ADV_CARDSET_2_2_TYPE cardSetType){
		this.cardType = Constant.ADV_CARD_TYPE.SECOND_TREASURE;
		this.card_tresure = cardSetType;
		switch (card_tresure) {
		case Constant.ADV_CARDSET_2_2_TYPE.ITEM:
			frontSprite = Resources.Load<Sprite>(Constant.ADV_CARDSPRITE_DIR + Constant.ADV_CARDSPRITE_ITEM);
			break;
		case Constant.ADV_CARDSET_2_2_TYPE.MONEY:
			frontSprite = Resources.Load<Sprite>(Constant.ADV_CARDSPRITE_DIR + Constant.ADV_CARDSPRITE_MONEY);
			break;
		case Constant.ADV_CARDSET_2_2_TYPE.TRAP:
			frontSprite = Resources.Load<Sprite>(Constant.ADV_CARDSPRITE_DIR + Constant.ADV_CARDSPRITE_TRAP);
			break;
		}
	}


	/// <summary>
	/// Tweens alpha from 0 to 1 over 0.2 seconds; iTween calls FadeCard with each value.
	/// </summary>
	public void FadeInCard(){
		Hashtable hash = new Hashtable ();
		hash.Add ("from", 0f);
		hash.Add ("to", 1f);
		hash.Add ("time", 0.2f);
		hash.Add ("onupdate", "FadeCard"); 
		iTween.ValueTo (this.gameObject, hash);
	}

	/// <summary>
	/// Same tween reversed, 1 to 0, after which iTween calls DeleteCard on this object, so the card
	/// is gone once the fade ends.
	/// </summary>
	public void FadeOutCard(){
		Hashtable hash = new Hashtable ();
		hash.Add ("from", 1f);
		hash.Add ("to", 0f);
		hash.Add ("time", 0.2f);
		hash.Add ("onupdate", "FadeCard");
		hash.Add ("oncompletetarget", this.gameObject);
		hash.Add ("oncomplete", "DeleteCard");
		iTween.ValueTo (this.gameObject, hash);
	}

	void FadeCard(float value){
		// RGB is forced to white, so any tint on the Image is replaced, not just its alpha.
		GetComponent<Image> ().color = new Color (1f, 1f, 1f, value);
	}

	void DeleteCard(){	
		Destroy (this.gameObject);
	}

	/// <summary>
	/// Clicks outside the SELECT status are ignored, which lets a card be clicked only during the
	/// pick phase.
	/// </summary>
	public void SelectCard(){
		GameObject go_proc = GameObject.Find (Constant.GO_ADV_PROC_WINDOW);
		if (go_proc.GetComponent<AdventureProc> ().proc_status == AdventureProc.ADV_PROC_STATUS.SELECT) {

			SoundManager.Instance.PlaySE( SoundManager.ENUM_SE.SELECT_CARD, 0.7f);
			// Disabling the Button blocks a second click from starting the sequence again while
			// the card is moving.
			GetComponent<Button> ().enabled = false;
			go_proc.SendMessage ("SelectedCard");

			// Reparenting must come before the MoveTo, since the target is read in the new
			// parent's local space.
			this.transform.SetParent (GameObject.Find ("SelectCardSet").transform);

			GetComponent<Animator> ().SetTrigger ("Select");
			// The new effect receives cardNo, so every card must have SetCardNo called before it
			// can be selected.
			GameObject go_CardEffect = Instantiate (this.moveEffectPref);
			go_CardEffect.SendMessage ("MoveEffect", this.cardNo);
			GameObject.Find (Constant.GO_ADV_PROC_WINDOW).SendMessage("DeleteSelectMsg");

			Hashtable hash = new Hashtable ();
			hash.Add ("x", SELECT_CARD_PLACE.x);
			hash.Add ("y", SELECT_CARD_PLACE.y);
			hash.Add ("time", 1.2f);
			hash.Add ("oncompletetarget", this.gameObject);
			hash.Add ("oncomplete", "ActionCard");
			// easeInBack first pulls the card back slightly, then it travels the full 1.2 seconds
			// to SELECT_CARD_PLACE.
			hash.Add ("easetype", iTween.EaseType.easeInBack);
			hash.Add ("islocal", true);
			iTween.MoveTo (this.gameObject, hash);
		}
	}

	public void ReverseAnimation(){
		GetComponent<Animator> ().SetTrigger ("Front");
	}

	public void ReverseEffect(){
		Instantiate (this.reverseEffectPref);
	}

	public void ChangeCardFront(){
		GetComponent<Image> ().sprite = this.frontSprite;
	}

	public void ChangeCardBack(){
	}

	/// <summary>
	/// Runs as the oncomplete of the SelectCard move. It copies this card's result into the
	/// AdventureProc field for its type, registers itself as selectedCard and then calls
	/// ActionStepStart, so AdventureProc sees the result before the step begins.
	/// </summary>
	void ActionCard(){
		AdventureProc advProc = GameObject.Find(Constant.GO_ADV_PROC_WINDOW).GetComponent<AdventureProc>();

		switch (this.cardType) {
		case Constant.ADV_CARD_TYPE.FIRST:
			advProc.activeType_First = this.card_first;
			break;

		case Constant.ADV_CARD_TYPE.SECOND_BATTLE:
			advProc.activeType_Second_1 = this.card_battle;
			break;

		case Constant.ADV_CARD_TYPE.SECOND_BOSS:
			advProc.activeType_Second_1 = this.card_battle;
			break;

		case Constant.ADV_CARD_TYPE.SECOND_TREASURE:
			advProc.activeType_Second_2 = this.card_tresure;
			break;
		}		

		advProc.selectedCard = this.gameObject;
		advProc.ActionStepStart ();
	}  

	void Update () {
	}
}
