/*
 * Base of the game's buttons. Init runs at Start and CustomUpdate every frame. PkInputManager
 * calls Down on a press, Up on the release and Activate when the release is still over it.
 */
using UnityEngine;

public class PkButton : PkObject {
	void Start () {
		Init();
	}

	void Update () {
		CustomUpdate();
	}

	public virtual void Init () {
	}

	public virtual void CustomUpdate () {
	}

	public virtual void Down () {
	}

	public virtual void Up () {
	}

	public virtual void Activate (bool shake = true) {
		if (shake)
			iTween.ShakeScale(go, new Vector3(0.1f, 0.1f, 0.1f), 0.2f);
	}
}
