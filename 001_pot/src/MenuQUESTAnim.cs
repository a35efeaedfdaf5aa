/*
 * Stop freezes the animator for a random 1.000 to 6.999 seconds, and Update counts that pause down
 * and then restores normal speed.
 */
using UnityEngine;

public class MenuQuestAnim : MonoBehaviour {
	[SerializeField] private Animator animator;

	float active_timer;

	void Stop() {
		active_timer = 1.0f;
		animator.speed = 0.0f;
		active_timer = pot.Env.Random.Next(1000, 7000) / 1000.0f;
	}

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		if (active_timer > 0.0f) {
			if (Time.timeScale > 0) {
				// Dividing by timeScale cancels game-speed scaling, so the pause runs in real
				// seconds.
				active_timer -= Time.deltaTime / Time.timeScale;
			} else {
				active_timer -= Time.deltaTime;
			}
			if (active_timer < 0.0f) {
				active_timer = 0.0f;
				animator.speed = 1.0f;
			}
		}
	}
}
