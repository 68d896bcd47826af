/*
 * Puts the player's nation shirt on the model and picks a random different shirt for the
 * goalkeeper. LoadShirt also moves the flag selection to the loaded index.
 */
using UnityEngine;
using System.Collections.Generic;

public class PkShirtSelector : MonoBehaviour {
	public Renderer messy_shirt;
	public List<string> shirt;
	public Pk32Flag flag;
	
	private int goal_shirt;

	// Use this for initialization
	void Start () {
		messy_shirt.materials[2].mainTexture = LoadShirt(PkData.nation);

		List<string> tmp = new List<string>();
		tmp.AddRange(shirt);
		tmp.Remove(tmp[PkData.nation]);

		// The draw uses one fewer slot and then skips past the nation. With 5 shirts and nation 2,
		// draws 0 to 3 map to 0, 1, 3 and 4.
		goal_shirt = Random.Range(0, tmp.Count);
		if (goal_shirt >= PkData.nation) goal_shirt++;
	}

	public Texture2D LoadShirt(int index) {
		if (flag) flag.sel = index;
		return Resources.Load<Texture2D>("shirts/"+shirt[index]);
	}
	
	public void Unload(Texture2D tx) {
		Resources.UnloadAsset (tx);
	}
	
	public Texture2D GetGoalShirt() {
		return LoadShirt(goal_shirt);
	}
}
