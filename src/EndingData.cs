/*
 * Holds ending rows per language sheet; AlbumEndingReplay picks the sheet by localType and the row
 * by ending number, then splits message on commas.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// エンディングのデータ(エクセルから作成)
/// </summary>
public class EndingData : ScriptableObject {
	public List<Sheet> sheets = new List<Sheet> ();

	[System.Serializable]
	public class Sheet {
		public string name = string.Empty;
		public List<Param> list = new List<Param> ();
	}

	[System.Serializable]
	public class Param {
		public string ending_background;
		public string end_message;
		public string message;
	}
}
