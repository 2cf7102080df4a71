/*
 * Drives the character-select panel. The panel browses a fixed roster of seven characters, shows
 * the player's coin balance, and lets the player select a character that is already unlocked or
 * buy a locked one. The browse index lives here, while selection, unlock flags and coins are read
 * from and written to Profile.instance. Every button handler ends by calling refreshUI, so the
 * buttons and labels always match the stored profile.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomPlayer : MonoBehaviour {


	/// <summary>
	/// Sizes both playerIcons and the name list, and sets the upper bound for curIndex. It matches
	/// Profile.MAX_PLAYER, which sizes the unlocked flags.
	/// </summary>
	public const int MAX_PLAYER = 7;

	/// <summary>
	/// The character currently shown. The Pre and Next handlers keep it between 0 and MAX_PLAYER -
	/// 1.
	/// </summary>
	public int curIndex;
	public int selectedIndex;
	string[] playerNames = {"Rocky","Ninja","Police","Doctor","Monks","Santa","Zombie"};


	public Image img;
	public Text title;	
	public Sprite[] playerIcons = new Sprite[MAX_PLAYER];

	public Button preBtn;
	public Button nextBtn;

	public Button selectBtn;
	public Button myCoin;

	public Text cominSoon;

	public Text winBotTxt;
	public int winBot;

	public Button unlockBtn;

	public static int REWARD_COIN = 30;
	public static int CHARACTER_PRICE = 99;

	// Use this for initialization
	void Start () {

		img.sprite = playerIcons[curIndex];
		title.text = playerNames[curIndex];
		refreshUI ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	public void onClickPre(){
		
		PLTAudio.instance.onClickBtn ();
		if (curIndex > 0) {
			curIndex--;
			refreshUI ();
		}
	}

	public string getUnlockName(int index){
		return playerNames [index];
	}

	public void onClickNext(){
		
		PLTAudio.instance.onClickBtn ();
		if (curIndex < MAX_PLAYER - 1) {
			curIndex++;
			refreshUI ();
		}
	}

	public void refreshUI(){
		
		// Reads the profile again on every refresh, so coins changed elsewhere, such as by an
		// unlock or a reward, show up the next time this runs.
		myCoin.GetComponentInChildren<Text>().text = "My coin\n["+Profile.instance.curCoin()+"]";
		selectedIndex = Profile.instance.getSelectedPlayerIndex ();
		winBot = Profile.instance.getWinBotNum ();

		preBtn.interactable = true;
		nextBtn.interactable = true;

		selectBtn.gameObject.SetActive (false);
		cominSoon.gameObject.SetActive (false);
		winBotTxt.gameObject.SetActive (false);

		// Disables the arrow that would step past either end of the roster.
		if (curIndex == 0)
			preBtn.interactable = false;
		if (curIndex == MAX_PLAYER - 1)
			nextBtn.interactable = false;

		// Comparing against the stored selection lets an already chosen character show a disabled
		// SELECTED label instead of an active SELECT button.
		if (curIndex == selectedIndex) {
		
			selectBtn.GetComponentInChildren<Text> ().text = "SELECTED";
			selectBtn.interactable = false;
		} else {

			
			selectBtn.interactable = true;
			selectBtn.GetComponentInChildren<Text> ().text = "SELECT";
		}


		img.sprite = playerIcons[curIndex];
		title.text = playerNames[curIndex];

		// Only one of Select and Unlock is visible. This check runs after the label logic above,
		// so a locked character hides the Select button whatever its label says.
		if (Profile.instance.unlocked [curIndex]) {
			
			selectBtn.gameObject.SetActive (true);
			unlockBtn.gameObject.SetActive (false);
		} else {
		
			selectBtn.gameObject.SetActive (false);
			unlockBtn.gameObject.SetActive (true);
		}

	}

	public void selectedPlayer(){

		PLTAudio.instance.onClickBtn ();
		// Saves the choice first, so refreshUI reads it back and marks this character SELECTED.
		// The teams are then rebuilt so the match uses the new pick.
		Profile.instance.selectedPlayerIndex (curIndex);
		refreshUI ();
		PLTLogger.Conso ("Selected Player:" + playerNames [curIndex]);

		GameManager.instance.initTeam ();
	}

	public void onClickUnlockBtn(){
	
		// Buys the shown character with coins. For example, 120 coins covers the 99 price, so the
		// character is unlocked and 21 coins remain. A balance of 98 opens the not-enough-coin
		// panel instead.
		if (Profile.instance.curCoin () >= CHARACTER_PRICE) {
			PLTAudio.instance.unlock ();
			Profile.instance.unlock (curIndex);
			// The price is spent by adding a negative amount to the coin total.
			Profile.instance.ernCoin (-CHARACTER_PRICE);
			refreshUI ();
		} else {
			UIManager.instance.showNotEnoughCoinPanel ();
		}



	}

	public void onClickErnCoin(){
		
		PLTAds.instance.ShowRewardedAdUnity();
	}
}
