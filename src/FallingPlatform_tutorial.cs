/*
 * On contact the platform shakes its rotation around its starting pose for about 50 frames (0.1 /
 * 0.002). It then moves down 0.5 a frame until y is at or below -15, where it is deactivated. When
 * the contact ends, its rigidbody is left to physics with gravity and no constraints.
 */
using UnityEngine;
using System.Collections;

public class FallingPlatform_Tutorial : MonoBehaviour
{	

	void OnCollisionEnter (Collision collision)
	{
		Debug.Log ("collided");   
		StartCoroutine (falling ());
	}
	
	void OnCollisionExit (Collision collision)
	{
		GetComponent<Rigidbody> ().isKinematic = false;
		GetComponent<Rigidbody> ().useGravity = true;
		GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
	}

	IEnumerator falling ()
	{
		bool fall = true;
		float shake_intensity = 0.1f;
		float fallingPosition = 0.5f;
		
		Vector3 originPosition = transform.position;
		Quaternion originRotation = transform.rotation;
		
		while (fall) {
			// The shake fades from 0.1 by 0.002 a frame, as the camera's does, then the platform drops.
			if (shake_intensity > 0) {
				transform.rotation = new Quaternion(originRotation.x,
													originRotation.y+Random.Range(-shake_intensity,shake_intensity)*.2f,
													originRotation.z,
													originRotation.w+Random.Range(-shake_intensity,shake_intensity)*.2f);
				shake_intensity -= 0.002f;
			}
			else if (fall) {
				if(transform.position.y>-15)
				{
					fallingPosition-=.5f;
					// Lerp clamps t to 1, so 1.5 gives the target outright: x and z stay, and y
					// steps 0, -0.5, -1 and so on.
					transform.position = Vector3.Lerp (originPosition, new Vector3(transform.position.x,fallingPosition,transform.position.z), 1.5f);
				}
				else if (fall) {
					transform.position = new Vector3(transform.position.x,-.5f,transform.position.z);
					gameObject.SetActive (false);
				}
			}
			
			yield return null;
		}
	}
}
