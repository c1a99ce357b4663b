using UnityEngine;

/// <summary>
/// 表示言語の設定(シートの番号)
/// </summary>
public class LocalizeData : MonoBehaviour {
	public int localType = Constant.LOCALIZE_JA;
}
