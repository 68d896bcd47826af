/*
 * The world ranking, asked of the service at Start: it also gives the player's rank.
 */
using UnityEngine;

public class PkRankWorld : PkRankList {
	void Start () {
		Init();
	}

	public override void Init () {
		Ask().ServiceCall_RankingWorld(Answer, Failed, SystemInfo.deviceUniqueIdentifier);
	}
}
