using UnityEngine;

public class PLTAudio : MonoBehaviour
{

	public static PLTAudio instance = null;

	public AudioSource musicSource;
	public AudioSource soundSource;

	public AudioClip[] musicClips;
	public AudioClip clickClip;
	public AudioClip unlockClip;
	public AudioClip startClip;
	public AudioClip goalClip;
	public AudioClip jumpClip;

	public bool musicOn;
	public bool soundOn;

	void Awake ()
	{
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
		}

		DontDestroyOnLoad (this.gameObject);

		musicOn = Profile.instance.isMusicOn ();
		soundOn = Profile.instance.isSoundOn ();
	}

	public void playMusic ()
	{
		if (musicOn)
			musicSource.Play ();
	}

	public void stopMusic ()
	{
		musicSource.Stop ();
	}

	public void randomMusic ()
	{
		musicSource.clip = musicClips [Random.Range (0, musicClips.Length)];
		playMusic ();
	}

	void playSound (AudioClip clip)
	{
		if (soundOn)
			soundSource.PlayOneShot (clip);
	}

	public void onClickBtn ()
	{
		playSound (clickClip);
	}

	public void unlock ()
	{
		playSound (unlockClip);
	}

	public void startSound ()
	{
		playSound (startClip);
	}

	public void goadSound ()
	{
		playSound (goalClip);
	}

	public void jumpSound ()
	{
		playSound (jumpClip);
	}

}
