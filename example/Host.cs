// The host: does Unity's part for the game in a console. It builds the scene, runs 50 frames a second and
// turns typed commands into clicks and contacts.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{

	public const float FRAME = 0.02f;
	static GameObject[] kept = new GameObject[0];

	public static void Main ()
	{
		start ();
		Console.Write (screen ());
		for (string line; (line = Console.ReadLine ()) != null;) {
			run (line.Trim ());
			Console.Write (screen ());
		}
	}

	// Builds what the game keeps across scene loads, registers the characters, loads the field and runs one frame.
	public static void start ()
	{
		foreach (GameObject go in kept)
			Object.Destroy (go);
		GameManager.instance = null;
		UIManager.instance = null;
		PLTAudio.instance = null;
		PLTAds.instance = null;
		Time.timeScale = 1;

		GameObject manager = new GameObject ("GameManager");
		manager.AddComponent<GameManager> ();

		GameObject audio = new GameObject ("PLTAudio");
		PLTAudio sound = audio.AddComponent<PLTAudio> ();
		sound.musicSource = audio.AddComponent<AudioSource> ();
		sound.soundSource = audio.AddComponent<AudioSource> ();
		sound.musicClips = new[] { new AudioClip (), new AudioClip () };
		sound.clickClip = sound.unlockClip = sound.startClip = sound.goalClip = sound.jumpClip = new AudioClip ();

		GameObject ads = new GameObject ("PLTAds");
		ads.AddComponent<PLTAds> ();

		GameObject canvas = new GameObject ("Canvas");
		UIManager ui = canvas.AddComponent<UIManager> ();
		GameObject menu = child (canvas, "MenuPanel");
		button (menu, "Btn1P", ui.onClickBtn1P);
		button (menu, "Btn2P", ui.onClickBtn2P);
		button (menu, "PlayerBtn", ui.openPlayerPanel);
		GameObject option = child (canvas, "OptionPanel");
		button (option, "MusicBtn", ui.onClickMusicBtn, "");
		button (option, "SoundBtn", ui.onClickSoundBtn, "");
		button (option, "BackBtn", ui.onClickBack);
		button (option, "ReMatchBtn", ui.onClickReMatch);
		button (option, "MenuBtn", ui.onClickMenu);
		GameObject over = child (canvas, "OverPanel");
		text (over, "Txt", "");
		button (over, "ReMatchBtn", ui.onClickReMatch);
		button (over, "MenuBtn", ui.onClickMenu);
		GameObject score = child (canvas, "ScorePanel");
		text (score, "LeftTxt", "0");
		text (score, "RightTxt", "0");
		GameObject control = child (canvas, "BntCtrPanel");
		button (control, "CtrBtnt1", null);
		button (control, "CtrBtnt2", null);
		button (canvas, "OptionBtn", ui.showOption);
		text (canvas, "CountDownTxt", "");
		text (canvas, "GoalTxt", "GOAL");

		GameObject panel = child (canvas, "PlayerPanel");
		CustomPlayer player = panel.AddComponent<CustomPlayer> ();
		player.img = child (panel, "Img").AddComponent<Image> ();
		player.title = text (panel, "Title", "");
		player.preBtn = button (panel, "PreBtn", player.onClickPre);
		player.nextBtn = button (panel, "NextBtn", player.onClickNext);
		player.selectBtn = button (panel, "SelectBtn", player.selectedPlayer, "");
		player.unlockBtn = button (panel, "UnlockBtn", player.onClickUnlockBtn);
		player.myCoin = button (panel, "MyCoin", player.onClickErnCoin, "");
		player.cominSoon = text (panel, "ComingSoon", "Coming soon");
		player.winBotTxt = text (panel, "WinBotTxt", "");
		button (panel, "CloseBtn", ui.closePlayerPanel);
		for (int i = 0; i < CustomPlayer.MAX_PLAYER; i++) {
			player.playerIcons [i] = new Sprite ();
			string name = player.getUnlockName (i);
			Resources.prefabs [name] = () => ninja (name);
		}

		GameObject rate = child (canvas, "RatePanel");
		button (rate, "YesBtn", ui.rateYes);
		button (rate, "LateBtn", ui.rateLate);
		GameObject reward = child (canvas, "RewardCompletePanel");
		text (reward, "Txt", "");
		button (reward, "CloseBtn", ui.closeRewardCompletePanel);
		GameObject noCoin = child (canvas, "NotEnoughCoinPanel");
		text (noCoin, "Txt", "Not enough coins");
		button (noCoin, "CloseBtn", ui.closeNotEnoughCoinPanel);

		kept = new[] { manager, audio, ads, canvas };
		SceneManager.buildScene = field;
		SceneManager.LoadSceneAsync (0);
		GameObject.runFrame (FRAME);
	}

	// The field scene, built at each load.
	static void field ()
	{
		new GameObject ("Main Camera").AddComponent<Follower> ().speed = 5;
		for (int i = 0; i < 5; i++) {
			GameObject ball = new GameObject ("Ball" + i) { tag = "BALL_TAG" };
			ball.AddComponent<Ball> ().v2 = new Vector2 (300, 300);
			ball.AddComponent<Rigidbody2D> ().isKinematic = true;
			ball.AddComponent<Collider2D> ();
		}
		new GameObject ("Goal_1").AddComponent<Goal> ();
		new GameObject ("Goal_2").AddComponent<Goal> ();
		for (int i = 0; i < 3; i++) {
			GameObject fan = new GameObject ("Fan" + i) { tag = "FAN_TAG" };
			fan.AddComponent<Fan> ().animator = fan.AddComponent<Animator> ();
		}
		new GameObject ("Rotator").AddComponent<Rotator> ();
		new GameObject ("Ground") { tag = "PENDULUM_STICK_TAG" };
	}

	// A character's prefab: its body, and a shoe on a pendulum leg.
	static GameObject ninja (string name)
	{
		GameObject root = new GameObject (name);
		Ninja ninja = root.AddComponent<Ninja> ();
		ninja.affectBody = root.AddComponent<Rigidbody2D> ();
		GameObject shoe = child (root, "Shoe");
		ninja.shoe = shoe.AddComponent<Rigidbody2D> ();
		shoe.AddComponent<Pendulum> ();
		return root;
	}

	static GameObject child (GameObject parent, string name)
	{
		GameObject go = new GameObject (name);
		go.transform.SetParent (parent.transform);
		return go;
	}

	static Text text (GameObject parent, string name, string value)
	{
		Text text = child (parent, name).AddComponent<Text> ();
		text.text = value;
		return text;
	}

	static Button button (GameObject parent, string name, Action click, string label = null)
	{
		Button button = child (parent, name).AddComponent<Button> ();
		if (click != null)
			button.onClick.AddListener (click);
		if (label != null)
			text (button.gameObject, "Text", label);
		return button;
	}

	// click PATH, wait SECONDS, goal N, land
	public static void run (string command)
	{
		string[] words = command.Split (' ', 2);
		string arg = words.Length > 1 ? words [1] : "";
		switch (words [0]) {
		case "click":
			Button button = GameObject.Find (arg)?.GetComponent<Button> ();
			if (button != null && button.interactable)
				button.onClick.Invoke ();
			break;
		case "wait":
			for (int i = (int)Math.Round (float.Parse (arg, CultureInfo.InvariantCulture) / FRAME); i > 0; i--)
				GameObject.runFrame (FRAME);
			break;
		case "goal":
			GameObject.Find ("Goal_" + arg)?.SendMessage ("OnTriggerEnter2D", GameManager.instance.curBall?.GetComponent<Collider2D> ());
			break;
		case "land":
			Collision2D ground = new Collision2D { gameObject = GameObject.FindGameObjectWithTag ("PENDULUM_STICK_TAG") };
			foreach (Pendulum pendulum in Object.FindObjectsOfType<Pendulum> ())
				pendulum.gameObject.SendMessage ("OnCollisionEnter2D", ground);
			break;
		default:
			Console.WriteLine ("commands: click PATH, wait SECONDS, goal N, land");
			break;
		}
	}

	// gs_state, then each active Text under the Canvas with its text, and each active Button.
	public static string screen ()
	{
		StringBuilder screen = new StringBuilder ("gs_state: " + GameManager.instance.gs_state + "\n");
		show (GameObject.Find ("Canvas").transform, "Canvas", screen);
		return screen.ToString ();
	}

	static void show (Transform transform, string path, StringBuilder screen)
	{
		if (!transform.gameObject.activeSelf)
			return;
		Text text = transform.GetComponent<Text> ();
		if (text != null)
			screen.AppendLine (path + ": " + text.text.Replace ("\n", " "));
		Button button = transform.GetComponent<Button> ();
		if (button != null)
			screen.AppendLine (path + (button.interactable ? " [button]" : " [button, off]"));
		for (int i = 0; i < transform.childCount; i++)
			show (transform.GetChild (i), path + "/" + transform.GetChild (i).name, screen);
	}

}
