/*
 * Play screen controller on "<scene> Play". A swipe while playing shoots: the keeper dives, a
 * goal adds to goals, combo and score and the crowd cheers; a miss or save ends the round with
 * the continue pop-up. Time stops only while paused.
 */
using UnityEngine;

public class PkPlay : PkHeader {
	public enum State {
		Playing, Pause, GameOver
	}

	public State state;
	public int keeper_head;
	public PkGoal keeper;
	public PkStand stand;
	public Fader fader;
	public PkPopCon popCon;
	public PkPopResult popResult;

	/// <summary>
	/// Goals in a row. Each goal adds the new combo to the score, so three straight goals add 1 + 2
	/// + 3 = 6. A miss resets it.
	/// </summary>
	int combo;
	bool aiming;
	Vector3 press;

	void Awake () {
		keeper_head = Random.Range(0, 4);
	}

	void Start () {
		Init();
		PkData.score = PelnetiaCrypto.Encrypt(0);
		PkData.goal = PelnetiaCrypto.Encrypt(0);
		combo = 0;
		SetState(State.Playing);
	}

	void OnDestroy () {
		Time.timeScale = 1;
	}

	public void SetState (State s) {
		state = s;
		// Only Pause stops time, so animations still run during GameOver. OnDestroy puts timeScale
		// back to 1 so the next scene does not start frozen.
		Time.timeScale = state == State.Pause ? 0 : 1;
	}

	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			// A shot needs the press to begin while Playing, so a press made during a pause that
			// is released after the game resumes does not shoot.
			aiming = state == State.Playing;
			press = Input.mousePosition;
		}
		if (Input.GetMouseButtonUp(0) && aiming && state == State.Playing) {
			aiming = false;
			Vector2 swipe = new Vector2(Input.mousePosition.x - press.x, Input.mousePosition.y - press.y);
			if (swipe.magnitude >= 30f)
				Shoot(new Vector2(swipe.x / (Screen.width / 2f), swipe.y / (Screen.height / 2f)));
		}
	}

	void Shoot (Vector2 dir) {
		// A goal needs |x| <= 1 and 0 < y <= 1. Random.Range(0, 6) returns 0 to 5, so even an
		// aimed shot is saved 1 time in 6.
		bool isGoal = Mathf.Abs(dir.x) <= 1 && dir.y > 0 && dir.y <= 1 && Random.Range(0, 6) != 0;
		keeper.Dash(dir, isGoal);

		if (isGoal) {
			combo++;
			PkData.goal = PelnetiaCrypto.Encrypt(PelnetiaCrypto.DecryptAsInt(PkData.goal) + 1);
			PkData.score = PelnetiaCrypto.Encrypt(PelnetiaCrypto.DecryptAsInt(PkData.score) + combo);
			if (combo > PelnetiaCrypto.DecryptAsInt(PkData.maxGoal))
				PkData.maxGoal = PelnetiaCrypto.Encrypt(combo);
			stand.Cheer(2f);
			fader.Reset();
		} else {
			combo = 0;
			SetState(State.GameOver);
			popCon.PopUp();
		}
	}

	public void UseTicketToResume (bool useTicket) {
		int ticket = PelnetiaCrypto.DecryptAsInt(PkData.ticket);
		// Without a ticket this returns with the pop-up still shown and the state still GameOver.
		if (useTicket && ticket < 1)
			return;

		popCon.PopDown();
		if (useTicket) {
			PkData.ticket = PelnetiaCrypto.Encrypt(ticket - 1);
			PkData.Save();
			SetState(State.Playing);
			fader.Reset();
		} else {
			if (PelnetiaCrypto.DecryptAsInt(PkData.score) > PelnetiaCrypto.DecryptAsInt(PkData.myHighscore))
				PkData.myHighscore = PkData.score;
			PkData.Save();
			popResult.PopUp();
		}
	}
}
