/*
 * Reads one command per input line, parses the numbers after the command word with the invariant
 * culture, and dispatches on the command word and the word count to the scene's components. Every
 * branch except quit and help runs frames before it prints what changed. The loop ends at end of
 * input or when the quitting event clears the flag.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Plays the engine's part: builds the scene, runs the player loop and turns each typed command
/// into a mouse click or a UI event, then prints what changed.
/// </summary>
public static class Program
{
	const string Help = "commands: click C R | red V | green V | blue V | tap | mouse X Y | menu | quit";

	public static void Main ()
	{
		bool running = true;
		Application.quitting += () => running = false;
		Scene scene = new Scene ();
		Engine.Frame ();
		Console.Write (scene.Draw ());
		Console.WriteLine (Help);
		string line;
		while (running && (line = Console.ReadLine ()) != null) {
			string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			float[] number = new float[word.Length];
			for (int i = 1; i < word.Length; i++) {
				// A word that fails to parse leaves 0, so "red x" sets red to 0. Index 0 holds the
				// command word and always stays 0.
				float.TryParse (word [i], NumberStyles.Float, CultureInfo.InvariantCulture, out number [i]);
			}
			// Gives 0, 1 or 2 for "red", "green" or "blue" with exactly one argument, so "green
			// 0.5" gives 1. The same index then picks both the setter and the label.
			int slider = word.Length == 2 ? Array.IndexOf (new[] { "red", "green", "blue" }, word [0]) : -1;
			if (slider >= 0) {
				new Action<float>[] { scene.lightColor.SetRed, scene.lightColor.SetGreen, scene.lightColor.SetBlue } [slider] (number [1]);
				scene.sliderLabels [slider].UpdateLabel (number [1]);
				Engine.Frame ();
				Console.WriteLine ("light " + scene.lightColor.GetComponent<Light> ().color + ", label " + word [0] + ": " + scene.sliderLabels [slider].GetComponent<UnityEngine.UI.Text> ().text);
			} else if (word.Length == 3 && word [0] == "click") {
				scene.Click ((int)number [1], (int)number [2]);
				Console.Write (scene.Draw ());
			} else if (word.Length == 1 && word [0] == "tap") {
				scene.sphereColor.OnPointerClick (new PointerEventData ());
				Engine.Frame ();
				Console.WriteLine ("sphere " + scene.sphereColor.GetComponent<Renderer> ().material.color);
			} else if (word.Length == 3 && word [0] == "mouse") {
				Input.mousePosition = new Vector3 (number [1], number [2], 0f);
				// At the stub's fixed 0.02 s per frame, 300 frames make six seconds, which gives
				// the tilt time to settle.
				for (int i = 0; i < 300; i++) {
					Engine.Frame ();
				}
				Console.WriteLine ("panel rotation " + scene.panel.transform.localRotation);
			} else if (word.Length == 1 && word [0] == "menu") {
				scene.panel.GetComponent<ActiveStateToggler> ().ToggleActive ();
				Engine.Frame ();
				Console.WriteLine ("panel active " + scene.panel.activeSelf);
			} else if (word.Length == 1 && word [0] == "quit") {
				scene.applicationManager.Quit ();
			} else {
				Console.WriteLine (Help);
			}
		}
	}
}
