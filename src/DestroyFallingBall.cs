using UnityEngine;

public class DestroyFallingBall : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		 
		// Removes balls that have fallen far below the level.
		if (transform.position.y < -100){ 
		
			Destroy(gameObject);
		}
	}
}
