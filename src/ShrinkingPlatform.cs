/*
 * Shrinks this platform along z after anything collides with it. A coroutine waits 0.1 seconds. If
 * distance traveled exceeds 1000, it cuts the z scale by 1 each frame. Otherwise it waits another
 * 0.1 seconds, then cuts the z scale by 0.5 and moves the z position forward by 0.1 each frame. It
 * stops once its scale value is zero or below.
 */
using UnityEngine;
using System.Collections;

public class ShrinkingPlatform : MonoBehaviour {


	void OnCollisionEnter(Collision collision) {
		StartCoroutine(shrinking());
		}
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	IEnumerator shrinking() 
	{
		bool shrink = true;
		
		// Scale and position are copied when the coroutine starts, so each collision's coroutine
		// works from its own copy. For example, a z scale of 3 at decay 0.5 reaches 0 after six
		// frames.
		float scale = gameObject.transform.localScale.z;
		float position = gameObject.transform.localPosition.z;
				
		yield return new WaitForSeconds(0.1f);
		
		float decay;
		
		if (BallSwipeController.distanceTraveled >1000)
		{
			decay=1f;
			
			while(shrink)
			{
				if(scale > 0.0f)
				{
					scale -= decay;
					gameObject.transform.localScale = new Vector3(transform.localScale.x,transform.localScale.y,scale);
				}
				else if(shrink)
				{
					shrink = false;
				}
			
				yield return null;
			}		
		}
		else
		{
			decay=0.5f;
			yield return new WaitForSeconds(0.1f);
			while(shrink)
			{
				if(scale > 0.0f)
				{
					scale -= decay;
					position+=0.1f;
					gameObject.transform.localScale = new Vector3(transform.localScale.x,transform.localScale.y,scale);
					gameObject.transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y,position);
				}
				else if(shrink)
				{
					shrink = false;
				}
			
				yield return null;
			}
		}
		
	}
}
