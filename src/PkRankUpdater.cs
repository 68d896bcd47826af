using UnityEngine;

public class PkRankUpdater : MonoBehaviour {
	public PkRankWorld rank_world;
	PkText txt;
	
	// Use this for initialization
	void Start () {
		txt = GetComponent<PkText>();
	}
	
	// Update is called once per frame
	void LateUpdate () {
		PkData.rank = rank_world.GetRank();
		txt.SetString ( PelnetiaCrypto.Decrypt( PkData.rank ) );
	}
}
