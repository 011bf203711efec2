/*
 * Runs the ball shop scene. The coin balance is read from PlayerPrefs, and the shown count eases
 * toward the real balance. Update attaches BtnClicked to whichever button the EventSystem has
 * selected. A click reads that button's "Price" and "ID" child texts, and if the balance covers
 * the price it deducts it. It saves the coins, the bought flag and the selected ball, and shows
 * that ball's sprite. CheckBought then replaces the price label of each bought item with the
 * "Bayed" string and hides it for items 2 to 18.
 */
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class ShopScipt : MonoBehaviour {
	/// <summary>
	/// cash is only the displayed balance, while m_Cash is the balance that purchases check and
	/// change.
	/// </summary>
	public int cash;
	public Text myCoins;
	public  int m_Cash;
	Button ClickedButton;
	Text PriceTag;
	public int ItemPrice;
	public int ItemPrice1;
	public Text IDtxt;
	public int ID;
	public int[] balls;
	public GameObject[] BallItem;
	public Sprite[] sp;
	public GameObject BallChar;
	public bool checkbay =true;


	// Use this for initialization
	void Start () {
		cash = PlayerPrefs.GetInt ("Coins");
		myCoins.text = "" + cash;
		m_Cash = cash;
		// "Bayed" is reset to "0" on every scene start, so bought items' price labels are set to
		// "0".
		PlayerPrefs.SetString ("Bayed", "0");
		CheckBought ();
	}
	
	// Update is called once per frame
	void Update () {
		myCoins.text = cash.ToString ();
		GameObject selected = EventSystem.current.currentSelectedGameObject;
		if (selected != null) {
			ClickedButton = selected.GetComponent<Button> ();
			if (ClickedButton != null) {
				// Removing before adding keeps a button that stays selected over many frames from
				// stacking BtnClicked listeners. ClickedButton also stays pointed at this last
				// selected button, which BtnClicked reads.
				ClickedButton.onClick.RemoveListener (BtnClicked);
				ClickedButton.onClick.AddListener (BtnClicked);
			}
		}
		// The int cast truncates. With cash 100, m_Cash 50 and a deltaTime of 0.016, the result is
		// 100 - 1.6 = 98.4, shown as 98.
		cash = (int)Mathf.Lerp (cash, m_Cash, Time.deltaTime * 2);
		//Check the bought ball
		if (checkbay) {
			CheckBought ();
			checkbay = false;
		}
	}
	void BtnClicked()
	{
		// The clicked button needs children named "Price" and "ID" holding integer text, or
		// int.Parse throws. Once CheckBought sets a bought item's label to "0", clicking it again
		// passes with price 0 and reselects that ball at no cost.
		PriceTag = ClickedButton.transform.Find ("Price").GetComponent<Text> ();
		IDtxt = ClickedButton.transform.Find ("ID").GetComponent<Text> ();
		ItemPrice = int.Parse (PriceTag.text);
		// The price is checked against, and taken from, the real balance, m_Cash.
		if (m_Cash >= ItemPrice) {
			m_Cash = m_Cash - ItemPrice;
			ID = int.Parse (IDtxt.text);
			// The flag stores the ID itself, so any bought ID from 1 up reads as above zero in
			// CheckBought.
			PlayerPrefs.SetInt ("isSelectedID" + ID, ID);
			PlayerPrefs.SetInt ("Coins",m_Cash);
			PlayerPrefs.SetInt ("BallSelected", ID);
			// IDs are 1-based against sp and BallItem, so ID 3 uses sp[2] and BallItem[2].
			BallChar.GetComponent<Image> ().sprite = sp [PlayerPrefs.GetInt ("BallSelected") - 1];
			BallItem [ID - 1].transform.Find ("Price").GetComponent<Text> ().enabled = false;
			checkbay = true;
		}
	}

	/// <summary>
	/// id is 1-based, as in BtnClicked.
	/// </summary>
	void IsSelected(int id)
	{
		BallItem[id-1].transform.Find("Price").GetComponent<Text>().text = PlayerPrefs.GetString("Bayed");
	}
	void CheckBought()
	{
		// Keys "isSelectedID1" to "isSelectedID18" map to BallItem[0] to BallItem[17]. Item 1 only
		// gets its text set, while the others are also hidden.
		if (PlayerPrefs.GetInt ("isSelectedID1") > 0) {
			BallItem[0].transform.Find ("Price").GetComponent<Text> ().text = PlayerPrefs.GetString ("Bayed");
		}
		
		if (PlayerPrefs.GetInt ("isSelectedID2") > 0) {
			BallItem[1].transform.Find ("Price").GetComponent<Text> ().text = PlayerPrefs.GetString ("Bayed");
			BallItem[1].transform.Find ("Price").GetComponent<Text> ().enabled = false;
		}
		if (PlayerPrefs.GetInt ("isSelectedID3") > 0) {
				BallItem[2].transform.Find ("Price").GetComponent<Text> ().text = PlayerPrefs.GetString ("Bayed");
					BallItem[2].transform.Find ("Price").GetComponent<Text> ().enabled = false;
				}
				if (PlayerPrefs.GetInt ("isSelectedID4") > 0) {
				BallItem[3].transform.Find ("Price").GetComponent<Text> ().text = PlayerPrefs.GetString ("Bayed");
					BallItem[3].transform.Find ("Price").GetComponent<Text> ().enabled = false;
				}
				if (PlayerPrefs.GetInt ("isSelectedID5") > 0) {
				BallItem[4].transform.Find ("Price").GetComponent<Text> ().text = PlayerPrefs.GetString ("Bayed");
					BallItem[4].transform.Find ("Price").GetComponent<Text> ().enabled = false;
				}
				if (PlayerPrefs.GetInt ("isSelectedID6") > 0) {
				BallItem[5].transform.Find ("Price").GetComponent<Text> ().text = PlayerPrefs.GetString ("Bayed");
					BallItem[5].transform.Find ("Price").GetComponent<Text> ().enabled = false;
				}
				if (PlayerPrefs.GetInt ("isSelectedID7") > 0) {
				BallItem[6].transform.Find ("Price").GetComponent<Text> ().text = PlayerPrefs.GetString ("Bayed");
					BallItem[6].transform.Find ("Price").GetComponent<Text> ().enabled = false;
				}
				if (PlayerPrefs.GetInt ("isSelectedID8") > 0) {
				BallItem[7].transform.Find ("Price").GetComponent<Text> ().text = PlayerPrefs.GetString ("Bayed");
					BallItem[7].transform.Find ("Price").GetComponent<Text> ().enabled = false;
				}
				if (PlayerPrefs.GetInt ("isSelectedID9") > 0) {
				BallItem[8].transform.Find ("Price").GetComponent<Text> ().text = PlayerPrefs.GetString ("Bayed");
					BallItem[8].transform.Find ("Price").GetComponent<Text> ().enabled = false;
				}
				if (PlayerPrefs.GetInt ("isSelectedID10") > 0) {
				BallItem[9].transform.Find ("Price").GetComponent<Text> ().text = PlayerPrefs.GetString ("Bayed");
					BallItem[9].transform.Find ("Price").GetComponent<Text> ().enabled = false;
				}
				if (PlayerPrefs.GetInt ("isSelectedID11") > 0) {
				BallItem[10].transform.Find ("Price").GetComponent<Text> ().text = PlayerPrefs.GetString ("Bayed");
					BallItem[10].transform.Find ("Price").GetComponent<Text> ().enabled = false;
				}
				if (PlayerPrefs.GetInt ("isSelectedID12") > 0) {
				BallItem[11].transform.Find ("Price").GetComponent<Text> ().text = PlayerPrefs.GetString ("Bayed");
					BallItem[11].transform.Find ("Price").GetComponent<Text> ().enabled = false;
				}
				if (PlayerPrefs.GetInt ("isSelectedID13") > 0) {
				BallItem[12].transform.Find ("Price").GetComponent<Text> ().text = PlayerPrefs.GetString ("Bayed");
					BallItem[12].transform.Find ("Price").GetComponent<Text> ().enabled = false;
				}
				if (PlayerPrefs.GetInt ("isSelectedID14") > 0) {
				BallItem[13].transform.Find ("Price").GetComponent<Text> ().text = PlayerPrefs.GetString ("Bayed");
					BallItem[13].transform.Find ("Price").GetComponent<Text> ().enabled = false;
				}
				if (PlayerPrefs.GetInt ("isSelectedID15") > 0) {
				BallItem[14].transform.Find ("Price").GetComponent<Text> ().text = PlayerPrefs.GetString ("Bayed");
					BallItem[14].transform.Find ("Price").GetComponent<Text> ().enabled = false;
				}
				if (PlayerPrefs.GetInt ("isSelectedID16") > 0) {
				BallItem[15].transform.Find ("Price").GetComponent<Text> ().text = PlayerPrefs.GetString ("Bayed");
					BallItem[15].transform.Find ("Price").GetComponent<Text> ().enabled = false;
				}
				if (PlayerPrefs.GetInt ("isSelectedID17") > 0) {
				BallItem[16].transform.Find ("Price").GetComponent<Text> ().text = PlayerPrefs.GetString ("Bayed");
					BallItem[16].transform.Find ("Price").GetComponent<Text> ().enabled = false;
				}
				if (PlayerPrefs.GetInt ("isSelectedID18") > 0) {
				BallItem[17].transform.Find ("Price").GetComponent<Text> ().text = PlayerPrefs.GetString ("Bayed");
					BallItem[17].transform.Find ("Price").GetComponent<Text> ().enabled = false;
				}

	}
	public void onMain(){
		SceneManager.LoadScene ("Main");
		print ("Main");
	}
	public void onShopCoins()
	{
		SceneManager.LoadScene ("Shopcoins");
		print ("shopCoins");
	}
}
