/*
 * Destroys this object 1.5 seconds after anything collides with it.
 */
using UnityEngine;
using System.Collections;

public class Teleporter : MonoBehaviour {


	void OnCollisionEnter(Collision collision) {
		StartCoroutine(transporting());

		}
	
	IEnumerator transporting() 
	{
		yield return new WaitForSeconds(1.5f);
		Destroy(gameObject);
		
	}
	
}
