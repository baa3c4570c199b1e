// Stand-in for what the Unity engine itself does with a loaded scene (no Unity API): it keeps
// the scene's objects and runs the player loop, one frame at each call of Frame by the host.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal static readonly HashSet<Object> destroyed = new HashSet<Object> ();

		/// <summary>
		/// Unloads the scene, so that a new one can be built.
		/// </summary>
		public static void Clear ()
		{
			scene.Clear ();
			destroyed.Clear ();
		}

		/// <summary>
		/// Start once before the first Update of each active behaviour, then Update on every
		/// active behaviour, then the frame's destroys. An exception is logged, as the engine does.
		/// </summary>
		public static void Frame ()
		{
			List<MonoBehaviour> behaviours = scene.Where (g => g.activeSelf)
				.SelectMany (g => g.components).OfType<MonoBehaviour> ().ToList ();
			foreach (MonoBehaviour b in behaviours.Where (b => !b.started)) {
				b.started = true;
				Call (b, "Start");
			}
			foreach (MonoBehaviour b in behaviours) {
				Call (b, "Update");
			}
			scene.RemoveAll (destroyed.Contains);
			destroyed.Clear ();
			Input.leftButtonDown = false;
		}

		static void Call (MonoBehaviour behaviour, string message)
		{
			MethodInfo method = behaviour.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				method?.Invoke (behaviour, null);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine (e.InnerException);
			}
		}
	}
}
