/*
 * Serializable list of the parties inviting the girl on an adventure; the untyped ArrayList holds
 * PartyData entries. Each PartyData keeps its master row, objective and recruited job, and turns
 * the two enums into display strings from Constant.
 */
using System;
using System.Collections;

/// <summary>
/// 冒険に誘ってくれるパーティの一覧
/// </summary>
[Serializable]
public class SaveAdvPartyData {
	public ArrayList partys = new ArrayList ();	// PartyData

	[Serializable]
	public class PartyData {
		public AdvPartyData.Param partyDetail;			// パーティ名
		public Constant.ADV_OBJECTIVE_TYPE objective;	// 冒険の目的
		public Constant.ADV_RECRUIT_TYPE recruit;		// 募集している職

		public string GetObjectiveString () {
			// Every objective other than MONSTER shows as the treasure string.
			if (objective == Constant.ADV_OBJECTIVE_TYPE.MONSTER) {
				return Constant.ADV_OBJECTIVE_MONSTER;
			}
			return Constant.ADV_OBJECTIVE_TREASURE;
		}

		public string GetRecruitString () {
			switch (recruit) {
			case Constant.ADV_RECRUIT_TYPE.FIG:
				return Constant.ADV_RECRUIT_FIG;
			case Constant.ADV_RECRUIT_TYPE.MAG:
				return Constant.ADV_RECRUIT_MAG;
			case Constant.ADV_RECRUIT_TYPE.RNG:
				return Constant.ADV_RECRUIT_RNG;
			case Constant.ADV_RECRUIT_TYPE.BRD:
				return Constant.ADV_RECRUIT_BRD;
			// A recruit value matching none of the cases above shows as the CLR string.
			default:
				return Constant.ADV_RECRUIT_CLR;
			}
		}

		public int GetRecruit () {
			return (int)recruit;
		}
	}
}
