// Stand-in for Unity's Input, Screen, Time and Application: the host sets the mouse for a frame
// and learns of Application.Quit through the quitting event.
using System;

namespace UnityEngine
{
	public static class Input
	{
		public static Vector3 mousePosition { get; set; }

		/// <summary>
		/// Set by the host for one frame; the player loop clears it at the frame's end.
		/// </summary>
		public static bool leftButtonDown;

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && leftButtonDown;
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 800;
	}

	public static class Time
	{
		public static float deltaTime { get { return 0.02f; } }
	}

	public static class Application
	{
		public static event Action quitting;

		public static void Quit ()
		{
			quitting?.Invoke ();
		}
	}
}
