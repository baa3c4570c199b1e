using Xunit;

public class Tests
{
	[Fact]
	public void EvaluationGivesOppositeValuesForTheTwoSides ()
	{
		int[][] position = new int[10][];
		for (int x = 0; x < 10; x++) {
			position [x] = new int[10];
		}
		position [1] [1] = 2;
		position [4] [4] = -1;
		Scene scene = new Scene ();
		BoardEvaluation evaluator = scene.board.EVALUATOR.GetComponent<BoardEvaluation> ();
		Assert.Equal (1, evaluator.CalcBoardValue (position, 1));
		Assert.Equal (-1, evaluator.CalcBoardValue (position, -1));
	}
}
