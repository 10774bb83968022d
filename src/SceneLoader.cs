using UnityEngine;

public class SceneLoader : MonoBehaviour {

	/// <summary>
	/// The argument i is ignored, so scene 1 is loaded regardless.
	/// </summary>
	public void LoadLevel(int i)
	{
		Application.LoadLevel (1);
	}
	
	public void Quit()
	{
		Application.Quit();	
	}
}
