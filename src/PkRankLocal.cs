/*
 * The local ranking, asked of the service.
 */
using UnityEngine;

public class PkRankLocal : PkRankList {
	public override void Init () {
		Ask().ServiceCall_RankingLocal(Answer, Failed, SystemInfo.deviceUniqueIdentifier);
	}
}
