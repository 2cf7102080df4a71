/*
 * Runs the persistent game UI. It caches its child panels by name at startup and shows or hides
 * them in response to button clicks and GameManager calls. The click handlers drive the game by
 * writing GameManager's gs_state, gs_next, gs_pre and game mode directly, and they record settings
 * and coin changes in Profile. The panel fields are filled in Start, so methods that use them work
 * only after Start has run.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class UIManager : PLTUIManager {


	/// <summary>
	/// Singleton used by GameManager, Goal and CustomPlayer. Awake assigns it.
	/// </summary>
	public static UIManager instance = null;

	private GameObject bntCtrPanel;
	private GameObject menuPanel;
	private GameObject scorePanel;

	private GameObject optionPanel;
	private GameObject overPanel;
	private GameObject optionBtn;

	private GameObject countDownTxt;
	private GameObject goalTxt;

	private GameObject playerPanel;
	private GameObject ratePanel;

	private GameObject rewardCompletePanel;
	private GameObject notEnoughCoinPanel;
	

	public void updateScore(int left,int right){
		// The scores are written into the LeftTxt and RightTxt children of the score panel.
		scorePanel.transform.FindChild ("LeftTxt").GetComponent<Text> ().text = "" + left;
		scorePanel.transform.FindChild ("RightTxt").GetComponent<Text> ().text = "" + right;
	}



	/// <summary>
	/// Starts a single-player match. It resets the goal counter, sets the mode and moves
	/// GameManager into GS_INIT_MATCH, which sets up the match on its next update.
	/// </summary>
	public void onClickBtn1P(){

		GameManager.instance.goalCnt = 0;

		PLTAudio.instance.onClickBtn ();
		PLTAudio.instance.randomMusic ();

		GameManager.instance.game_mode = PLTConst.MODE_1P;
		GameManager.instance.gs_state = PLTGameState.GS_INIT_MATCH;
		menuPanel.SetActive (false);
	}

	/// <summary>
	/// Works like the 1P handler but sets two-player mode, so initPlayButton later shows both
	/// control buttons.
	/// </summary>
	public void onClickBtn2P(){

		GameManager.instance.goalCnt = 0;

		PLTAudio.instance.onClickBtn ();
		PLTAudio.instance.randomMusic ();

		GameManager.instance.game_mode = PLTConst.MODE_2P;
		GameManager.instance.gs_state = PLTGameState.GS_INIT_MATCH;
		menuPanel.SetActive (false);
	}



	/// <summary>
	/// Called at the start of every round. Listeners are cleared before a new one is added, so
	/// repeated rounds do not stack handlers that would act twice per tap.
	/// </summary>
	public void initPlayButton(){
		bntCtrPanel.SetActive (true);
		scorePanel.SetActive (true);
		optionBtn.SetActive (true);

		// CtrBtnt1 is hidden by default because in 1P mode the left team is bot-controlled.
		// CtrBtnt2 always controls the right team.
		bntCtrPanel.transform.FindChild("CtrBtnt1").gameObject.SetActive (false);
		bntCtrPanel.transform.FindChild("CtrBtnt2").gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
		bntCtrPanel.transform.FindChild ("CtrBtnt2").gameObject.GetComponent<Button> ().onClick.AddListener (delegate {
			GameManager.instance.onClickPlayBtn2();});

		// The left team's button is shown and wired only in two-player mode.
		if(GameManager.instance.game_mode == PLTConst.MODE_2P){
			bntCtrPanel.transform.FindChild("CtrBtnt1").gameObject.SetActive (true);
			bntCtrPanel.transform.FindChild("CtrBtnt1").gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
			bntCtrPanel.transform.FindChild ("CtrBtnt1").gameObject.GetComponent<Button> ().onClick.AddListener (delegate {
				GameManager.instance.onClickPlayBtn1();});
		}
	}


	public void onClickPlayBtn1P(){
		GameManager.instance.onClickPlayBtn1();
	}

	public void onClickPlayBtn2P(){
		GameManager.instance.onClickPlayBtn2();
	}


	public void showOverPanel(string teamWin){
		
		
		overPanel.SetActive (true);
		// Writes the winning team's name into the panel's Txt label.
		overPanel.transform.FindChild ("Txt").gameObject.GetComponent<Text> ().text = teamWin + " WIN ^-^";
	}

	public void hideOverPanel(){
	
		overPanel.SetActive (false);
	}


	/// <summary>
	/// Toggles the options screen. Entering it saves the current state in gs_pre and switches to
	/// GS_OPTION, where GameManager's update does nothing. Leaving it restores the saved state.
	/// </summary>
	public void showOption(){

		// The countdown text is hidden first, so it is gone even when the early return below
		// leaves the options closed at game over.
		hideCountDown ();
		if (GameManager.instance.gs_state == PLTGameState.GS_GAME_OVER)
			return;


		goalTxt.SetActive (false);
		refreshOptionPanel ();
		PLTAudio.instance.onClickBtn ();

		if (GameManager.instance.gs_state == PLTGameState.GS_OPTION) {
		
			GameManager.instance.gs_state = GameManager.instance.gs_pre;
			optionPanel.SetActive (false);
			
		} else {
			
			GameManager.instance.gs_pre = GameManager.instance.gs_state;
			GameManager.instance.gs_state = PLTGameState.GS_OPTION;
			optionPanel.SetActive (true);
		}


	}

	/// <summary>
	/// Closes the overlays and asks GameManager to reload the scene and start a new match. It also
	/// rolls a new opponent from the unlocked characters.
	/// </summary>
	public void onClickReMatch(){
	
		GameManager.instance.goalCnt = 0;
		PLTAudio.instance.onClickBtn();
		optionPanel.SetActive (false);
		overPanel.SetActive (false);
		// Setting both values here is enough, because GameManager's GS_SCENE_TRANSIT branch reads
		// gs_next on its next update.
		GameManager.instance.gs_state = PLTGameState.GS_SCENE_TRANSIT;
		GameManager.instance.gs_next = PLTGameState.GS_INIT_MATCH;
		Profile.instance.opponentTeam = Profile.instance.randUnlockTeam ();
	}

	/// <summary>
	/// Returns to the main menu. It hides all in-game UI here because this object survives the
	/// scene load.
	/// </summary>
	public void onClickMenu(){
		PLTAudio.instance.onClickBtn();
		PLTAudio.instance.stopMusic ();

		overPanel.SetActive (false);

		optionPanel.SetActive (false);
		bntCtrPanel.SetActive (false);
		scorePanel.SetActive (false);
		optionBtn.SetActive (false);
		goalTxt.SetActive (false);
		menuPanel.SetActive (true);


		GameManager.instance.gs_state = PLTGameState.GS_SCENE_TRANSIT;
		GameManager.instance.gs_next = PLTGameState.GS_MAIN_MENU;
	}
		
	/// <summary>
	/// Toggles music, starts or stops playback to match, updates the button label and saves the
	/// setting to the profile.
	/// </summary>
	public void onClickMusicBtn(){
		
		PLTAudio.instance.musicOn = !PLTAudio.instance.musicOn;

		string txt = "Music.On";
		if (PLTAudio.instance.musicOn == false) {
			txt = "Music.Off";
			PLTAudio.instance.stopMusic ();
		} else {
			PLTAudio.instance.playMusic ();
		}

		optionPanel.transform.FindChild ("MusicBtn").gameObject.GetComponentInChildren<Text> ().text = txt;
		Profile.instance.setMusic (PLTAudio.instance.musicOn);
	}

	/// <summary>
	/// Toggles sound effects, updates the label and saves the setting. Unlike music, nothing is
	/// stopped here.
	/// </summary>
	public void onClickSoundBtn(){
		
		PLTAudio.instance.soundOn = !PLTAudio.instance.soundOn;

		string txt = "Sound.On";
		if (PLTAudio.instance.soundOn == false) {
			
			txt = "Sound.Off";
		} 

		optionPanel.transform.FindChild ("SoundBtn").gameObject.GetComponentInChildren<Text> ().text = txt;
		Profile.instance.setSound (PLTAudio.instance.soundOn);
	}

	/// <summary>
	/// Brings both labels in line with the current audio flags without changing them. showOption
	/// calls it each time the options open.
	/// </summary>
	public void refreshOptionPanel(){

		string txt = "Music.On";
		if (PLTAudio.instance.musicOn == false) {
			txt = "Music.Off";
		}
		optionPanel.transform.FindChild ("MusicBtn").gameObject.GetComponentInChildren<Text> ().text = txt;

		txt = "Sound.On";
		if (PLTAudio.instance.soundOn == false) {
			txt = "Sound.Off";
		} 

		optionPanel.transform.FindChild ("SoundBtn").gameObject.GetComponentInChildren<Text> ().text = txt;
	}


	/// <summary>
	/// Closes the options and restores the state saved in gs_pre, just as closing through
	/// showOption does.
	/// </summary>
	public void onClickBack(){
		PLTAudio.instance.onClickBtn ();
		GameManager.instance.gs_state = GameManager.instance.gs_pre;
		optionPanel.SetActive (false);
	}


	public void showCountDown(int num){
		
		countDownTxt.SetActive (true);
		countDownTxt.GetComponent<Text> ().text = "" + num;
		
	}

	public void hideCountDown(){
		countDownTxt.SetActive (false);
	}

	public void showGoal(){
	
		goalTxt.SetActive (true);
	}

	public void hideGoal(){
		goalTxt.SetActive (false);
	}




	//PLAYER BEGIN
	public void openPlayerPanel(){
	
		PLTAudio.instance.onClickBtn ();
		menuPanel.SetActive (false);
		playerPanel.SetActive (true);

		playerPanel.SendMessage ("refreshUI");
	}

	public void closePlayerPanel(){
		
		PLTAudio.instance.onClickBtn ();
		menuPanel.SetActive (true);
		playerPanel.SetActive (false);
	}

	//PLAYER END

	public void showRatePanel(){
		ratePanel.SetActive (true);
	}

	/// <summary>
	/// Records the rating, hides the prompt, then opens the store page through rateUs.
	/// </summary>
	public void rateYes(){
		Profile.instance.rateYes ();
		ratePanel.SetActive (false);
		rateUs ();

	}

	public void rateLate(){
		ratePanel.SetActive (false);
	}

	/// <summary>
	/// Credits the reward coins, then refreshes the character panel so its coin label shows the new
	/// balance before the message is built.
	/// </summary>
	public void rewardComplete(){
		Profile.instance.ernCoin (CustomPlayer.REWARD_COIN);
		playerPanel.SendMessage ("refreshUI");

		rewardCompletePanel.SetActive (true);

		string msgs = "Congratulation !\nYou have earned [" + 
			CustomPlayer.REWARD_COIN + "] Coins\nYou have got total [" + Profile.instance.curCoin() + "] coins";

		rewardCompletePanel.transform.FindChild ("Txt").GetComponent<Text> ().text = msgs;
	}


	public void closeRewardCompletePanel(){
		
		rewardCompletePanel.SetActive (false);
	}

	public void closeNotEnoughCoinPanel(){
		
		notEnoughCoinPanel.SetActive (false);
	}

	public void showNotEnoughCoinPanel(){
		notEnoughCoinPanel.SetActive (true);
	}


	void Awake()
	{
		// Keeps only the first instance, which persists across scene loads along with GameManager.
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
		}

		DontDestroyOnLoad (this.gameObject);
	}


	// Use this for initialization
	void Start () {

		// Each panel is found by its child name, cached, and set to its starting visibility. Only
		// the main menu starts visible.
		bntCtrPanel = transform.FindChild ("BntCtrPanel").gameObject;
		bntCtrPanel.SetActive (false);

		menuPanel = transform.FindChild ("MenuPanel").gameObject;
		menuPanel.SetActive (true);

		scorePanel = transform.FindChild ("ScorePanel").gameObject;
		scorePanel.SetActive (false);

		optionPanel = transform.FindChild ("OptionPanel").gameObject;
		optionPanel.SetActive (false);

		overPanel = transform.FindChild ("OverPanel").gameObject;
		overPanel.SetActive (false);

		optionBtn = transform.FindChild ("OptionBtn").gameObject;
		optionBtn.SetActive (false);

		countDownTxt = transform.FindChild ("CountDownTxt").gameObject;
		countDownTxt.SetActive (false);

		goalTxt = transform.FindChild ("GoalTxt").gameObject;
		goalTxt.SetActive (false);


		playerPanel = transform.FindChild ("PlayerPanel").gameObject;
		playerPanel.SetActive (false);

		ratePanel = transform.FindChild ("RatePanel").gameObject;
		ratePanel.SetActive (false);


		rewardCompletePanel = transform.FindChild ("RewardCompletePanel").gameObject;
		rewardCompletePanel.SetActive (false);

		notEnoughCoinPanel = transform.FindChild ("NotEnoughCoinPanel").gameObject;
		notEnoughCoinPanel.SetActive (false);

	}

	// Update is called once per frame
	void Update () {

	}
}
