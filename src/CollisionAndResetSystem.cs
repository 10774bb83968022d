/*
 * Prints debug text on any 2D collision or trigger, plus extra text for objects tagged Cube.
 */
using UnityEngine;

public class CollisionAndResetSystem : MonoBehaviour {


	private void OnCollisionEnter2D(Collision2D coll) {

		print ("hit1");
		if (coll.gameObject.tag== "Cube") {
			print ("hit");
		}

	}

	private void OnTriggerEnter2D(Collider2D other) {
		print ("hit");
	}


}
