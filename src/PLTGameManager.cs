/*
 * Base state-machine host. It forwards Unity's Start and Update to the virtual PLTStart and
 * PLTUpdate, and tracks the current, next and previous game states. Its scene loading lets
 * subclasses wait for a load to finish.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PLTGameManager : MonoBehaviour
{

	public PLTGameState gs_state = PLTGameState.GS_SPLASH;
	public PLTGameState gs_next;
	public PLTGameState gs_pre;

	protected bool isSceenLoaded = false;

	// Use this for initialization
	void Start ()
	{
		gs_state = PLTGameState.GS_LOADING;

		SceneManager.sceneLoaded += SceneLoadNotify;
		DontDestroyOnLoad (this.gameObject);


		PLTStart ();

	}

	void Update ()
	{
		PLTUpdate ();
	}

	/// <summary>
	/// Set once Unity finishes loading a scene. GameManager's GS_LOAD_SCENE branch polls it before
	/// moving on to gs_next.
	/// </summary>
	protected void SceneLoadNotify (Scene scene, LoadSceneMode mode)
	{
		isSceenLoaded = true;

	}

	/// <summary>
	/// The target state's enum value is also the build index of the scene to load. isSceenLoaded is
	/// cleared first so the state does not advance before the new scene arrives.
	/// </summary>
	protected int loadScene (PLTGameState gs)
	{

		isSceenLoaded = false;
		gs_state = PLTGameState.GS_LOAD_SCENE;
		gs_pre = gs_state;
		gs_next = gs;
		SceneManager.LoadSceneAsync ((int)gs);

		return 0;
	}

	protected virtual void PLTStart ()
	{
		
	}

	protected virtual void PLTUpdate ()
	{

	}

}
