// Stand-in for the Unity engine's scene management (UnityEngine.SceneManagement) and events
// (UnityEngine.Events). LoadScene hands the name to the example host, which loads it after the frame.
// UnityEngine.UI, UnityEngine.EventSystems and UnityEngine.Advertisements are empty: only the usings compile.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public bool isLoaded;

		public GameObject[] GetRootGameObjects()
		{
			return Player.objects.Where(o => o.transform.parent == null).ToArray();
		}
	}

	public static class SceneManager
	{
		public static void LoadScene(string scene_name)
		{
			Player.pending_scene = scene_name;
		}

		public static Scene GetActiveScene()
		{
			return new Scene { name = Player.scene_name, isLoaded = true };
		}

		public static Scene GetSceneByName(string scene_name)
		{
			return new Scene { name = scene_name, isLoaded = scene_name == Player.scene_name };
		}
	}
}

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		readonly List<Action> listeners = new List<Action>();

		public void AddListener(Action call) { listeners.Add(call); }

		public void Invoke()
		{
			foreach(Action call in listeners.ToList()) call();
		}
	}
}

// A namespace with no type does not exist for the compiler, so each holds one empty marker.
namespace UnityEngine.UI { public static class Marker { } }
namespace UnityEngine.EventSystems { public static class Marker { } }
namespace UnityEngine.Advertisements { public static class Marker { } }
