/*
 * Goalkeeper model. It wears the selector's goal shirt, plays one of six dive clips named after
 * State, and leaves a pooled puff effect when despawned. Dash picks the dive from the shot
 * direction and, on a goal, forces a wrong one.
 */
using UnityEngine;
using System.Collections.Generic;

public class PkGoal : PkObject {
	public State state = State.idle;
	public Animation anim;
	public Transform tran;

	public PkShirtSelector shirt_selector;
	public Renderer shirt;

	public enum State {
		idle,
		topLeft,
		topMid,
		topRight,
		botLeft,
		botMid,
		botRight,
	}

	// Use this for initialization
	void Start () {
		shirt.renderer.materials[0].mainTexture = shirt_selector.GetGoalShirt();
	}

	public void SetAnim(State anima) {
		state = anima;
		anim.Stop();
		anim[state.ToString()].speed = 1.66f;
		anim.CrossFade(state.ToString(), 0, PlayMode.StopAll);
	}

	public void Dash(Vector2 dir, bool isGoal) {
		// Columns split at x = ±0.5 and rows at y = 0.5. A direction of (0.7, 0.2) gives botRight,
		// (0.1, 0.8) gives topMid, and y of exactly 0.5 counts as bottom.
		if (dir.x > 0.5f) {
			if (dir.y > 0.5f) {
				state = State.topRight;
			} else {
				state = State.botRight;
			}
		} else if (dir.x < -0.5f) {
			if (dir.y > 0.5f) {
				state = State.topLeft;
			} else {
				state = State.botLeft;
			}
		} else {
			if (dir.y > 0.5f) {
				state = State.topMid;
			} else {
				state = State.botMid;
			}
		}
		
		
		// On a goal the keeper dives to one of the five other spots, never to the one the shot
		// went to.
		if (isGoal == true) {
			
			List <State> state_ = new List<State>();
			state_.Add(State.topLeft);
			state_.Add(State.topRight);
			state_.Add(State.topMid);
			state_.Add(State.botLeft);
			state_.Add(State.botRight);
			state_.Add(State.botMid);
			state_.Remove(state);
			
			
			state = state_[Random.Range(0, state_.Count)];
			
		}
		
		
		
		anim.Stop();
		// Clip names must equal the State names. A zero-length CrossFade switches clips at once,
		// playing at 1.66 times speed.
		anim[state.ToString()].speed = 1.66f;
		anim.CrossFade(state.ToString(), 0, PlayMode.StopAll);
	}

	void OnDespawned() {
		Transform puff = PathologicalGames.PoolManager.Pools["Obj"].Spawn("CFXM_MagicPoof");
		puff.position = new Vector3(tran.position.x, 0.01f, tran.position.z);
		ParticleSystem part = puff.gameObject.GetComponent<ParticleSystem>();
		part.Clear();
		part.Play();
		
		PathologicalGames.PoolManager.Pools["Obj"].Despawn(puff, 1f);
	}

	private Texture2D GetShirt () {
		List <string> tmp = new List<string>();
		tmp.AddRange(shirt_selector.shirt);
		tmp.Remove(tmp[PkData.nation]);
		
		string name = tmp[Random.Range(0, tmp.Count)];

		// get the resources
		return Resources.Load<Texture2D>("shirts/" + name);
	}

}
