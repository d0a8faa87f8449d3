// A plain stand-in for the Unity engine's scene manager; the host builds each scene through sceneBuilder.
using System;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		/// <summary>The host's hook: builds the named scene in code.</summary>
		public static Action<string> sceneBuilder;

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;

		public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
	}
}
