// Stand-in for the Unity engine (not Unity's code): scene loading (by name; nothing is read from disk).
//
// Host API: SceneManager.sceneLoader, when set, builds the named scene after a load.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		static string active = "Main";
		static string pending;
		// Host: builds the objects of the scene that was loaded.
		public static Action<string> sceneLoader;

		public static Scene GetActiveScene() { return new Scene { name = active }; }

		// At the end of the frame every object not kept by DontDestroyOnLoad goes.
		public static void LoadScene(string sceneName)
		{
			Debug.Log("[LoadScene] " + sceneName);
			pending = sceneName;
		}

		internal static void FinishLoad()
		{
			if (pending == null)
			{
				return;
			}
			active = pending;
			pending = null;
			foreach (GameObject g in World.objects.Where(o => o.transform.parent == null && !o.keepOnLoad).ToArray())
			{
				World.DestroyNow(g);
			}
			sceneLoader?.Invoke(active);
		}

		internal static void Reset()
		{
			active = "Main";
			pending = null;
		}
	}
}
