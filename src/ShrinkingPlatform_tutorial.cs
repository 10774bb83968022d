/*
 * On contact the platform waits three seconds, then shrinks its local z scale frame by frame until
 * it reaches zero or below. Past 1000 distance it loses 1.0 a frame. Otherwise it waits 0.05 s
 * more, loses 0.5 a frame and slides +0.1 along local z each frame.
 */
using UnityEngine;
using System.Collections;

public class ShrinkingPlatform_tutorial : MonoBehaviour
{

	void OnCollisionEnter (Collision collision)
	{
		StartCoroutine (shrinking ());
	}

	void Start ()
	{
	}

	IEnumerator shrinking ()
	{
		
		bool shrink = true;
		float scale = transform.localScale.z;
		float position = transform.localPosition.z;
		yield return new WaitForSeconds (3);
		if (BallSwipeController.distanceTraveled > 1000) {
			
			float decay = 1.0f;
			
			while (shrink) {
				if (scale > 0) {
					scale -= decay;
					transform.localScale = new Vector3 (transform.localScale.x, transform.localScale.y, scale);
				} else if (shrink) {
					shrink = false;
					
				}
				yield return null;
			}
		}
		else {
			
			float decay = 0.5f;
			yield return new WaitForSeconds (.05f);
			while (shrink) {
				
				if (scale > 0) {
					// Scale 3 takes six frames here and moves 0.6 in all.
					scale -= decay;
					position += .1f;
					transform.localScale = new Vector3 (transform.localScale.x, transform.localScale.y, scale);
					transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y, position);
				} else if (shrink) {
					shrink = false;
					
				}
				yield return null;
			}
		}
	}
}
