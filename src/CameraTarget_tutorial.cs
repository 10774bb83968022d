/*
 * Follows the spawned ball with a smoothed chase, then shakes and reloads the scene once the ball
 * is deactivated. Start spawns the ball and the shrinking platform and places the ball at z = 9.
 * FixedUpdate moves toward the ball while it is active and records the last pose. Otherwise it
 * shakes around that pose until shake_intensity runs out.
 */
using UnityEngine;
using System.Collections;

public class CameraTarget_tutorial : MonoBehaviour {
	public Transform ballPrefab;
	public Transform shrinkingPlatform;
	public float cameraLerpTime = 0.1f;
	public float followStrength = 15.0f;
	public float interpVelocity;
	public float minDistance;
	public float followDistance;
	public GameObject target;
	public Vector3 offset;
	Vector3 targetPos;
	public static GameObject mainBall;

	public static Behaviour blur;
	Vector3 originPosition;
	Quaternion originRotation;
	public float shake_decay;
	public float shake_intensity;
	private Transform ball;
	// Use this for initialization
	void Start () {
		targetPos = transform.position;
		shake_intensity = 0.1f;
		shake_decay = 0.002f;
		// Looks up the blur component by type name, so that ReplayTuto can turn it off.
		blur=(Behaviour)GetComponent("Blur");
		ball = Instantiate (ballPrefab);
		Instantiate (shrinkingPlatform);
		target = ball.gameObject;
		mainBall = ball.gameObject;

		Vector3 pos = transform.position;
		pos.z = 9;
		target.transform.position = pos;
	}
	

	public void Restart() {
		transform.Translate(0,0.5f,-10);
		shake_intensity = 0.1f;
		shake_decay = 0.002f;
	}

	void FixedUpdate () {
		if(target.activeSelf)
		{
			Vector3 posNoZ = transform.position;

			Vector3 targetDirection = (target.transform.position  - posNoZ);

			// Speed grows with distance. At 2 units away, with followStrength 15 and a 0.02 s
			// step, the target point moves 0.6 units, and then Lerp covers a tenth of the
			// remaining gap.
			interpVelocity = targetDirection.magnitude * followStrength;

			targetPos = transform.position + (targetDirection.normalized * interpVelocity * Time.deltaTime);

			transform.position = Vector3.Lerp (transform.position, targetPos + offset, cameraLerpTime);
			originPosition = transform.position;
			originRotation = transform.rotation;
		}
		else if(shake_intensity > 0)
		{
			transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
			transform.rotation = new Quaternion(
				originRotation.x + Random.Range(-shake_intensity,shake_intensity)*.2f,
				originRotation.y + Random.Range(-shake_intensity,shake_intensity)*.2f,
				originRotation.z + Random.Range(-shake_intensity,shake_intensity)*.2f,
				originRotation.w + Random.Range(-shake_intensity,shake_intensity)*.2f);
			// Starting from 0.1 and decaying by 0.002 per step, the shake lasts about 50 fixed
			// steps. GUIListener.active stays false meanwhile, and the next branch runs once when
			// the shake ends.
			shake_intensity -= shake_decay;
			GUIListener.active = false;
		}
		else if(!GUIListener.active){
			GUIListener.active = true;
			if (BallSwipeController.distanceTraveled <= 100) {
				ReplayTuto ();
			}
		}
	}
	IEnumerator WaitAndShowTuto (float _fHowLong)
	{
		yield return new WaitForSeconds (_fHowLong);
	}

	void ReplayTuto ()
	{
		blur.enabled = false;
		BallSwipeController_tutorial.distanceTraveled = 0;
		// Reloads the current scene after resetting the tutorial distance, which is static and
		// would otherwise carry over.
		Application.LoadLevel (Application.loadedLevel);
	}
}
