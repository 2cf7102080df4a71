/*
 * Base UI class. Its rating action records the rating in the profile before opening the store page
 * for the app's id.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class PLTUIManager : MonoBehaviour
{
	

	public void rateUs ()
	{
		Profile.instance.setRate ();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=" + PLTConst.ANDROID_APP_ID);
	}

}
