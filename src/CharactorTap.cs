/*
 * Controls the two images of a character. ChangeCostume records the character and costume, then a
 * coroutine loads the body sprite: from Resources for costume 0, or otherwise from a downloaded
 * PNG. SetFace swaps the face sprite by character and expression number, and AlbumChangeFace shows
 * an expression for FACE_TIME before going back to face 0.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.IO;

/// <summary>
/// キャラクタ(Prefabs/Chara/chara0～15): 衣装の体の画像と表情を切り替える
/// </summary>
public class CharactorTap : MonoBehaviour {
	const float FACE_TIME = 3f;	// 表情を変えている時間

	public Image body;	// CharactorBody
	public Image face;	// CharactorFace

	int charaNo;
	int costumeNo;

	//キャラと衣装を設定
	public void SetCharaNo (int chara, int costume) {
		ChangeCostume (chara, costume);
		SetFace (0);
	}

	//衣装変更: デフォルトはResourcesから、それ以外はダウンロードした画像から
	public void ChangeCostume (int chara, int costume) {
		charaNo = chara;
		costumeNo = costume;
		StartCoroutine ("ChangeCostumeProc");
	}

	IEnumerator ChangeCostumeProc () {
		if (costumeNo == 0) {
			body.sprite = Resources.Load<Sprite> (Constant.CHARACTOR_BODY_PATH + Constant.COSTUME_IMG_NAME [charaNo, costumeNo]);
		} else if (File.Exists (Application.persistentDataPath + "/download/" + Constant.COSTUME_IMG_NAME [charaNo, costumeNo] + ".png")) {
			WWW www = new WWW (Constant.WITTE_FILE_PATH + Constant.COSTUME_IMG_NAME [charaNo, costumeNo] + ".png");
			// Waits one frame at a time until the request finishes.
			while (!www.isDone) {
				yield return null;
			}
			Texture2D tex2D = www.textureNonReadable;
			www.Dispose();
			// Builds a sprite from the whole texture with its pivot at the bottom-left corner.
			body.sprite = Sprite.Create (tex2D, new Rect (0, 0, tex2D.width, tex2D.height), Vector2.zero);
		}
	}

	//アルバムで表情を変える(しばらくすると戻る)
	public void AlbumChangeFace (int no) {
		SetFace (no);
		// Cancels the pending reset, so repeated taps restart the three-second timer instead of
		// reverting early.
		CancelInvoke ("DefaultFace");
		Invoke ("DefaultFace", FACE_TIME);
	}

	void DefaultFace () {
		SetFace (0);
	}

	void SetFace (int no) {
		face.sprite = Resources.Load<Sprite> (Constant.CHARA_DIR + Constant.CHARA_GRAPHIC_FACE + charaNo + "_" + no);
	}
}
