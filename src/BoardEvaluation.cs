using UnityEngine;

/// <summary>
/// Scores an int board for the AI's search: the material on it, from speler's side (1 black, -1 white).
/// </summary>
public class BoardEvaluation : MonoBehaviour
{
	public int CalcBoardValue (int[][] board, int speler)
	{
		int waarde = 0;
		for (int x = 0; x < 10; x++) {
			for (int y = 0; y < 10; y++) {
				waarde += board [x] [y];
			}
		}
		return waarde * speler;
	}
}
