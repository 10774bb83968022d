/*
 * Loads a scene by its build index, or quits the application.
 */
using UnityEngine;

public class SceneLoader : MonoBehaviour {

	public void LoadLevel(int i)
	{
		Application.LoadLevel (i);
	}
	
	public void Quit()
	{
		Application.Quit();	
	}
}
