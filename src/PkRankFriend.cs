/*
 * The ranking of the player's Facebook friends, asked of the service.
 */
using UnityEngine;

public class PkRankFriend : PkRankList {
	public override void Init () {
		Ask().ServiceCall_RankingFriend(Answer, Failed, SystemInfo.deviceUniqueIdentifier, PkData.ffr.data);
	}
}
