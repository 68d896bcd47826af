/*
 * Shows a leaderboard. Ask turns on the loader and creates a ServiceConnector, and Answer takes
 * the returned rows and starts GenerateRow. GenerateRow spawns one pooled rank box per row,
 * stacked downward under this object, while Failed only hides the loader. A row whose device_id
 * equals this device is drawn in yellow with the local player name, and its place is kept encoded
 * for GetRank. Show and Hide toggle every spawned box.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PkRankList : MonoBehaviour {
	
	public GameObject rank_box;
	public PkLoading loader;
	public float height;
	public List<object> row_data;
	public List <GameObject> rank_list;
	
	protected string rank;
	public virtual void Init(){
		
	}
	
	protected ServiceConnector Ask(){
		loader.SetActive (true);
		return new ServiceConnector(this, PkData.service_path);
	}
	
	protected void Answer( Dictionary<string, object> obj ){
		loader.SetActive (false);
		// The reply's "data" entry must be a list of dictionaries with name, device_id, score and
		// team_id entries, which GenerateRow reads.
		row_data = obj["data"] as List<object>;
		StartCoroutine (GenerateRow (true));
	}
	
	protected void Failed( ServiceConnector sc_, WWW www_ ){
		loader.SetActive (false);
	}
	
	public virtual void Show(){
		for (int i=0;i<rank_list.Count;i++){
			rank_list[i].SetActive (true);
		}
	}
	
	public virtual void Hide(){
		for (int i=0;i<rank_list.Count;i++){
			rank_list[i].SetActive (false);
		}
	}
	
	protected virtual IEnumerator GenerateRow( bool isShowed){
		// Each yield return 0 waits one frame, so rows are built three frames after the reply
		// arrives.
		yield return 0;
		yield return 0;
		yield return 0;
		for (int i=0; i<row_data.Count; i++){
			Dictionary< string, object > data = row_data[i] as Dictionary<string, object>;
			string name = data["name"].ToString();
			GameObject g = PathologicalGames.PoolManager.Pools["rank_pool"].Spawn (rank_box.transform).gameObject;
			g.transform.parent = (transform);
			g.transform.rotation = Quaternion.Euler ( new Vector3(90f, 180f, 0f));
			// Rows stack by index: with height 0.5, row 3 sits 1.5 units below this object.
			g.transform.position = transform.position + Vector3.down * height * i;
			if (data["device_id"].ToString()==SystemInfo.deviceUniqueIdentifier){
				g.GetComponent<PkRankBox>().txt_name.color = PkText.PkFontColor.yellow;
				g.GetComponent<PkRankBox>().txt_rank.color = PkText.PkFontColor.yellow;
				g.GetComponent<PkRankBox>().txt_score.color = PkText.PkFontColor.yellow;
				// Stored encoded as the 1-based place; if no row matches this device, it keeps
				// whatever value it had before.
				this.rank = PelnetiaCrypto.Encrypt( i+1 );
				name = PkData.name;
			}
			g.GetComponent<PkRankBox>().SetParam ( i, ""+(i+1), name, data["score"].ToString(), data["team_id"].ToString() );
		
			if (isShowed)
				g.SetActive (true);
			rank_list.Add (g);
			
		}
	}
	
	public string GetRank(){
		return this.rank;
	}
}
