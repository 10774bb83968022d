/*
 * Drives a shop panel for picking a ball or a world. When an item's collider enters this trigger,
 * the item's Animator plays Pressed and the item's name sets a shared index. That index, together
 * with unlock and selection data in GUIListener, picks one of four panel states: share, selected,
 * owned or priced. miIndex, mobjSelecteables and mbIsBallSelected are static, so every instance
 * shares them and the last instance to write them wins. Each state method sets the ribbon, coin
 * icon, text colour, text position and background sprite together.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScaleObject : MonoBehaviour {
	 public bool mbIsSelectable;
	 public Sprite[] WorldBg_img;
	 public GameObject WorldCoin_img;
	 public GameObject BlueRibbon_img;
	 public GameObject BackGround_price_img;
	 /// <summary>
	 /// Price background sprites by state: index 0 for the owned and share states, 1 for the priced
	 /// state and 2 for the selected state, so at least three are needed.
	 /// </summary>
	 public Sprite[] mobjSpBaught;
	 public static bool mbIsBallSelected = false;
	 
	public bool mbIsBall;
	public GameObject mobjBannerImg;
	public GameObject mobjPrice;

	public Sprite[] mobjSprites;
	internal static GameObject[] mobjSelecteables;
	internal static int miIndex;

	/// <summary>
	/// Prices by index. Only indexes 0 to 4 can be reached from item names; for example Ball4 gives
	/// index 3 and a price of 1000.
	/// </summary>
	private int[] miPriceBalls = {0,0,500,1000,1500,3000,5000,10000};
	private int[] miPriceWorlds = {0,0,500,1000,2500,5000,10000,15000};

	void OnEnable()
	{
		
		if(mbIsBall)
		{
			mobjSelecteables = GameObject.FindGameObjectsWithTag("Balls");
		}
		else
		{
			mobjSelecteables = GameObject.FindGameObjectsWithTag("World");
		}

		for (int i = 0; i <= mobjSelecteables.Length-1; i++) {

		}

		mbIsBallSelected = mbIsBall;
	}

	void OnTriggerEnter(Collider other)
	{

		other.transform.GetComponent<Animator>().SetTrigger("Pressed");

		if(mbIsBall)
			ChangeBallImg(other);
		else
			ChangeWorld(other);
	}

	void OnTriggerExit(Collider other)
	{
		other.GetComponent<Animator>().SetTrigger("Normal");
	}

	void ChangeWorld(Collider _objCollider)
	{
				if (mbIsSelectable) {
						// A name outside World1 to World5 leaves miIndex at whatever the last
						// press set, so the panel shows that earlier item again.
						if (_objCollider.name == "World1") {
								miIndex = 0;
						} else if (_objCollider.name == "World2") {
								miIndex = 1;
						} else if (_objCollider.name == "World3") {
								miIndex = 2;
						} else if (_objCollider.name == "World4") {
								miIndex = 3;
						} else if (_objCollider.name == "World5") {
								miIndex = 4;
						}
			

						Debug.Log (miIndex);

						// The checks run in this order. World 1 while still locked goes to the
						// share state before anything else, then the current selection, then an
						// unlocked world, then the price. Example: World3, not selected and with
						// status '0', gives index 2, text 500 and the priced look.
						if (miIndex == 1 && GUIListener.mstrWorldUnlockStatus [miIndex] == '0') {
								// ShowBoughtUi, ShowSelectedUi and FBNotSharedUI overwrite this
								// text themselves; only the priced branch keeps the text set here.
								mobjPrice.GetComponent<Text> ().text = "Share";
								FBNotSharedUI ();
				
						} else 
						if (miIndex == GUIListener.miWorldSelected) {
								mobjPrice.GetComponent<Text> ().text = "Selected";
								ShowSelectedUi ();
				
						} else if (GUIListener.mstrWorldUnlockStatus [miIndex] == '1') {
								mobjPrice.GetComponent<Text> ().text = "Select";
								ShowBoughtUi ();
				
						} else {
								mobjPrice.GetComponent<Text> ().text = miPriceWorlds [miIndex].ToString ();
								ShowNotBoughtUI ();

						}

						// World banners come from WorldBg_img by index, so it needs at least five
						// sprites. Balls instead reuse the pressed item's own Image sprite.
						mobjBannerImg.GetComponent<Image> ().sprite = WorldBg_img [miIndex];
				}
	}

	void ShowBoughtUi()
	{
		BlueRibbon_img.SetActive(false);
		WorldCoin_img.SetActive(false);
		mobjPrice.GetComponent<Text>().color = Color.black;
		mobjPrice.GetComponent<Text>().text = StringConstats.gstr_pSelect;
		positionSelectTextToCenter ();
		BackGround_price_img.GetComponent<Image>().sprite = mobjSpBaught[0];
	}




	public void ShowSelectedUi()
	{
		BlueRibbon_img.SetActive(false);
		WorldCoin_img.SetActive(false);
		mobjPrice.GetComponent<Text> ().color = Color.white;
		mobjPrice.GetComponent<Text> ().text = StringConstats.gstr_pSelected;
		positionSelectTextToCenter ();
		BackGround_price_img.GetComponent<Image>().sprite = mobjSpBaught [2];
	}

	void positionSelectTextToCenter()
	{
		Vector3 _vecPos = mobjPrice.transform.localPosition;
		_vecPos.x = 0;
		mobjPrice.transform.localPosition = _vecPos;
	}

	void RepositionSelectText()
	{
		Vector3 _vecPos = mobjPrice.transform.localPosition;
		_vecPos.x = 57.411f;
		mobjPrice.transform.localPosition = _vecPos;
	}

	void ShowNotBoughtUI()
	{
		// Sets no text, so the caller must write the price before calling this.
		RepositionSelectText ();
		BlueRibbon_img.SetActive(true);
		WorldCoin_img.SetActive(true);
		mobjPrice.GetComponent<Text>().color = Color.white;
		BackGround_price_img.GetComponent<Image>().sprite = mobjSpBaught[1];
	}

	void FBNotSharedUI()
	{
		BlueRibbon_img.SetActive(false);
		WorldCoin_img.SetActive(false);
		mobjPrice.GetComponent<Text>().color = Color.black;
		mobjPrice.GetComponent<Text>().text = "Share & Unlock";
		positionSelectTextToCenter ();
		BackGround_price_img.GetComponent<Image>().sprite = mobjSpBaught[0];
	}

	void ChangeBallImg(Collider _objCollider)
	{

		if (mbIsSelectable) {

			if (_objCollider.name == "Ball1") {
				miIndex = 0;
			} else if (_objCollider.name == "Ball2") {
				miIndex = 1;
			} else if (_objCollider.name == "Ball3") {
				miIndex = 2;
			} else if (_objCollider.name == "Ball4") {
				miIndex = 3;
			} else if (_objCollider.name == "Ball5") {
				miIndex = 4;
			}

			if (miIndex == 1 && GUIListener.mstrBallUnlockStatus [miIndex] == '0') {
					mobjPrice.GetComponent<Text> ().text = "Share";
					FBNotSharedUI ();
			
			} else if (miIndex == GUIListener.miBallSelected)
			{
					mobjPrice.GetComponent<Text> ().text = "Selected";
					ShowSelectedUi ();

			
			}else if (GUIListener.mstrBallUnlockStatus [miIndex] == '1') {
					mobjPrice.GetComponent<Text> ().text = "Select";
					ShowBoughtUi ();

			
			} else {
					mobjPrice.GetComponent<Text> ().text = miPriceBalls [miIndex].ToString ();
					ShowNotBoughtUI ();

			
			}

			mobjBannerImg.GetComponent<Image> ().sprite = _objCollider.GetComponent<Image> ().sprite;
		}
	}
}
