// Host side of the engine stand-in: the scenes registered by name, loading one, and stepping frames
// (coroutines whose wait has passed, Start before the first Update, then Update) on the active objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 60f;
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		public static void Register(string scene, Action build)
		{
			scenes[scene] = build;
		}

		/// <summary>Destroys what DontDestroyOnLoad did not keep and builds the named scene.</summary>
		public static void Load(string scene)
		{
			if (!scenes.ContainsKey(scene)) {
				Debug.Log("Scene '" + scene + "' couldn't be loaded");
				return;
			}
			objects.RemoveAll(o => !kept.Contains(o));
			scenes[scene]();
		}

		public static void Frame()
		{
			Time.deltaTime = FrameTime * Time.timeScale;
			foreach (MonoBehaviour script in Live()) {
				script.Resume(Time.deltaTime);
			}
			foreach (MonoBehaviour script in Live().Where(s => !s.started)) {
				script.Wake();
				script.started = true;
				script.Call("Start", null);
			}
			foreach (MonoBehaviour script in Live().Where(s => s.started)) {
				script.Call("Update", null);
			}
		}

		/// <summary>Runs frames for the given seconds.</summary>
		public static void Wait(float seconds)
		{
			for (int frame = (int)Math.Round(seconds / FrameTime); frame > 0; frame--) {
				Frame();
			}
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			foreach (GameObject o in objects.ToList()) {
				foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>().ToList()) {
					if (o.activeSelf && objects.Contains(o) && o.components.Contains(script)) {
						yield return script;
					}
				}
			}
		}
	}
}
