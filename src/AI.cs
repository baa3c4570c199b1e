/*
 * Picks and plays the computer's move on a 10 by 10 integer board where side 1 owns positive
 * values, side -1 owns negative ones, and ±2 marks promoted pieces. AImove reads the shared Board,
 * gets side 1's candidate boards from GenerateMoves, scores each with the recursive BerekenZet and
 * writes the best one back. NormalMove and DamMove fill two parallel lists, result boards and
 * capture counts at matching indices, which GenerateMoves then filters down to the boards with the
 * most captures.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class AI : MonoBehaviour
{
	/// <summary>
	/// BerekenZet evaluates once depth reaches this value; AImove starts its candidates at depth 1,
	/// so 4 scores the boards after the AI's move and three replies.
	/// </summary>
	public int maxdepth = 4;

	public GameObject BORD;
	public GameObject board;
	public BoardEvaluation evaluator;

	public List<int> movePoints;

	private int maxScore;

	private Board bord;

	// Use this for initialization
	void Start ()
	{
		bord = BORD.GetComponent<Board> ();

	}

	public void AImove ()
	{
		maxScore = -999999;
		int score;
		int[][] bestmove;
		int[][] speelbord = bord.IntBoard (bord.pieces);

		List<int[][]> moves = GenerateMoves (speelbord, 1);
		bestmove = moves [0];

		foreach (int[][] move in moves) {
			// Depth 1 with witBeurt false scores for side 1 over side -1's replies. Strict > keeps
			// the earliest of tied candidates, and moves[0] stays if no score exceeds -999999.
			score = BerekenZet (false, 1, bord.IntBoard (bord.pieces), move);
			if (score > maxScore) {
				maxScore = score;
				bestmove = move;
			}
		}

		bord.pieces = bord.PieceBoard (bestmove);
		bord.UpdateBoard ();
		bord.EndTurn ();

	}

	/// <summary>
	/// Negamax: scores the position after zetBord's move for the side that made it, as the lowest of
	/// the opponent's negated replies, since the opponent picks the reply.
	/// </summary>
	private int BerekenZet (bool witBeurt, int diepte, int[][] doorgeefbord, int[][] zetBord)
	{
		// speler is the side that made zetBord's move, so it is 1 when witBeurt is false.
		int speler;
		//2 wit +1
		//1 zwart -1

		if (witBeurt) {
			speler = -1;
		} else {
			speler = 1;
		}
		doorgeefbord = (int[][])doorgeefbord.Clone ();

		// Stops at maxdepth or when the side to move has no moves, scoring from the mover's view.
		if ((diepte == maxdepth || GenerateMoves (zetBord, speler * -1).Count == 0)) {
			return evaluator.CalcBoardValue (zetBord, speler);
		}
		// Starts above any score so Mathf.Min keeps the lowest negated reply; e.g. replies scoring
		// 3, -2 and 5 negate to -3, 2 and -5, so this move scores -5.
		int besteZet = 999999;
		foreach (int[][] zet in GenerateMoves(zetBord, speler * -1)) {
			int value = -BerekenZet (WisselSpeler (witBeurt), diepte + 1, zetBord, zet);
			besteZet = Mathf.Min (besteZet, value);
		}
		return besteZet;
	}

	private List<int[][]> GenerateMoves (int[][] checkPos, int speler)
	{
		List<int[][]> moves = new List<int[][]> ();
		List<int[][]> movessub = new List<int[][]> ();

		List<int> pnt = new List<int> ();

		for (int y = 0; y < 10; y++) {
			for (int x = 0; x < 10; x++) {
				// Only pieces whose sign matches speler generate moves; ±2 goes to DamMove and any
				// other value to NormalMove.
				if (checkPos [x] [y] != 0) {
					int vakinhoud = checkPos [x] [y];
					if (vakinhoud > 0 && speler > 0) { //if black (speler = 1)
						if (vakinhoud != 2 && vakinhoud != -2) {
							NormalMove (checkPos, ref movessub, ref pnt, x, y, 0, true, speler);
						} else if (vakinhoud == 2 || vakinhoud == -2) {
							DamMove (checkPos, ref movessub, ref pnt, x, y, 0, true, speler);
						}
					}
					if (vakinhoud < 0 && speler < 0) {
						if (vakinhoud != 2 && vakinhoud != -2) {
							NormalMove (checkPos, ref movessub, ref pnt, x, y, 0, true, speler);
						} else if (vakinhoud == 2 || vakinhoud == -2) {
							DamMove (checkPos, ref movessub, ref pnt, x, y, 0, true, speler);
						}
					}
				
				}
			}
		}

		// Keeps only boards with the highest capture count: counts 0, 1, 2, 2 clear the list at
		// each new maximum and leave the two boards with 2. An empty pnt returns an empty list.
		int max = -1;
		for (int d = 0; d < pnt.Count; d++) {
			if (pnt [d] > max) {
				moves.Clear ();
				max = pnt [d];
			}
			if (pnt [d] == max) {
				moves.Add (movessub [d]);
			}
		}
		foreach (int[][] move in moves) {
			for (int x = 0; x < 10; x++) {
				// Positive pieces on row y 0 and negative pieces on row y 9 become ±2, so a piece
				// that ends a jump on the far row is promoted here as well.
				if (move [x] [0] != 0 && move [x] [0] > 0) {
					move [x] [0] = 2;
				}
				if (move [x] [9] != 0 && move [x] [9] < 0) {
					move [x] [9] = -2;
				}
			}
		}
		return moves;
	}

	/// <summary>
	/// Appends boards for a plain step and for each jump from (x, y); the recursive call passes
	/// magBewegen false, so only further jumps follow from the landing square.
	/// </summary>
	void NormalMove (int[][] huidigePositie, ref List<int[][]> nieuwbordList, ref List<int> slagList, int x, int y, int slagnr, bool magBewegen, int speler)
	{
		for (int dir = 0; dir < 4; dir++) {
			int newx = x;
			int newy = y;

			int newx1 = x;
			int newy1 = y;  
		
			// newx/newy is the square VakCheck gives from (x, y) in direction dir, and newx1/newy1
			// is the next one from there, both written through the ref arguments.
			bord.VakCheck (x, y, ref newx, ref newy, dir);
			bord.VakCheck (newx, newy, ref newx1, ref newy1, dir);

			// Plain steps use two directions per side; the jump check below tests no direction.
			bool richting = (dir == 0 || dir == 3) && speler == -1 || (dir == 1 || dir == 2) && speler == 1; //is the direction (of the current iteration) a direction which the current piece can move in?	
			if (huidigePositie [newx] [newy] == 0 && richting && magBewegen) {
				int[][] nieuwbord = new int[10][];
				for (int i = 0; i < 10; i++) {
					nieuwbord [i] = (int[])huidigePositie [i].Clone ();
				}
				nieuwbord [newx] [newy] = nieuwbord [x] [y];
				nieuwbord [x] [y] = 0;
				if (newy == 0 || newy == 9) {
					nieuwbord [newx] [newy] *= 2;
				}
				nieuwbordList.Add (nieuwbord);
				slagList.Add (0);
			}
			if (huidigePositie [newx] [newy] != 0 && (huidigePositie [newx] [newy] * speler) < 0 && huidigePositie [newx1] [newy1] == 0) {                     //can it take a piece in that direction? And is the field behind that direction empty?
				int[][] nieuwbord = new int[10][];
				for (int i = 0; i < 10; i++) {
					nieuwbord [i] = (int[])huidigePositie [i].Clone ();
				}
				nieuwbord [newx1] [newy1] = nieuwbord [x] [y];
				nieuwbord [x] [y] = 0;
				nieuwbord [newx] [newy] = 0;
				nieuwbordList.Add (nieuwbord);
				// Each partial chain is recorded with its own count so GenerateMoves can keep the
				// longest; a double jump adds boards with counts 1 and 2.
				slagList.Add (slagnr + 1);							
				NormalMove (nieuwbord, ref nieuwbordList, ref slagList, newx1, newy1, slagnr + 1, false, speler); 


			}					
		}
	}

	/// <summary>
	/// Slides any distance in each direction: empty squares before the first opponent piece give
	/// plain moves, every empty square after it gives a jump that removes that piece, and any
	/// further occupied square ends that direction.
	/// </summary>
	void DamMove (int[][] huidigePositie, ref List<int[][]> nieuwbordList, ref List<int> slagList, int x, int y, int slagnr, bool magBewegen, int speler)
	{
		for (int dir = 0; dir < 4; dir++) {	            //check for all four directions
			bool blijfBewegen = true;
			bool vast = false;
			int vastvakx = 0;
			int vastvaky = 0;
			int newx = x;
			int newy = y;
			while (blijfBewegen) {                        //keep going in this direction until the edge or a blocked field
				bord.VakCheck (newx, newy, ref newx, ref newy, dir);

				if (newx == 9 || newx == 0 || newy == 9 || newy == 0) {
					blijfBewegen = false;
				}
				// In a jump chain magBewegen is false, so empty squares before an opponent are
				// passed over without adding a board.
				if (!vast && huidigePositie [newx] [newy] == 0 && magBewegen) {
					int[][] nieuwbord = new int[10][];
					for (int i = 0; i < 10; i++) {
						nieuwbord [i] = (int[])huidigePositie [i].Clone ();
					}
					nieuwbord [newx] [newy] = nieuwbord [x] [y];
					nieuwbord [x] [y] = 0;
					nieuwbordList.Add (nieuwbord);
					slagList.Add (0);

				} else if (!vast && huidigePositie [newx] [newy] != 0 && (huidigePositie [newx] [newy] * speler) < 0) {
					vast = true;
					vastvakx = newx;
					vastvaky = newy;

				} else if (vast && huidigePositie [newx] [newy] == 0) {

					int[][] nieuwbord = new int[10][];
					for (int i = 0; i < 10; i++) {
						nieuwbord [i] = (int[])huidigePositie [i].Clone ();
					}
					nieuwbord [newx] [newy] = nieuwbord [x] [y];
					nieuwbord [x] [y] = 0;
					nieuwbord [vastvakx] [vastvaky] = 0;
					nieuwbordList.Add (nieuwbord);
					slagList.Add (slagnr + 1);
					DamMove (nieuwbord, ref nieuwbordList, ref slagList, newx, newy, slagnr + 1, false, speler); 
				} else if (huidigePositie [newx] [newy] != 0) {
					blijfBewegen = false;
				}
			}
		}
	}
	private bool WisselSpeler (bool wit)
	{
		if (wit) {
			return false;
		} else {
			return true;
		}
	}

}
