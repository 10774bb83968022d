/*
 * Button handlers slide the ball or world scroll content to item i. Each starts a coroutine that
 * plays the parent's SoundMgr sound and eases the content toward the target over 30 frames.
 */
using UnityEngine;
using System.Collections;

public class StoreClickHandler : MonoBehaviour {

	public GameObject BallScrollContent;
	public GameObject WorldScrollContent;
	public GameObject BallTargetPosition;
	public GameObject WorldTargetPosition;

	RectTransform ballScrollTransform;
	RectTransform worldScrollTransform;

	public void SelectThisBall(int i)
	{
		ballScrollTransform = BallScrollContent.GetComponent<RectTransform> ();
		StartCoroutine (TranslateScrollContent (ballScrollTransform, i));
	}
	public void SelectThisWorld(int i)
	{
		worldScrollTransform = WorldScrollContent.GetComponent<RectTransform> ();
		StartCoroutine (TranslateScrollContent (worldScrollTransform,i));
	}

	IEnumerator TranslateScrollContent(RectTransform rectTransform,int i)
	{

		int speed = 10;
		int frame=30;
		transform.parent.gameObject.GetComponent<SoundMgr> ().PlayDeadSound ();
		// Items sit 58 units apart starting at x 116: i 0 gives 116, i 2 gives 0, and i 4 gives
		// -116.
		Vector3 targetPosition = new Vector3 (116 - (58 * i), 0, 0);
		
		while (frame >0) {

			
			// Each frame covers speed times deltaTime of the remaining gap, so after 30 frames the
			// content may still stop short of the target.
			rectTransform.localPosition = Vector3.Lerp (rectTransform.localPosition, targetPosition, speed * Time.deltaTime);
			frame--;
			yield return new WaitForEndOfFrame();
			
			
		}

	}
}
