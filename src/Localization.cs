/*
 * Sets the Text component on this GameObject to one of eleven inspector-set strings, chosen by the
 * static LanguagePrefs.gs_iLanguageType. The same switch runs in OnEnable, which Unity calls
 * first, and again in Start, so the label also updates each time the object is re-enabled. It
 * reads the static field directly rather than the property, so it shows whatever value was last
 * read or set in this session and does not reload Preferences.
 */
using UnityEngine;
using UnityEngine.UI;

public class Localization : MonoBehaviour {

	[SerializeField] int Language;
	[SerializeField] string English;
	[SerializeField] string Deutsche;
	[SerializeField] string French;
	[SerializeField] string German;
	
	[SerializeField] string Korean;
	[SerializeField] string Italian;
	[SerializeField] string Portuguese;
	[SerializeField] string Rusian;
	[SerializeField] string Spanish;
	[SerializeField] string Chinese;
	[SerializeField] string Welsh;
	// Use this for initialization
	void Start () {

		// An index outside 0 to 10 matches no case, so the Text keeps whatever it already held.
		switch (LanguagePrefs.gs_iLanguageType) {
		case 0:
			gameObject.GetComponent<Text>().text = English;
			break;
		case 1:
			gameObject.GetComponent<Text>().text = Deutsche;
			break;
		case 2:
			gameObject.GetComponent<Text>().text = French;
			break;
		case 3:
			gameObject.GetComponent<Text>().text = German;
			break;
		case 4:
			gameObject.GetComponent<Text>().text = Korean;
			break;
		case 5:
			gameObject.GetComponent<Text>().text = Italian;
			break;
		


		case 6:
			gameObject.GetComponent<Text>().text = Portuguese;
			break;
		
		
			
		case 7:
			gameObject.GetComponent<Text>().text = Rusian;
			break;
			
			
		case 8:
			gameObject.GetComponent<Text>().text = Spanish;
			break;
		case 9:
			gameObject.GetComponent<Text>().text = Chinese;
			break;
		
		case 10:
			gameObject.GetComponent<Text>().text = Welsh;
			break;

		}
	
	}
	void OnEnable()
	{

				// Holds the same mapping as Start; a change to one switch must be made in the
				// other, or the label will depend on which callback ran last.
				switch (LanguagePrefs.gs_iLanguageType) {
		case 0:
				gameObject.GetComponent<Text>().text = English;
				break;
				  case 1:
				gameObject.GetComponent<Text>().text = Deutsche;
				break;
		case 2:
			gameObject.GetComponent<Text>().text = French;
			break;
		case 3:
				gameObject.GetComponent<Text>().text = German;
				break;
				case 4:
				gameObject.GetComponent<Text>().text = Korean;
				break;
		case 5:
			gameObject.GetComponent<Text>().text = Italian;
			break;
		


		case 6:
			gameObject.GetComponent<Text>().text = Portuguese;
			break;
		
		
			
		case 7:
			gameObject.GetComponent<Text>().text = Rusian;
			break;
			
			
		case 8:
			gameObject.GetComponent<Text>().text = Spanish;
			break;
		case 9:
			gameObject.GetComponent<Text>().text = Chinese;
			break;
		
		case 10:
			gameObject.GetComponent<Text>().text = Welsh;
			break;
		}


	}
	
}
