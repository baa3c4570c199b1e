/*
 * Each test builds a fresh scene, whose constructor clears the engine, and drives it with
 * Scene.Click, direct calls and Engine.Frame. It then reads the result back from the text of
 * Scene.Draw. Position and BlackMoves let the rules be checked on small hand-made positions.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>
/// Runs the game in the example's scene through the player loop, as the program joins it.
/// </summary>
public class Tests
{
	static Scene Started ()
	{
		Scene scene = new Scene ();
		Engine.Frame ();
		return scene;
	}

	/// <summary>
	/// White to move on a position given as column, row, cell triples (1 black, -1 white, ±2 king).
	/// </summary>
	static Scene Position (params int[] cells)
	{
		Scene scene = Started ();
		// The grid is indexed [column][row], the same way Draw maps x and z, so the triple 5, 5, 1
		// puts a black man on column 5, row 5.
		int[][] position = Enumerable.Range (0, 10).Select (x => new int[10]).ToArray ();
		for (int i = 0; i < cells.Length; i += 3) {
			position [cells [i]] [cells [i + 1]] = cells [i + 2];
		}
		scene.board.pieces = scene.board.PieceBoard (position);
		scene.board.UpdateBoard ();
		// Black is marked as the mover before EndTurn so that white is to move afterwards, as the
		// summary says.
		scene.board.whiteTurn = scene.board.isWhite = false;
		scene.board.EndTurn ();
		Engine.Frame ();
		return scene;
	}

	static void BlackMoves (Scene scene)
	{
		scene.board.whiteTurn = scene.board.isWhite = false;
		scene.ai.AImove ();
		// Destroy only takes effect at the end of a frame, so without this frame captured pieces
		// would still show in Draw.
		Engine.Frame ();
	}

	static char At (Scene scene, int column, int row)
	{
		return scene.Draw ().Split ('\n') [9 - row] [3 + 2 * column];
	}

	static string Markers (Scene scene)
	{
		string found = "";
		for (int row = 0; row < 10; row++) {
			for (int column = 0; column < 10; column++) {
				found += At (scene, column, row) == '*' ? column + "," + row + " " : "";
			}
		}
		return found.Trim ();
	}

	static int Count (Scene scene, char piece, int fromRow, int toRow)
	{
		return Enumerable.Range (fromRow, toRow - fromRow + 1).Sum (row => Enumerable.Range (0, 10).Count (column => At (scene, column, row) == piece));
	}

	[Fact]
	public void StartPutsWhiteOnRowsZeroToThreeWithNineMoves ()
	{
		Scene scene = Started ();
		Assert.Equal (20, Count (scene, 'w', 0, 3));
		Assert.Equal (20, Count (scene, 'b', 6, 9));
		Assert.Equal (0, Count (scene, 'w', 4, 9) + Count (scene, 'b', 0, 5));
		Assert.True (scene.board.whiteTurn);
		// Only the men on row 3 can move. Columns 1, 3, 5 and 7 have two diagonals each and column
		// 9 has one, so 2+2+2+2+1 = 9.
		Assert.Equal (9, scene.board.mogelijkeZetList.Count);
	}

	[Fact]
	public void ClicksMoveAWhiteManAndTheAIReplies ()
	{
		Scene scene = Started ();
		scene.Click (0, 6);
		scene.Click (5, 5);
		Assert.Equal ("", Markers (scene));
		scene.Click (1, 3);
		Assert.Equal ("0,4 2,4", Markers (scene));
		scene.Click (9, 9);
		Assert.Equal ("", Markers (scene));
		Assert.Equal ('w', At (scene, 1, 3));

		scene.Click (1, 3);
		scene.Click (2, 4);
		Assert.Equal ('w', At (scene, 2, 4));
		Assert.Equal ('.', At (scene, 1, 3));
		// The AI replied within the same clicks: one black man has left rows 6 to 9 for row 5.
		Assert.Equal (19, Count (scene, 'b', 6, 9));
		Assert.Equal (1, Count (scene, 'b', 5, 5));
		Assert.True (scene.board.whiteTurn);
	}

	[Fact]
	public void AIReplyTakesTheCapture ()
	{
		// Black's man on 5,5 jumps white's 4,4 and lands on 3,3.
		Scene scene = Position (5, 5, 1, 8, 8, 1, 4, 4, -1, 0, 0, -1);
		BlackMoves (scene);
		Assert.Equal ('b', At (scene, 3, 3));
		Assert.Equal ('.', At (scene, 4, 4));
		Assert.Equal ('b', At (scene, 8, 8));
	}

	[Fact]
	public void GameEndsWithTheWinnersLineAndNoException ()
	{
		Scene scene = Position (4, 4, -1, 5, 5, 1);
		// Capturing both streams means any exception logged by Engine.Call makes the comparison
		// fail.
		TextWriter console = Console.Out, errors = Console.Error;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		Console.SetError (output);
		try {
			scene.Click (4, 4);
			scene.Click (6, 6);
		} finally {
			Console.SetOut (console);
			Console.SetError (errors);
		}
		Assert.Equal ("wit heeft gewonnen", output.ToString ().Trim ());
		Assert.Equal ('w', At (scene, 6, 6));
	}

	[Fact]
	public void CaptureIsForcedAndTheLongestWins ()
	{
		// White's 1,1 could take one man, but 5,1 takes two, over 6,2 and then 6,4 to land on 5,5.
		// So only 5,1 gets a marker, on its end square.
		Scene scene = Position (1, 1, -1, 2, 2, 1, 5, 1, -1, 6, 2, 1, 6, 4, 1);
		scene.Click (1, 1);
		Assert.Equal ("", Markers (scene));
		scene.Click (0, 9);
		scene.Click (5, 1);
		Assert.Equal ("5,5", Markers (scene));

		// Black's 5,8 takes 6,7 and 6,5 to end on 5,4, which is preferred to 1,8 taking only 2,7.
		scene = Position (1, 8, 1, 2, 7, -1, 5, 8, 1, 6, 7, -1, 6, 5, -1);
		BlackMoves (scene);
		Assert.Equal ('b', At (scene, 5, 4));
		Assert.Equal ('.', At (scene, 6, 7));
		Assert.Equal ('.', At (scene, 6, 5));
		Assert.Equal ('w', At (scene, 2, 7));
	}

	[Fact]
	public void MenAreCrownedOnlyWhereTheirMoveEnds ()
	{
		Scene scene = Position (1, 8, -1, 3, 1, -1, 9, 7, 1);
		Assert.False (scene.board.pieces [1] [8].GetComponent<Piece> ().isKing);
		scene.Click (3, 1);
		scene.Click (4, 2);
		Assert.Equal ('w', At (scene, 1, 8));
		scene.Click (1, 8);
		scene.Click (0, 9);
		Assert.Equal ('W', At (scene, 0, 9));

		// Black's 4,2 passes row 0 at 2,0 in the middle of its capture but ends on 0,2, so it
		// stays a man.
		scene = Position (4, 2, 1, 3, 1, -1, 1, 1, -1, 9, 3, -1);
		BlackMoves (scene);
		Assert.Equal ('b', At (scene, 0, 2));
		Assert.Equal ('.', At (scene, 3, 1));
		Assert.Equal ('.', At (scene, 1, 1));
	}

	[Fact]
	public void KingSlidesAndCapturesFromAfar ()
	{
		Scene scene = Position (0, 0, -2, 5, 5, 1);
		scene.Click (0, 0);
		// The capture is forced, and the king may land on any square beyond 5,5.
		Assert.Equal ("6,6 7,7 8,8 9,9", Markers (scene));
		scene.Click (9, 9);
		Assert.Equal ('W', At (scene, 9, 9));
		Assert.Equal ('.', At (scene, 5, 5));

		scene = Position (0, 0, -2, 2, 2, 1, 6, 2, 1);
		scene.Click (0, 0);
		// The king jumps 2,2 to 4,4, then jumps 6,2 to 7,1 or 8,0, and only those end squares are
		// marked.
		Assert.Equal ("8,0 7,1", Markers (scene));

		scene = Position (9, 9, 2, 7, 7, -1, 3, 7, -1);
		BlackMoves (scene);
		// The king jumps 7,7 to land on 5,5, then jumps 3,7 to land on 2,8.
		Assert.Equal ('B', At (scene, 2, 8));
		Assert.Equal (0, Count (scene, 'w', 0, 9));
	}

	[Fact]
	public void SearchAvoidsTheMoveThatLeavesBlackWithoutMoves ()
	{
		Scene scene = Position (5, 5, 1, 0, 2, 1, 3, 3, -1, 1, 1, -1, 2, 0, -1);
		BlackMoves (scene);
		// On 4,4 the man would be taken by white's 3,3, leaving only 0,2, which is blocked by 1,1
		// and 2,0.
		Assert.Equal ('b', At (scene, 6, 4));
		Assert.Equal ('.', At (scene, 4, 4));

		scene = Position (1, 4, 1, 1, 2, -1, 0, 1, -1, 3, 2, -1, 4, 1, -1);
		BlackMoves (scene);
		// On 2,3 the man could be taken, while on 0,3 the board edge shields it.
		Assert.Equal ('b', At (scene, 0, 3));
	}

	[Fact]
	public void EvaluationGivesOppositeValuesForTheTwoSides ()
	{
		int[][] position = Enumerable.Range (0, 10).Select (x => new int[10]).ToArray ();
		position [1] [1] = 2;
		position [4] [4] = -1;
		BoardEvaluation evaluator = new Scene ().board.EVALUATOR.GetComponent<BoardEvaluation> ();
		// The cells sum to 2 + (-1) = 1, which is then multiplied by the side.
		Assert.Equal (1, evaluator.CalcBoardValue (position, 1));
		Assert.Equal (-1, evaluator.CalcBoardValue (position, -1));
	}

	[Fact]
	public void ChangeColorSetsOneChannelOrARandomOpaqueColour ()
	{
		Scene scene = Started ();
		Material material = scene.sphereColor.GetComponent<Renderer> ().material;
		scene.sphereColor.SetRed (0.25f);
		scene.sphereColor.SetBlue (0.5f);
		Assert.Equal (new Color (0.25f, 1f, 0.5f, 1f), material.color);
		scene.lightColor.SetGreen (0.75f);
		Assert.Equal (new Color (1f, 0.75f, 1f, 1f), scene.lightColor.GetComponent<Light> ().color);
		// Alpha is set to 0 first, so the tap itself must restore it to 1.
		material.color = new Color (0f, 0f, 0f, 0f);
		scene.sphereColor.OnPointerClick (new PointerEventData ());
		Assert.Equal (1f, material.color.a);
	}

	[Fact]
	public void SliderLabelShowsARoundedPercent ()
	{
		Scene scene = Started ();
		scene.sliderLabels [1].UpdateLabel (0.456f);
		// 0.456 is 45.6 percent, which rounds to 46.
		Assert.Equal ("46%", scene.sliderLabels [1].GetComponent<UnityEngine.UI.Text> ().text);
	}

	[Fact]
	public void TiltWindowTurnsTowardsTheMouseWithinRange ()
	{
		Scene scene = Started ();
		TiltWindow tilt = scene.panel.GetComponent<TiltWindow> ();
		// The top-right corner should tilt the panel to the full range, and the centre should
		// bring it back to no tilt. 300 frames let the rotation settle to within three decimals.
		Quaternion[] expected = { Quaternion.Euler (-tilt.range.y, tilt.range.x, 0f), Quaternion.identity };
		Vector3[] mouse = { new Vector3 (Screen.width, Screen.height, 0f), new Vector3 (Screen.width / 2, Screen.height / 2, 0f) };
		for (int i = 0; i < 2; i++) {
			Input.mousePosition = mouse [i];
			for (int frame = 0; frame < 300; frame++) {
				Engine.Frame ();
			}
			Quaternion turned = scene.panel.transform.localRotation;
			Assert.Equal (expected [i].x, turned.x, 3);
			Assert.Equal (expected [i].y, turned.y, 3);
			Assert.Equal (expected [i].z, turned.z, 3);
		}
	}

	[Fact]
	public void MenuTogglesThePanelAndQuitEndsTheApplication ()
	{
		Scene scene = Started ();
		scene.panel.GetComponent<ActiveStateToggler> ().ToggleActive ();
		Assert.False (scene.panel.activeSelf);
		scene.panel.GetComponent<ActiveStateToggler> ().ToggleActive ();
		Assert.True (scene.panel.activeSelf);
		bool quit = false;
		// The event is static, so this handler stays subscribed after the test ends.
		Application.quitting += () => quit = true;
		scene.applicationManager.Quit ();
		Assert.True (quit);
	}
}
