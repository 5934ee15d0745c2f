/*
 * Adds one bonus point when a Ball-tagged collider first enters this trigger.
 */
using UnityEngine;

public class PlayerShadow : MonoBehaviour {

	bool scored;

	void OnTriggerEnter (Collider collision) {
		if (collision.gameObject.tag == "Ball" && !scored && !BallMovement.invulnerable) {
			BallMovement.bonusScore++;
			// Latched per instance, so later entries never score again.
			scored = true;
		}
	}
}
