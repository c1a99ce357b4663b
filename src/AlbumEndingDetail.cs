/*
 * Popup that shows one ending's illustration and title and can replay that ending. SetEnding loads
 * the image by its two-digit number, so ending 3 loads ALBUM_FILE_ENDING + "03". It also stores
 * the number used by ReplayEnding.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlbumEndingDetail : MonoBehaviour {

    public Image spriteEnding;
    public Text title;
    public GameObject endingReplaySet;

    int endingNo;

    void Awake() {
        name = Constant.GO_ALBUM_ENDING_WINDOW;
        transform.SetParent(GameObject.Find("ui_popup_place").transform);
        transform.localScale = Vector2.one;
        transform.localPosition = Vector2.zero;
        //GoogleAnalyticsクリック解析
        if (GoogleAnalytics.instance) {
            GoogleAnalytics.instance.LogScreen("AlbumEndingDetail");
        }
    }

    public void SetEnding(int no) {
        //背景を大きく
        Sprite endingSprite = Resources.Load<Sprite>(Constant.ALBUM_FILE_ENDING + no.ToString("00"));
        spriteEnding.sprite = endingSprite;
        title.text = Constant.ENDING_NAME[no];
        //Replay用エンディングナンバー
        endingNo = no;

        //一回ロードしたイラストをメモリからおろしてあげて負荷軽減
        Resources.UnloadAsset(endingSprite);
    }

    //閉じる
    public void CloseAlbumDetail() {
        SoundManager.Instance.PlaySE(SoundManager.ENUM_SE.BUTTON);
        Destroy(gameObject);
    }

    //リプレイを見る
    public void ReplayEnding() {
        GameObject obj = Instantiate(endingReplaySet) as GameObject;
        // The replay uses the endingNo stored by the last SetEnding call, so SetEnding must run
        // first.
        obj.GetComponent<AlbumEndingReplay>().ReplayEnding(endingNo,"娘");
    }
}
