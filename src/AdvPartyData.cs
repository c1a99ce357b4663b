/*
 * Holds party names from a spreadsheet as sheets of rows in a ScriptableObject asset;
 * AdventureParty draws random rows from the first sheet.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 冒険パーティの名前(エクセルから作成)
/// </summary>
public class AdvPartyData : ScriptableObject {
	public List<Sheet> sheets = new List<Sheet> ();

	[System.Serializable]
	public class Sheet {
		public string name = string.Empty;
		public List<Param> list = new List<Param> ();
	}

	[System.Serializable]
	public class Param {
		public string name;
	}
}
