/*
 * Controls one player. jump pushes the body upward and swings the shoe. The shoe kick can repeat
 * only after a short cooldown, and a new jump needs onGround, which Pendulum calls on landing,
 * unless the stuck timer forces it. The player starts stopped, and Team-level calls to onResume
 * and onStop gate every action. In auto mode FixedUpdate jumps each time a timer expires, which
 * turns the player into a bot.
 */
using UnityEngine;

public class Ninja : PLTPlayer
{

	public bool auto = false;

	public Rigidbody2D affectBody;
	public Rigidbody2D shoe;
	/// <summary>
	/// These are force magnitudes passed to AddForce, for the body's jump and the shoe's kick.
	/// </summary>
	public float JUMP_VAL = 5000;
	public float KICK_VAL = 2000;
	public bool mutex = true;

	public bool canKick = true;
	public float speed = 1.0f;
	PLTCDown limitShoot = new PLTCDown (1.0f);
	PLTCDown kickTime = new PLTCDown (0.25f);

	/// <summary>
	/// Fallback timer. When it expires the player is treated as landed, so one that never touches
	/// the ground can still jump again.
	/// </summary>
	PLTCDown resolveStuck = new PLTCDown (7.5f);
	PLTCDown resetGround = new PLTCDown (5.0f);

	// Use this for initialization
	void Start ()
	{
		ps_state = PlayerState.PS_STOP;

		// speed serves as the auto-jump interval in seconds. Lower values make the bot jump more
		// often.
		limitShoot = new PLTCDown (speed);
	}



	// Update is called once per frame
	void FixedUpdate ()
	{

		if (resolveStuck.expire ()) {
		
			onGround ();
		}
		// Re-arms the kick once the 0.25 s cooldown expires.
		if (!canKick) {
		
			if (kickTime.expire ()) {
				canKick = true;
			}
		}

		if (auto) {
			if (limitShoot.expire ()) {
				jump ();
				return;
			}
		}

	}

	public void onClickBtnCtr ()
	{
	}

	/// <summary>
	/// A stopped player stays stopped. Otherwise landing allows another jump and another kick.
	/// </summary>
	public void onGround ()
	{
		if (ps_state == PlayerState.PS_STOP)
			return;
		ps_state = PlayerState.PS_STAND;
		canKick = true;
	}

	public void onStop ()
	{
		ps_state = PlayerState.PS_STOP;
	}

	public void onResume ()
	{

		ps_state = PlayerState.PS_STAND;
	}

	/// <summary>
	/// The kick is tried even while the player is in the air. Only a standing player also jumps and
	/// plays the sound.
	/// </summary>
	public void jump ()
	{

		if (GameManager.instance.gs_state != PLTGameState.GS_PLAYING)
			return;
		if (ps_state == PlayerState.PS_STOP)
			return;
		kick ();
		if (ps_state == PlayerState.PS_STAND) {
		
			affectBody.AddForce (affectBody.transform.up * JUMP_VAL);
			ps_state = PlayerState.PS_JUMP;

			if (mutex)
				PLTAudio.instance.jumpSound ();
		}



	}

	private void kick ()
	{
		if (ps_state == PlayerState.PS_STOP)
			return;
		if (!canKick)
			return;

		shoe.AddForce (shoe.transform.right * KICK_VAL);
		canKick = false;
	}

	/// <summary>
	/// Chooses one of three bot jump intervals (0.50, 0.65 or 0.75 s) at random, so bot difficulty
	/// varies from match to match.
	/// </summary>
	public void onAuto ()
	{
		auto = true;

		int rd = Random.Range (0, 3);
		if (rd == 0)
			speed = 0.50f;
		else if (rd == 1)
			speed = 0.65f;
		else
			speed = 0.75f;
		
		limitShoot = new PLTCDown (speed);
	}
}
