/*
 * On start, builds one clickable button under keyBoardCanvas, with an Image for its graphic and a
 * listener that logs each click.
 */
using UnityEngine;
using UnityEngine.UI;

public class createButton : MonoBehaviour {
	public GameObject keyBoardCanvas;
	// Use this for initialization
	void Start () {
		GameObject buttonObject = new GameObject();
		buttonObject.transform.parent = keyBoardCanvas.transform;
		buttonObject.AddComponent<Image>();
		Button b = buttonObject.AddComponent<Button>();
		b.onClick.AddListener(() =>
    	{
        onButtonClick();
    	});
	}
	
	void onButtonClick () {
		Debug.Log("clicked");
	}
}
