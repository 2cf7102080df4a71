// Stand-in for Unity's UnityEngine.SceneManagement: one field scene, which the host builds; every index loads it.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
	}

	public enum LoadSceneMode { Single, Additive }

	public static class SceneManager
	{
		public static Action<Scene, LoadSceneMode> sceneLoaded;
		public static Action buildScene;

		public static void LoadSceneAsync (int sceneBuildIndex)
		{
			foreach (GameObject go in GameObject.all.Where (go => go.transform.parent == null && !go.kept).ToArray ())
				Object.Destroy (go);
			buildScene ();
			sceneLoaded?.Invoke (new Scene (), LoadSceneMode.Single);
		}
	}
}
