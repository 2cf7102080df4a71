/*
 * Stores the audio switches and the rating flag in a PLTData store named "Data". Profile extends
 * it with game-specific values.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PLTProfile
{

	public PLTProfile ()
	{
		data = new PLTData ("Data");
	}

	protected PLTData data = null;

	private const string SOUND = "SOUND_ON";
	private const string MUSIC = "MUSIC_ON";

	public bool isSoundOn ()
	{
		return data.getBool (SOUND);
	}

	public void setSound (bool on)
	{
		data.setBool (SOUND, on);
	}

	public bool isMusicOn ()
	{
		return data.getBool (MUSIC);
	}

	public void setMusic (bool on)
	{
		data.setBool (MUSIC, on);
	}

	private const string RATE = "RATE";

	public bool isRate ()
	{
		// The rating is stored as an int, and only the value 1 counts as rated.
		return data.getInt (RATE) == 1;
	}

	public void setRate ()
	{
		data.setInt (RATE, 1);
	}

	public void rateYes ()
	{
		setRate ();
	}
}
