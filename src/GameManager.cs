/*
 * Runs the match flow as a state machine on top of PLTGameManager. Each frame it checks gs_state:
 * a new match resets the scores and moves into round setup, and round setup rebuilds both teams,
 * picks a ball and starts a countdown. When the countdown ends, the teams are released and play
 * begins. Goal sets the goal state, and after a short delay this class either ends the match or
 * reloads the scene for the next round. UIManager and Goal write gs_state and the scores directly,
 * so they share this state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : PLTGameManager
{

	/// <summary>
	/// Singleton that other scripts reach through GameManager.instance. Awake assigns it.
	/// </summary>
	public static GameManager instance = null;

	/// <summary>
	/// Counts the matches started in this session. It is used to hold back the rating prompt until
	/// the third match.
	/// </summary>
	public int numofmatch;

	public int game_mode = PLTConst.MODE_1P;

	public Team team1;
	public Team team2;
	public int leftCharacter;
	public int rightCharacter;
	public const int MAX_SCORE = 5;
	public int t1Score;
	public int t2Score;

	public GameObject curBall;
	public int goalCnt;

	/// <summary>
	/// Sets how long the goal celebration lasts before the score is applied to play.
	/// </summary>
	PLTCDown goalTime = new PLTCDown (2.0f);
	PLTCDown countDown = new PLTCDown (3.5f);


	/// <summary>
	/// Hides every ball in the scene and shows the one at a random index from 0 to 4. That ball
	/// becomes curBall, which the countdown later releases.
	/// </summary>
	public void randBall ()
	{
		GameObject[] go = GameObject.FindGameObjectsWithTag ("BALL_TAG");
		int i = Random.Range (0, 5);
		for (int j = 0; j < go.Length; j++) {
			go [j].SetActive (false);
			if (j == i) {
				curBall = go [i];
				curBall.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Tears down the old teams before building new left and right teams, so repeated rounds or a
	/// new character pick do not leave the previous players active.
	/// </summary>
	public void initTeam ()
	{

		if (team1 != null) {
			team1.onDestroy ();
		}
		if (team2 != null) {
			team2.onDestroy ();
		}
		team1 = new Team (Team.TEAM_LEFT);
		team2 = new Team (Team.TEAM_RIGHT);
	}

	public void onStop ()
	{
		team1.onStop ();
		team2.onStop ();
	}


	public void onClickPlayBtn1 ()
	{
		team1.onClickBnt ();
	}

	public void onClickPlayBtn2 ()
	{
		team2.onClickBnt ();
	}


	void Awake ()
	{
		// Keeps only the first instance. It persists across scene loads, so the match state
		// survives each reload between rounds.
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
		}

		SceneManager.sceneLoaded += SceneLoadNotify;
		DontDestroyOnLoad (this.gameObject);
	}


	protected override void PLTStart ()
	{
		PLTLogger.Conso ("Init Team");

	}

	protected override void PLTUpdate ()
	{
		switch (gs_state) {

		case PLTGameState.GS_LOADING:
			break;

		case PLTGameState.GS_SPLASH:
			break;

		case PLTGameState.GS_LOAD_SCENE:

			if (isSceenLoaded) {

				gs_state = gs_next;
			}

			break;


		case PLTGameState.GS_MAIN_MENU:
			PLTAudio.instance.stopMusic ();

			break;

		case PLTGameState.GS_OPTION:
			break;

		// Runs for one frame per match. It resets the scores, rolls characters for both sides, and
		// restarts the 3.5 s countdown before handing off to round setup.
		case PLTGameState.GS_INIT_MATCH:

			numofmatch++;

			t1Score = 0;
			t2Score = 0;
			leftCharacter = Random.Range (0, CustomPlayer.MAX_PLAYER);
			rightCharacter = Random.Range (0, CustomPlayer.MAX_PLAYER);
			countDown = new PLTCDown (3.5f);
			gs_state = PLTGameState.GS_INIT_GAME;
			PLTAudio.instance.randomMusic ();
			break;
		
		case PLTGameState.GS_INIT_GAME:

			// Runs at the start of every round, including the rounds after a scene reload. It
			// rebuilds the teams, rebinds the control buttons, shows the current score and picks a
			// new ball.
			PLTAds.instance.loadInterstial ();
			initTeam ();
			UIManager.instance.initPlayButton ();
			UIManager.instance.updateScore (t1Score, t2Score);

			randBall ();

			gs_state = PLTGameState.GS_COUNT_DOWN;
			break;
		
		case PLTGameState.GS_INTRO:
			break;


		case PLTGameState.GS_COUNT_DOWN:

			// Shows the rounded remaining countdown on every frame until it expires.
			UIManager.instance.showCountDown (countDown.roundInt ());


			if (countDown.expire ()) {


				PLTAudio.instance.startSound ();
				UIManager.instance.hideCountDown ();
				team1.onResume ();
				team2.onResume ();

				// In single-player mode the left team plays automatically, which leaves the right
				// team to the human player.
				if (game_mode == PLTConst.MODE_1P)
					team1.onAuto ();

				// Until now the ball is kinematic and does not move. Turning that off at kickoff
				// hands it to the physics engine.
				curBall.GetComponent<Rigidbody2D> ().isKinematic = false;
				gs_state = PLTGameState.GS_PLAYING;
			}

			break;

		case PLTGameState.GS_PLAYING:

			break;


		// Sends onFollow to the main camera on every frame of the celebration, so the camera
		// tracks the ball.
		case PLTGameState.GS_GOAL:

			GameObject.Find ("Main Camera").SendMessage ("onFollow");
	

			if (goalTime.expire ()) {
				PLTAds.instance.showInterstial ();

				// Goal slowed time to half speed. Normal speed is restored before the next step.
				Time.timeScale = 1.0f;
				UIManager.instance.hideGoal ();
				UIManager.instance.updateScore (t1Score, t2Score);

				// A match ends when either side reaches exactly MAX_SCORE. For example, a 5–3
				// score ends the match, while 4–3 reloads the scene and keeps playing.
				if (t1Score == MAX_SCORE || t2Score == MAX_SCORE) {
					gs_state = PLTGameState.GS_GAME_OVER;
					// The rating prompt appears only when the right side wins, at least three
					// matches have started, and the player has not rated yet.
					if (t1Score < t2Score && numofmatch >= 3 && !Profile.instance.isRate ()) {
						UIManager.instance.showRatePanel ();
					}

					Profile.instance.opponentTeam = Profile.instance.randUnlockTeam ();
					string win = (t1Score > t2Score) ? team1.team_name : team2.team_name;
					// In 1P mode the bot is the left team, so a lower left score means the human
					// beat the bot. That win is counted and earns 10 coins.
					if (game_mode == PLTConst.MODE_1P && t1Score < t2Score) {
						//win with bot

						Profile.instance.winBot ();
						Profile.instance.ernCoin (10);
					}
					UIManager.instance.showOverPanel (win);

				} else {
					// Reloads the scene whose build index matches GS_INIT_GAME. Once the load
					// finishes, the machine enters round setup with the scores kept.
					loadScene (PLTGameState.GS_INIT_GAME);
				}
			}


			break;


		case PLTGameState.GS_PAUSE:

			break;
		case PLTGameState.GS_RESUME:

			break;


		case PLTGameState.GS_GAME_OVER:

			PLTAudio.instance.stopMusic ();

			break;
		
		// UIManager sets this state along with gs_next to ask for a scene change. The load itself
		// starts here.
		case PLTGameState.GS_SCENE_TRANSIT:

			loadScene (gs_next);
			break;


		}
	}
	
}
