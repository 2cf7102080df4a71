using UnityEngine;
using UnityEngine.Advertisements;

public class PLTAds : MonoBehaviour
{

	public static PLTAds instance = null;

	const string INTERSTITIAL_ID = "video";
	const string REWARDED_ID = "rewardedVideo";

	void Awake ()
	{
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
		}

		DontDestroyOnLoad (this.gameObject);
	}

	public void loadInterstial ()
	{
		Advertisement.Load (INTERSTITIAL_ID);
	}

	public void showInterstial ()
	{
		if (Advertisement.IsReady (INTERSTITIAL_ID))
			Advertisement.Show (INTERSTITIAL_ID);
	}

	public void ShowRewardedAdUnity ()
	{
		Advertisement.Load (REWARDED_ID);
		Advertisement.Show (REWARDED_ID, new ShowOptions { resultCallback = handleShowResult });
	}

	void handleShowResult (ShowResult result)
	{
		if (result == ShowResult.Finished)
			UIManager.instance.rewardComplete ();
	}

}
