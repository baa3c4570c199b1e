using System.Linq;
using UnityEngine;

/// <summary>
/// The scene as Unity would load it, with no art: creates the objects, sets the public fields the
/// inspector would, and turns a click on a square into the mouse input that Board.Update reads.
/// </summary>
public class Scene
{
	public Board board;
	public AI ai;
	public Camera camera;
	public ChangeColor lightColor, sphereColor;
	public ShowSliderValue[] sliderLabels = new ShowSliderValue[3];
	public GameObject panel;
	public ApplicationManager applicationManager;

	public Scene ()
	{
		Engine.Clear ();
		camera = new GameObject ("Main Camera").AddComponent<Camera> ();
		camera.transform.position = new Vector3 (-0.5f, 10f, -0.5f);

		GameObject boardObject = new GameObject ("Board");
		boardObject.layer = LayerMask.NameToLayer ("Board");
		BoxCollider squares = boardObject.AddComponent<BoxCollider> ();
		squares.center = new Vector3 (-0.5f, 0f, -0.5f);
		squares.size = new Vector3 (10f, 0.1f, 10f);
		board = boardObject.AddComponent<Board> ();
		board.whitePiecePrefab = Prefab ("WhitePiece", true, false);
		board.blackPiecePrefab = Prefab ("BlackPiece", false, false);
		board.whiteKing = Prefab ("whiteKing", true, true);
		board.blackKing = Prefab ("blackKing", false, true);
		board.moveIndicator = new GameObject ("MoveIndicator", true);
		board.moveIndicator.layer = LayerMask.NameToLayer ("Balls");
		board.moveIndicator.AddComponent<blueSpehereInfo> ();
		board.moveIndicator.AddComponent<BoxCollider> ().size = new Vector3 (0.8f, 0.8f, 0.8f);

		board.AI = new GameObject ("AI");
		ai = board.AI.AddComponent<AI> ();
		ai.BORD = boardObject;
		board.EVALUATOR = new GameObject ("Evaluator");
		board.EVALUATOR.AddComponent<BoardEvaluation> ();

		GameObject lightObject = new GameObject ("Light");
		lightObject.AddComponent<Light> ();
		lightColor = lightObject.AddComponent<ChangeColor> ();
		GameObject sphere = new GameObject ("Sphere");
		sphere.AddComponent<Renderer> ();
		sphereColor = sphere.AddComponent<ChangeColor> ();
		for (int i = 0; i < 3; i++) {
			GameObject label = new GameObject ("Slider label " + i);
			label.AddComponent<UnityEngine.UI.Text> ();
			sliderLabels [i] = label.AddComponent<ShowSliderValue> ();
		}
		panel = new GameObject ("Menu panel");
		panel.AddComponent<TiltWindow> ();
		panel.AddComponent<ActiveStateToggler> ();
		applicationManager = new GameObject ("Application manager").AddComponent<ApplicationManager> ();
	}

	static GameObject Prefab (string name, bool isWhite, bool isKing)
	{
		GameObject prefab = new GameObject (name, true);
		Piece piece = prefab.AddComponent<Piece> ();
		piece.isWhite = isWhite;
		piece.isKing = isKing;
		return prefab;
	}

	/// <summary>
	/// A left click on the centre of square (column, row), for one frame.
	/// </summary>
	public void Click (int column, int row)
	{
		Input.mousePosition = camera.WorldToScreenPoint (new Vector3 (column - 5, 0f, row - 5));
		Input.leftButtonDown = true;
		Engine.Frame ();
	}

	/// <summary>
	/// The board as the scene shows it, from its objects' names and positions, row 9 at the top:
	/// w/b white/black man, W/B king, * move marker, . empty.
	/// </summary>
	public string Draw ()
	{
		char[,] squares = new char[10, 10];
		foreach (GameObject g in Object.FindObjectsOfType (typeof(GameObject)).Cast<GameObject> ()) {
			int i = "WhitePiece(Clone) BlackPiece(Clone) whiteKing(Clone) blackKing(Clone) MoveIndicator(Clone)".Split (' ').ToList ().IndexOf (g.name);
			if (i >= 0) {
				squares [Mathf.RoundToInt (g.transform.position.x + 5), Mathf.RoundToInt (g.transform.position.z + 5)] = "wbWB*" [i];
			}
		}
		string text = "";
		for (int row = 9; row >= 0; row--) {
			text += row + " ";
			for (int column = 0; column < 10; column++) {
				text += " " + (squares [column, row] == 0 ? '.' : squares [column, row]);
			}
			text += "\n";
		}
		return text + "   0 1 2 3 4 5 6 7 8 9\n";
	}
}
