using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// One class, so one collection: the engine's state is static. Each test starts as a new player on a fresh scene.
public class GameTests
{

	public GameTests ()
	{
		PlayerPrefs.DeleteAll ();
		Profile.instance.unlock (0);
		Profile.instance.opponentTeam = 6;
		Host.start ();
	}

	static void run (params string[] commands)
	{
		foreach (string command in commands)
			Host.run (command);
	}

	static void playMatch (int goal)
	{
		run ("wait 4");
		for (int i = 0; i < GameManager.MAX_SCORE; i++)
			run ("goal " + goal, "wait 8");
	}

	static PLTGameState state => GameManager.instance.gs_state;

	static Ninja ninja (int side) => Object.FindObjectsOfType<Ninja> ().Single (n => Math.Sign (n.transform.position.x) == side);

	[Fact]
	public void startShowsTheMenuWithTheSavedSettings ()
	{
		Assert.Equal ("gs_state: GS_LOADING\nCanvas/MenuPanel/Btn1P [button]\nCanvas/MenuPanel/Btn2P [button]\nCanvas/MenuPanel/PlayerBtn [button]\n", Host.screen ());
		Profile.instance.setMusic (false);
		Host.start ();
		Assert.False (PLTAudio.instance.musicOn);
		Assert.True (PLTAudio.instance.soundOn);
	}

	[Fact]
	public void onePlayerMatchCountsDownThenTheBotPlaysLeft ()
	{
		run ("click Canvas/MenuPanel/Btn1P", "wait 1");
		Assert.Contains ("Canvas/CountDownTxt: 3\n", Host.screen ());
		Assert.DoesNotContain ("CtrBtnt1", Host.screen ());
		run ("wait 3.5");
		Assert.Equal (PLTGameState.GS_PLAYING, state);
		Assert.Equal (PlayerState.PS_JUMP, ninja (-1).ps_state);
		Assert.Equal (PlayerState.PS_STAND, ninja (1).ps_state);
		run ("click Canvas/BntCtrPanel/CtrBtnt2");
		Assert.Equal (PlayerState.PS_JUMP, ninja (1).ps_state);
		Assert.True (ninja (1).shoe.totalForce.x < 0);
	}

	[Fact]
	public void twoPlayerMatchHasNoBot ()
	{
		run ("click Canvas/MenuPanel/Btn2P", "wait 6");
		Assert.Equal (PlayerState.PS_STAND, ninja (-1).ps_state);
		run ("click Canvas/BntCtrPanel/CtrBtnt1");
		Assert.Equal (PlayerState.PS_JUMP, ninja (-1).ps_state);
		Assert.Equal (PlayerState.PS_STAND, ninja (1).ps_state);
	}

	[Fact]
	public void goalScoresThenTheNextRoundStartsOnANewField ()
	{
		run ("click Canvas/MenuPanel/Btn1P", "wait 4");
		GameObject ball = GameManager.instance.curBall;
		run ("goal 2");
		Assert.Contains ("Canvas/GoalTxt: GOAL\n", Host.screen ());
		Assert.Equal (0.5f, Time.timeScale);
		Assert.All (Object.FindObjectsOfType<Ninja> (), n => Assert.Equal (PlayerState.PS_STOP, n.ps_state));
		run ("wait 2.8");
		Assert.True (Object.FindObjectsOfType<Follower> ().Single ().follow);
		Assert.All (Object.FindObjectsOfType<Fan> (), f => Assert.Equal ("jump", f.animator.lastTrigger));
		run ("wait 1.4");
		Assert.Equal (PLTGameState.GS_COUNT_DOWN, state);
		Assert.Contains ("Canvas/ScorePanel/LeftTxt: 1\nCanvas/ScorePanel/RightTxt: 0\n", Host.screen ());
		Assert.NotSame (ball, GameManager.instance.curBall);
	}

	[Fact]
	public void goalCountsOnlyInPlayAndForTheOtherSide ()
	{
		run ("click Canvas/MenuPanel/Btn1P", "wait 1", "goal 1");
		Assert.Equal (PLTGameState.GS_COUNT_DOWN, state);
		run ("wait 3", "goal 1", "goal 1");
		Assert.Equal (0, GameManager.instance.t1Score);
		Assert.Equal (1, GameManager.instance.t2Score);
	}

	[Fact]
	public void playerBeatingTheBotIsPaidAndAskedToRate ()
	{
		GameManager.instance.numofmatch = 2;
		run ("click Canvas/MenuPanel/Btn1P");
		playMatch (1);
		Assert.Equal (PLTGameState.GS_GAME_OVER, state);
		Assert.Contains ("Canvas/OverPanel/Txt: Rocky WIN ^-^\n", Host.screen ());
		Assert.Contains ("Canvas/RatePanel/YesBtn [button]", Host.screen ());
		Assert.Equal (1, Profile.instance.getWinBotNum ());
		Assert.Equal (10, Profile.instance.curCoin ());
		run ("goal 2");
		Assert.Equal (0, GameManager.instance.t1Score);
	}

	[Fact]
	public void botWinningIsNotPaid ()
	{
		GameManager.instance.numofmatch = 2;
		run ("click Canvas/MenuPanel/Btn1P");
		playMatch (2);
		Assert.Contains ("Canvas/OverPanel/Txt: Zombie WIN ^-^\n", Host.screen ());
		Assert.DoesNotContain ("RatePanel", Host.screen ());
		Assert.Equal (0, Profile.instance.getWinBotNum ());
		Assert.Equal (0, Profile.instance.curCoin ());
	}

	[Fact]
	public void optionsHoldTheFlowAndSaveMusicAndSound ()
	{
		run ("click Canvas/MenuPanel/Btn1P", "wait 4", "click Canvas/OptionBtn", "wait 2");
		Assert.Equal (PLTGameState.GS_OPTION, state);
		Assert.Equal (PlayerState.PS_STAND, ninja (-1).ps_state);
		run ("click Canvas/OptionPanel/MusicBtn", "click Canvas/OptionPanel/SoundBtn");
		Assert.Contains ("MusicBtn/Text: Music.Off\nCanvas/OptionPanel/SoundBtn [button]\nCanvas/OptionPanel/SoundBtn/Text: Sound.Off\n", Host.screen ());
		Assert.False (PLTAudio.instance.musicSource.isPlaying);
		PLTAudio.instance.soundSource.Stop ();
		run ("click Canvas/OptionPanel/BackBtn");
		Assert.False (PLTAudio.instance.soundSource.isPlaying);
		Assert.Equal (PLTGameState.GS_PLAYING, state);
		Assert.False (Profile.instance.isMusicOn ());
		Assert.False (Profile.instance.isSoundOn ());
	}

	[Fact]
	public void optionsToggleBackAndNotAfterGameOver ()
	{
		run ("click Canvas/MenuPanel/Btn1P", "wait 4", "click Canvas/OptionBtn", "click Canvas/OptionPanel/MusicBtn", "click Canvas/OptionPanel/MusicBtn", "click Canvas/OptionBtn");
		Assert.True (PLTAudio.instance.musicSource.isPlaying);
		Assert.True (Profile.instance.isMusicOn ());
		Assert.Equal (PLTGameState.GS_PLAYING, state);
		GameManager.instance.gs_state = PLTGameState.GS_GAME_OVER;
		run ("click Canvas/OptionBtn");
		Assert.Equal (PLTGameState.GS_GAME_OVER, state);
		Assert.DoesNotContain ("OptionPanel", Host.screen ());
	}

	[Fact]
	public void reMatchStartsANewMatchAndMenuReturns ()
	{
		run ("click Canvas/MenuPanel/Btn1P", "wait 4", "goal 1", "wait 8", "click Canvas/OptionBtn", "click Canvas/OptionPanel/ReMatchBtn", "wait 1");
		Assert.Equal (PLTGameState.GS_COUNT_DOWN, state);
		Assert.Equal (2, GameManager.instance.numofmatch);
		Assert.Contains ("RightTxt: 0\n", Host.screen ());
		run ("click Canvas/OptionBtn", "click Canvas/OptionPanel/MenuBtn", "wait 0.1");
		Assert.Equal (PLTGameState.GS_MAIN_MENU, state);
		Assert.Contains ("Canvas/MenuPanel/Btn1P [button]", Host.screen ());
		Assert.DoesNotContain ("CtrBtnt", Host.screen ());
		Assert.False (PLTAudio.instance.musicSource.isPlaying);
	}

	[Fact]
	public void unlockedCharacterIsSelectedAndPlaysRight ()
	{
		Profile.instance.ernCoin (CustomPlayer.CHARACTER_PRICE);
		run ("click Canvas/MenuPanel/PlayerBtn", "click Canvas/PlayerPanel/NextBtn", "click Canvas/PlayerPanel/UnlockBtn");
		Assert.True (Profile.instance.isUnlocked (1));
		Assert.Equal (0, Profile.instance.curCoin ());
		Assert.Contains ("Canvas/PlayerPanel/Title: Ninja\n", Host.screen ());
		run ("click Canvas/PlayerPanel/SelectBtn");
		Assert.Contains ("SelectBtn/Text: SELECTED\n", Host.screen ());
		Assert.Equal (1, Profile.instance.getSelectedPlayerIndex ());
		Assert.Equal ("Ninja", GameManager.instance.team2.team_name);
		run ("click Canvas/PlayerPanel/CloseBtn");
		Assert.Contains ("Canvas/MenuPanel/Btn1P [button]", Host.screen ());
	}

	[Fact]
	public void characterPanelStopsAtItsEndsAndRefusesWithoutCoins ()
	{
		run ("click Canvas/MenuPanel/PlayerBtn", "click Canvas/PlayerPanel/PreBtn");
		Assert.Contains ("Title: Rocky\nCanvas/PlayerPanel/PreBtn [button, off]\n", Host.screen ());
		for (int i = 0; i < CustomPlayer.MAX_PLAYER; i++)
			run ("click Canvas/PlayerPanel/NextBtn");
		Assert.Contains ("Title: Zombie\nCanvas/PlayerPanel/PreBtn [button]\nCanvas/PlayerPanel/NextBtn [button, off]\nCanvas/PlayerPanel/UnlockBtn [button]\n", Host.screen ());
		Profile.instance.ernCoin (CustomPlayer.CHARACTER_PRICE - 1);
		run ("click Canvas/PlayerPanel/UnlockBtn");
		Assert.Contains ("Canvas/NotEnoughCoinPanel/Txt", Host.screen ());
		Assert.False (Profile.instance.isUnlocked (6));
		Assert.Equal (CustomPlayer.CHARACTER_PRICE - 1, Profile.instance.curCoin ());
		run ("click Canvas/NotEnoughCoinPanel/CloseBtn");
		Assert.DoesNotContain ("NotEnoughCoinPanel", Host.screen ());
	}

	[Fact]
	public void watchedAdPaysThirtyCoins ()
	{
		run ("click Canvas/MenuPanel/PlayerBtn", "click Canvas/PlayerPanel/MyCoin");
		Assert.Equal (30, Profile.instance.curCoin ());
		Assert.Contains ("MyCoin/Text: My coin [30]\n", Host.screen ());
		Assert.Contains ("You have earned [30] Coins You have got total [30] coins\n", Host.screen ());
		run ("click Canvas/RewardCompletePanel/CloseBtn");
		Assert.DoesNotContain ("RewardCompletePanel", Host.screen ());
	}

	[Fact]
	public void rateYesOpensTheStoreAndLaterCloses ()
	{
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		UIManager.instance.showRatePanel ();
		run ("click Canvas/RatePanel/YesBtn");
		Assert.True (Profile.instance.isRate ());
		Assert.Contains ("OpenURL https://play.google.com/store/apps/details?id=" + PLTConst.ANDROID_APP_ID, output.ToString ());
		UIManager.instance.showRatePanel ();
		run ("click Canvas/RatePanel/LateBtn");
		Assert.DoesNotContain ("RatePanel", Host.screen ());
	}

	[Fact]
	public void profileKeepsItsValuesInPlayerPrefs ()
	{
		Profile profile = Profile.instance;
		profile.ernCoin (40);
		profile.ernCoin (-15);
		profile.unlock (3);
		profile.selectedPlayerIndex (3);
		profile.winBot ();
		profile.setSound (false);
		profile.setMusic (false);
		Assert.Equal (25, profile.curCoin ());
		Assert.True (profile.isUnlocked (3));
		Assert.Equal (3, profile.getSelectedPlayerIndex ());
		Assert.Equal (1, profile.getWinBotNum ());
		Assert.False (profile.isSoundOn () || profile.isMusicOn ());
		PlayerPrefs.DeleteAll ();
		profile.unlock (0);
		Assert.Equal (0, profile.curCoin () + profile.getSelectedPlayerIndex () + profile.getWinBotNum ());
		Assert.False (profile.isUnlocked (3) || profile.isRate ());
		Assert.True (profile.isSoundOn () && profile.isMusicOn ());
	}

	[Fact]
	public void fieldPiecesMove ()
	{
		run ("wait 0.1");
		Ball ball = Object.FindObjectsOfType<Ball> () [0];
		ball.kick ();
		Assert.Equal (ball.v2, ball.GetComponent<Rigidbody2D> ().totalForce);
		Fan fan = Object.FindObjectsOfType<Fan> () [0];
		fan.setupWave ();
		Follower camera = Object.FindObjectsOfType<Follower> ().Single ();
		camera.target.transform.position = new Vector3 (10, 0, 0);
		camera.onFollow ();
		run ("wait 1.3");
		Assert.Equal ("jump", fan.animator.lastTrigger);
		Assert.Equal (camera.speed * 1.3f, camera.transform.position.x, 2);
		run ("wait 3", "wait 7");
		Assert.Equal ("stand", fan.animator.lastTrigger);
		Rotator rotator = Object.FindObjectsOfType<Rotator> ().Single ();
		Assert.InRange (rotator.transform.localRotation.eulerAngles.z, -101, 101);
		Assert.True (rotator.speed < 0);
	}

	[Fact]
	public void playerLandsAndKicksAgainAfterAQuarterSecond ()
	{
		run ("click Canvas/MenuPanel/Btn2P", "wait 4", "click Canvas/BntCtrPanel/CtrBtnt2");
		Ninja right = ninja (1);
		float kick = right.shoe.totalForce.x;
		run ("click Canvas/BntCtrPanel/CtrBtnt2");
		Assert.Equal (kick, right.shoe.totalForce.x);
		run ("wait 0.26", "click Canvas/BntCtrPanel/CtrBtnt2");
		Assert.Equal (2 * kick, right.shoe.totalForce.x);
		Assert.Equal (PlayerState.PS_JUMP, right.ps_state);
		run ("land");
		Assert.Equal (PlayerState.PS_STAND, right.ps_state);
	}

	[Fact]
	public void countDownRestartsWhenItExpires ()
	{
		Time.deltaTime = 0.5f;
		PLTCDown countDown = new PLTCDown (1.0f);
		Assert.False (countDown.expire ());
		Assert.True (countDown.expire ());
		Assert.Equal (1, countDown.roundInt ());
		Assert.False (countDown.expire ());
		Assert.True (countDown.expire ());
	}

}
