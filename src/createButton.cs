using UnityEngine;
using UnityEngine.UI;

public class createButton : MonoBehaviour {
	public GameObject keyBoardCanvas;
	// Use this for initialization
	void Start () {
		// Builds a clickable button at runtime under keyBoardCanvas; the Image gives it something
		// to receive clicks.
		GameObject test = new GameObject();
		test.transform.parent = keyBoardCanvas.transform;
		test.AddComponent<Image>();
		Button b = test.AddComponent<Button>();
		b.onClick.AddListener(() =>
    	{
        onButtonClick();
    	});
	}
	
	void onButtonClick () {
		Debug.Log("clicked");
	}
}
