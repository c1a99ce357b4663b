/*
 * Holds event rows per sheet, each with message text, choices text and result text.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// イベントのデータ(エクセルから作成)
/// </summary>
public class EventData : ScriptableObject {
	public List<Sheet> sheets = new List<Sheet> ();

	[System.Serializable]
	public class Sheet {
		public string name = string.Empty;
		public List<Param> list = new List<Param> ();
	}

	[System.Serializable]
	public class Param {
		public string message;
		public string choices;
		public string result;
	}
}
