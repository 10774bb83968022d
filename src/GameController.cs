/*
 * Button handlers that change scenes; LoadLevel saves its index in static bg, which survives
 * loading scene 1.
 */
using UnityEngine;
public class GameController : MonoBehaviour {

	public static int bg;
	
	public void Restart() {
		Application.LoadLevel (1);
		
	}
	public void LoadLevel(int i) {
		bg=i;
		Application.LoadLevel (1);
		
	}
	public void Home() {
		Application.LoadLevel (0);
		
	}
	public void Quit() {
		Application.Quit();
		
	}
}
