/*
 * Scores a goal when a ball enters this trigger. It starts the fans' wave, pauses both teams,
 * shows the goal text, halves the game speed and hands GameManager the goal state. The object's
 * name decides which side scores.
 */
using UnityEngine;

public class Goal : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	private void OnTriggerEnter2D(Collider2D other) {

		// Goals count only during play or while the option panel is open, so a ball that rolls in
		// during the countdown or the celebration is ignored.
		if (GameManager.instance.gs_state != PLTGameState.GS_PLAYING
		 &&	GameManager.instance.gs_state != PLTGameState.GS_OPTION)
			return;

		if (other.gameObject.CompareTag ("BALL_TAG")) {

			GameManager.instance.goalCnt++;

			GameObject[] fans = GameObject.FindGameObjectsWithTag ("FAN_TAG");

			foreach (GameObject f in fans) {
			
				f.SendMessage ("setupWave");
			}

			
			PLTAudio.instance.goadSound ();
			GameManager.instance.gs_state = PLTGameState.GS_GOAL;
			GameManager.instance.onStop ();
			UIManager.instance.showGoal ();
			Time.timeScale = 0.5f;


			// Each goal object awards a point to the opposite team: Goal_1 scores for team 2 and
			// Goal_2 for team 1. A goal with any other name changes no score.
			if (this.name.Equals ("Goal_1")) {
				
				GameManager.instance.t2Score++;
			} else if (this.name.Equals ("Goal_2")) {
				
				GameManager.instance.t1Score++;
			}
		}
	}
}
