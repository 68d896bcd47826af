/*
 * One ranking row: rank, name, score and the team's flag.
 */
using UnityEngine;

public class PkRankBox : MonoBehaviour {
	public PkText txt_rank, txt_name, txt_score;
	public Pk32Flag flag;

	public void SetParam (int index, string rank, string name, string score, string team_id) {
		txt_rank.SetString(rank);
		txt_name.SetString(name);
		txt_score.SetString(score);
		flag.sel = System.Convert.ToInt32(team_id);
	}
}
