/*
 * Album popup for one character. It places itself in the popup area, shows the character prefab
 * loaded by SetChara, and lets the player change the face, background and costume, or share a
 * screenshot. Start locks the background and costume buttons whose unlock flag in GameData is
 * false, and entry 0 is never locked. The face, costume and background tab groups each slide
 * between two local positions with iTween, and a per-tab flag flips on every tap. Sharing hides
 * the buttons, captures the screen, passes the file to SocialConnector and restores the buttons
 * afterwards.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.IO;

public class AlbumDetail : MonoBehaviour {

    public Transform charaBaseTransform;
    GameObject chara;
    public Button[] buttons;
    public GameObject btnClose;
    public GameObject btnShare;
    public GameObject[] btnFaces;
    public GameObject[] btnReform;
    public GameObject[] btnCostume;
    public GameObject lockImg;
    public Image albumBg;

    //フェイスボタン移動前と後の座標
    Vector2 faceBtnsActivePosi = new Vector2(0f, 26f);
    Vector2 faceBtnsNonActivePosi = new Vector2(0f, -94f);
    /// <summary>
    /// Tracks whether the three tab groups are shown, and HideProcess flips it on each call.
    /// </summary>
    bool btnFlg = true;

    //衣装タブ
    public GameObject faceBtns;
    public GameObject clothesBtns;
    public GameObject reformBtns;
    //衣装タブ移動前と後の座標
    Vector2 clothBtnsActivePosi = new Vector2(-75f, 80f);
    Vector2 clothBtnsNonActivePosi = new Vector2(73f, 80f);
    //リフォームタブ移動前と後の座標
    Vector2 reformBtnsActivePosi = new Vector2(0f, 80f);
    Vector2 reformBtnsNonActivePosi = new Vector2(-70f, 80f);
    bool faceBtnFlg = false;
    bool clothBtnFlg = false;
    bool reformBtnFlg = false;

    GameObject game;
    GameData gameData;
    int originCosNo; //開いた時の服装番号
    int charaNo;

    void Awake() {
        name = Constant.GO_ALBUM_DETAIL_WINDOW;
        transform.SetParent(GameObject.Find("ui_popup_place").transform);
        transform.localScale = Vector2.one;
        transform.localPosition = Vector2.zero;
        //GoogleAnalyticsクリック解析
        if (GoogleAnalytics.instance) {
            GoogleAnalytics.instance.LogScreen("AlbumStageDetail");
        }
        game = GameObject.FindGameObjectWithTag("GameData");
        gameData = game.GetComponent<GameData>();
    }

    void Start() {
        LockProcess();
    }

    //既に割り当てられている物にロック画像をつける
    void LockProcess() {
        //リフォーム
        for (int i = 1; i < Constant.REFORM_BG_NAME.Length; i++) {
            // Index 0 is skipped, so the default entry is always usable. Locked buttons get a lock
            // image as a child and their Button component is disabled so taps are ignored.
            if (!gameData.reformAry[i]) {
                GameObject obj = Instantiate(lockImg) as GameObject;
                obj.transform.SetParent(btnReform[i].transform);
                obj.name = "lock";
                obj.transform.localPosition = Vector2.zero;
                obj.transform.localScale = Vector2.one;
                btnReform[i].GetComponent<Button>().enabled = false;
            }
        }
        //衣装
        for (int i = 1; i < Constant.COSTUME_NAME.Length; i++) {
            // Both loops run to the length of the constant name arrays, so btnReform and
            // btnCostume need at least that many entries.
            if (!gameData.costumeAry[i]) {
                GameObject obj = Instantiate(lockImg) as GameObject;
                obj.transform.SetParent(btnCostume[i].transform);
                obj.name = "lock";
                obj.transform.localPosition = Vector2.zero;
                obj.transform.localScale = Vector2.one;
                btnCostume[i].GetComponent<Button>().enabled = false;
            }
        }
    }

    //キャラセットアップ
    public void SetChara(int no) {
        // Must be called before the face or costume methods, since they all act on chara. The
        // prefab is named "chara" followed by the number.
        charaNo = no;
        chara = Instantiate(Resources.Load(Constant.CHARA_PREFAB + "chara" + no)) as GameObject;
        chara.transform.SetParent(charaBaseTransform);
        chara.transform.localScale = new Vector2(1f, 1f);
        chara.transform.localPosition = new Vector2(0f, 0f);
        chara.GetComponent<CharactorTap>().SetCharaNo(charaNo, 0);
    }


    //デフォルト衣装戻し
    public void DefaultCostume() {
        Costume(0);
    }

    //閉じるボタン
    public void CloseAlbumDetail() {
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.BUTTON);
        Destroy(gameObject);
    }

    //顔変更
    public void ChangeFace_1() {
        // Each face button sends its face number to the character and then locks all buttons for
        // three seconds.
        chara.SendMessage("AlbumChangeFace", 1);
        DisableAllButton();
    }
    public void ChangeFace_2() {
        chara.SendMessage("AlbumChangeFace", 2);
        DisableAllButton();
    }
    public void ChangeFace_3() {
        chara.SendMessage("AlbumChangeFace", 3);
        DisableAllButton();
    }
    public void ChangeFace_4() {
        chara.SendMessage("AlbumChangeFace", 4);
        DisableAllButton();
    }
    public void Reform(int selectNo) {
        // selectNo indexes REFORM_BG_IMG_NAME directly.
        albumBg.sprite = Resources.Load<Sprite>(Constant.REFORM_IMG_PATH + Constant.REFORM_BG_IMG_NAME[selectNo]);
    }

    //衣装変更
    public void Costume(int selectNo) {
        // This runs as a coroutine because a downloaded costume image loads over several frames.
        StartCoroutine("CostumeProc", selectNo);
    }
    IEnumerator CostumeProc(int selectNo) {
        //Resourcesから
        if (selectNo == 0) {
            // Costume 0 comes from Resources. Any other costume is read only from a downloaded
            // png, and if that file is missing the sprite stays unchanged.
            chara.transform.Find("CharactorBody").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>(Constant.CHARACTOR_BODY_PATH + Constant.COSTUME_IMG_NAME[charaNo, selectNo]);
        }
        else {
            //画像を呼び出す
            string path = Constant.WITTE_FILE_PATH;
            // The downloaded png is checked and loaded under persistentDataPath/download (WITTE_FILE_PATH).
            if (File.Exists(Application.persistentDataPath + "/download/" + Constant.COSTUME_IMG_NAME[charaNo,selectNo] + ".png")) {
                WWW www = new WWW(path + Constant.COSTUME_IMG_NAME[charaNo,selectNo] + ".png");
                // The download is polled once per frame until it finishes.
                while (!www.isDone) { yield return null; }
                Texture2D tex2D = www.textureNonReadable;
                // The texture is taken before the WWW is disposed.
                www.Dispose();
                // The sprite covers the whole texture and its pivot is at the bottom-left corner.
                Sprite texture_sprite = Sprite.Create(tex2D, new Rect(0.0f, 0.0f, tex2D.width, tex2D.height), Vector2.zero);
                chara.transform.Find("CharactorBody").gameObject.GetComponent<Image>().sprite = texture_sprite;
            }
        }
    }

    //一定時間全ボタンを使えなくする
    void DisableAllButton() {
        foreach (Button button in buttons) {
            button.enabled = false;
        }
        // The buttons come back after three seconds, and each tap schedules its own re-enable.
        Invoke("EnableAllButton", 3f);
    }
    void EnableAllButton() {
        foreach (Button button in buttons) {
            button.enabled = true;
        }
    }

    //共有
    public void ShareProc() {
        //もういちど、生成させると、ちょっとバグでるから、もう一秒待ってシェアします。
        btnClose.SetActive(false);
        // The close button, share button and tab groups are hidden so they don't appear in the
        // screenshot.
        btnShare.SetActive(false);
        SwichButton(false);
        StartCoroutine("Share");
    }
    IEnumerator Share() {
        // The short wait lets the hidden state render before the capture.
        yield return new WaitForSeconds(0.2f);
        //ボタンＳＥ
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.BUTTON);

        //クリック解析
        if (GoogleAnalytics.instance) {
            GoogleAnalytics.instance.LogScreen("ClickAlbumDetailTwitter");
        }
        string msg = string.Empty;
        string path = string.Empty;
        string url = string.Empty;

        Application.CaptureScreenshot("image.png");
        // The 0.5 s wait gives the screenshot time to be written before the file path is shared.
        yield return new WaitForSeconds(0.5f);
        path = Application.persistentDataPath + "/image.png";
        msg = Constant.TWTSTRING_ALBUM1 + Constant.TWTSTRING2;
        url = Constant.TWITTER_URL_ANDROID;

        SocialConnector.Share(msg, url, path);
        Invoke("ShareEnd", 0.2f);
    }

    void ShareEnd() {
        btnClose.SetActive(true);
        btnShare.SetActive(true);
        // Setting btnFlg to false and then calling HideProcess flips it back to true, so the tab
        // groups reappear.
        btnFlg = false;
        HideProcess();
    }

    //隠します
    public void HideProcess() {
        if (btnFlg) {
            btnFlg = false;
        }
        else {
            btnFlg = true;
        }
        SwichButton(btnFlg);
    }

    //特定のボタン以外隠す
    void SwichButton(bool swichFlg) {
        faceBtns.SetActive(swichFlg);
        reformBtns.SetActive(swichFlg);
        clothesBtns.SetActive(swichFlg);
    }

    public void TapFaceBtnsTab() {
        faceBtnFlg = !faceBtnFlg;
        // Stopping the running slide lets a quick second tap reverse the tab from wherever it
        // currently is.
        iTween.Stop(faceBtns);
        if (faceBtnFlg) {
            MoveTabSet(faceBtns, faceBtnsActivePosi);
        }
        else {
            MoveTabSet(faceBtns, faceBtnsNonActivePosi);
        }
    }

    public void TapClothBtnsTab() {
        clothBtnFlg = !clothBtnFlg;
        iTween.Stop(clothesBtns);
        if (clothBtnFlg) {
            MoveTabSet(clothesBtns, clothBtnsActivePosi);
        }
        else {
            MoveTabSet(clothesBtns, clothBtnsNonActivePosi);
        }
    }

    public void TapReformBtnsTab() {
        reformBtnFlg = !reformBtnFlg;
        iTween.Stop(reformBtns);
        if (reformBtnFlg) {
            MoveTabSet(reformBtns, reformBtnsActivePosi);
        }
        else {
            MoveTabSet(reformBtns, reformBtnsNonActivePosi);
        }
    }

    /// <summary>
    /// Plays the select sound and slides the object to the target local position over 0.7 seconds.
    /// </summary>
    void MoveTabSet(GameObject obj, Vector2 moveVec) {
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.SELECT);
        Hashtable moveTab = new Hashtable();
        moveTab.Add("x", moveVec.x);
        moveTab.Add("y", moveVec.y);
        moveTab.Add("time", 0.7f);
        moveTab.Add("islocal", true);
        iTween.MoveTo(obj, moveTab);
    }
}
