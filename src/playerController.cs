using UnityEngine;
using System;

/// <summary>
/// The player. Its contacts raise the static events that UIController listens to, matched by
/// collider name, and only while alive.
/// </summary>
public class playerController : MonoBehaviour {
	public enum playerStates { idle, alive, dead }

	public static playerStates currentState;

	public static EventHandler IncreaseScore;
	public static EventHandler CatchCoin;
	public static EventHandler PlayerDead;

	/// <summary>
	/// Counted up by UIController for each bar passed and reset at death.
	/// </summary>
	public static int clearedBarCount;

	/// <summary>
	/// What one coin is worth, in points and in distance.
	/// </summary>
	public static int _catchCoinScore = 5;

	// The warning shows from the first count until tilt steering starts at the second.
	private static int HORIZON_MOVE_WARNING_BARS = 5;
	private static int HORIZON_MOVE_ABLE_BARS = 10;

	public float jumpSpeed = 8f;
	public float horizonMoveSpeed = 6f;

	private Rigidbody body;

	public static bool isDispHorizonMoveWarning {
		get { return clearedBarCount >= HORIZON_MOVE_WARNING_BARS && clearedBarCount < HORIZON_MOVE_ABLE_BARS; }
	}

	void Awake() {
		body = GetComponent<Rigidbody>();
	}

	void Update() {
		if (currentState != playerStates.alive)
			return;
		if (Input.GetKeyDown(KeyCode.Mouse0)) {
			body.velocity = new Vector3(body.velocity.x, jumpSpeed, 0);
		}
		if (clearedBarCount >= HORIZON_MOVE_ABLE_BARS) {
			body.velocity = new Vector3(Input.acceleration.x * horizonMoveSpeed, body.velocity.y, 0);
		}
	}

	void OnTriggerEnter(Collider other) {
		if (currentState != playerStates.alive)
			return;
		switch(other.name) {
		case "Bar":
			if (IncreaseScore != null)
				IncreaseScore(this, EventArgs.Empty);
			break;
		case "Coin":
			other.gameObject.SetActive(false);
			if (CatchCoin != null)
				CatchCoin(this, EventArgs.Empty);
			break;
		case "DeadZone":
			currentState = playerStates.dead;
			if (PlayerDead != null)
				PlayerDead(this, EventArgs.Empty);
			break;
		}
	}
}
