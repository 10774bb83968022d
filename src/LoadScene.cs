/*
 * Fades a full-screen image from its current color to clear, then starts loading scene 1
 * asynchronously and stretches a progress bar to match. Update runs the fade each frame while
 * sceneStarting is true; once it ends, Update starts the LoadLevel coroutine a single time,
 * guarded by loadingLevel. EndScene is the other path: it fades to black and starts loading only
 * while no load is under way.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
public class LoadScene : MonoBehaviour {
	
	public GameObject progress;
	public GameObject image;
	
	bool loadingLevel = false;
	public float fadeSpeed = 1.5f;
	
	Image texture;
	private bool sceneStarting = true;
	AsyncOperation async;
	// Use this for initialization
	void Awake () {
		texture = image.GetComponent<Image> ();
	}
	
	
	void Update () {
		
		if (async != null) {

						// Progress from 0 to 1 maps to a width of 0 to 200, so 0.45 gives 90; the
						// height stays 4.
						progress.GetComponent<RectTransform> ().sizeDelta = new Vector2 ((int)(async.progress * 200f), 4.0f);
				}
		if (sceneStarting)
						StartScene ();
		else {
				
			if(!loadingLevel)
				StartCoroutine(LoadLevel()); 
		
			}
			

		}
	
	
   IEnumerator LoadLevel() {
		
	    loadingLevel=true;
		yield return null;
		
					
					async = Application.LoadLevelAsync (1);

	}


	void FadeToClear() {
		// Each frame moves fadeSpeed times deltaTime of the remaining way, so 1.5 at 0.02 seconds
		// covers 3 percent.
		texture.color = Color.Lerp(texture.color, Color.clear, fadeSpeed * Time.deltaTime);
		
	}





		void FadeToBlack() {
				
				texture.color = Color.Lerp (texture.color, Color.black, fadeSpeed * Time.deltaTime);
				
		}

	
	void StartScene(){
		FadeToClear ();
				// The lerp only approaches clear and never reaches it, so below 0.05 alpha it
				// snaps to clear and ends the fade phase.
				if (texture.color.a <= 0.05f) {
						texture.color = Color.clear;
						texture.enabled = false;
						sceneStarting = false;
				}
				
		
	}
	
	public void EndScene(){

				texture.enabled = true;
				FadeToBlack ();
				// Same threshold idea: at 0.95 alpha the screen counts as black and loading
				// begins, once, however many calls stay above it.
				if (texture.color.a >= 0.95f && async == null) {
						LoadLevels ();
				}

		}
	void LoadLevels(){

				async = Application.LoadLevelAsync (1);
		}

}
