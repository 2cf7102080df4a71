/*
 * Animates one spectator in a goal celebration. setupWave arms it with random delays. Update then
 * waits through the pre-jump delay, triggers the jump animation, waits through the jump time, and
 * returns the fan to standing, where it stays until the next setupWave.
 */
using UnityEngine;

public class Fan : MonoBehaviour {

	public Animator animator;
	 enum STATE{ST_PRE = 1,ST_JUMP = 2,ST_STAND = 3}
	STATE state = STATE.ST_STAND;

	PLTCDown jumpTime = new PLTCDown(3.0f);
	PLTCDown preTime = new PLTCDown(1.5f);


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		switch(state){
		case STATE.ST_STAND:
			break;

		case STATE.ST_PRE:
			
			// Nothing happens in ST_PRE until the pre-jump countdown reports that it has expired.
			if (preTime.expire ()) {
				jump ();
			}
			break;

		case STATE.ST_JUMP:
			
			if (jumpTime.expire ()) {
				stand ();
			}
			break;
		}

	}

	public void jump(){
		animator.SetTrigger ("jump");
		state = STATE.ST_JUMP;

	}

	public void stand(){
		animator.SetTrigger ("stand");
		state = STATE.ST_STAND;
	}

	public void setupWave(){

		// Random.Range with ints excludes the upper bound, so the fan waits 0.50 to 1.24 s before
		// jumping and keeps jumping for 1.00 to 2.99 s. The random values make the spectators jump
		// out of step with one another.
		preTime = new PLTCDown (Random.Range (50, 125)/100f);
		jumpTime = new PLTCDown (Random.Range (100, 300)/100f);
		state = STATE.ST_PRE;
	}


}
