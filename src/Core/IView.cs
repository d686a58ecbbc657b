using Bricks4Pocket.Core.Shapes;

namespace Bricks4Pocket.Core
{
	/// <summary>
	/// What the presenter tells the game's window.
	/// </summary>
	public interface IView
	{
		void DisplayBoard(string arrayString, IBrick[,] brickArray, int width, int height);

		void DisplayScore(int score, int hiScore, int lines, int level, IShape next);

		void GameOver();

		void HighlightCompletedRow(int row);
	}
}
