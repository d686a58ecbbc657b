/*
 * Drives the presenter through its public moves and ticks, then checks the board string, score,
 * lines and highlights its view last received. NewGame swaps in a Random that always gives the
 * four in a row in colour 1, so each shape enters lying at column 3 of row 0 and each brick shows
 * as digit 1. PlaceFour steers such a shape and Drop lowers it until the shown board stops
 * changing, then ticks once so it lands.
 */
using System;
using System.Collections.Generic;
using Bricks4Pocket.Core;
using Bricks4Pocket.Core.Shapes;
using Xunit;

namespace Bricks4Pocket.Tests
{
	/// <summary>
	/// The game's rules, through the presenter's public members and what it tells its view.
	/// </summary>
	public class BricksPresenterTests
	{
		/// <summary>
		/// Records what the presenter shows.
		/// </summary>
		private class RecordingView : IView
		{
			public string Board;
			public int Score, HiScore, Lines, GameOvers;
			public List<int> Highlighted = new List<int>();

			public void DisplayBoard(string arrayString, IBrick[,] brickArray, int width, int height)
			{
				Board = arrayString;
			}

			public void DisplayScore(int score, int hiScore, int lines, int level, IShape next)
			{
				Score = score;
				HiScore = hiScore;
				Lines = lines;
			}

			public void GameOver()
			{
				GameOvers++;
			}

			public void HighlightCompletedRow(int row)
			{
				Highlighted.Add(row);
			}

			/// <summary>
			/// Each row is 10 characters because the board is 10 cells wide and ToShapeString
			/// writes it row by row.
			/// </summary>
			public string Row(int y)
			{
				return Board.Substring(y * 10, 10);
			}
		}

		/// <summary>
		/// Picks the first pattern, the four in a row, in the first colour every time.
		/// </summary>
		private class FirstChoiceRandom : Random
		{
			public override int Next(int maxValue)
			{
				return 0;
			}

			public override int Next(int minValue, int maxValue)
			{
				return minValue;
			}
		}

		private static BricksPresenter NewGame(RecordingView view)
		{
			BricksPresenter presenter = new BricksPresenter(view);
			// Set before InitializeBoard, which already picks the first two shapes.
			presenter.random = new FirstChoiceRandom();
			presenter.InitializeBoard();
			return presenter;
		}

		private static void Repeat(int times, Action action)
		{
			for(int i=0; i<times; i++)
				action();
		}

		/// <summary>
		/// Moves the falling shape down as far as it goes, then lets it land.
		/// </summary>
		private static void Drop(BricksPresenter presenter, RecordingView view)
		{
			string before;
			// A refused move calls no Display, so an unchanged board means the shape rests on the
			// floor or on a brick.
			do
			{
				before = view.Board;
				presenter.MoveDown();
			}
			while(view.Board != before);
			presenter.Tick();
		}

		[Fact]
		public void FullRowIsRemovedAndCountedAndHiScoreOutlivesInitializeBoard()
		{
			RecordingView view = new RecordingView();
			BricksPresenter presenter = NewGame(view);

			PlaceFour(presenter, view, false, 0);
			PlaceFour(presenter, view, false, 4);
			PlaceFour(presenter, view, true, 8);
			Assert.Empty(view.Highlighted);
			// This upright four fills row 15; the row goes and old row 14, holding only the two
			// upright bricks, moves down into it.
			PlaceFour(presenter, view, true, 9);

			Assert.Equal(new List<int> {15}, view.Highlighted);
			Assert.Equal("0000000011", view.Row(15));
			Assert.Equal(1, view.Lines);
			Assert.Equal(10, view.Score);
			Assert.Equal(10, view.HiScore);

			presenter.InitializeBoard();
			// InitializeBoard does not call the view, so this move is what shows the empty board.
			presenter.MoveLeft();
			Assert.Equal("0000000000", view.Row(15));
			Assert.Equal(0, view.Score);
			Assert.Equal(0, view.Lines);
			Assert.Equal(10, view.HiScore);
		}

		/// <summary>
		/// Lands a four in a row, lying or upright, with its left cell in column x.
		/// </summary>
		private static void PlaceFour(BricksPresenter presenter, RecordingView view, bool upright, int x)
		{
			if(upright)
				presenter.Rotate270();
			// Shapes enter at column (10 - 4) / 2 = 3; one count is negative and Repeat then does
			// nothing, e.g. x = 8 gives five moves right.
			Repeat(3 - x, presenter.MoveLeft);
			Repeat(x - 3, presenter.MoveRight);
			Drop(presenter, view);
		}

		[Fact]
		public void FourRowsGoAtOnceAndLevelRisesEveryTenLines()
		{
			RecordingView view = new RecordingView();
			BricksPresenter presenter = NewGame(view);

			for(int round=0; round<3; round++)
			{
				for(int piece=0; piece<8; piece++)
					PlaceFour(presenter, view, false, piece % 2 * 4);
				PlaceFour(presenter, view, true, 8);
				Assert.Equal(round * 4, view.Lines);
				PlaceFour(presenter, view, true, 9);
				Assert.Equal("0000000000", view.Row(15));
			}

			Assert.Equal(12, view.Lines);
			// Rows are checked from the top and each removal shifts only the rows above, so each
			// round highlights 12 to 15; round three's four sit at indexes 8 to 11.
			Assert.Equal(new List<int> {12, 13, 14, 15}, view.Highlighted.GetRange(8, 4));
			// Level is worked out only after each landing, so all 12 lines score at level 1,
			// giving 12 * 10 = 120, and then 1 + 12 / 10 = 2.
			Assert.Equal(120, view.Score);
			Assert.Equal(2, presenter.Level);
		}

		[Fact]
		public void MovesIntoWallBrickOrFloorAreRefused()
		{
			RecordingView view = new RecordingView();
			BricksPresenter presenter = NewGame(view);

			// From column 3 only three moves succeed; the last two hit the wall.
			Repeat(5, presenter.MoveLeft);
			Assert.Equal("1111000000", view.Row(0));
			Drop(presenter, view);

			Repeat(3, presenter.MoveLeft);
			Repeat(20, presenter.MoveDown);
			Assert.Equal("1111000000", view.Row(14));
			Assert.Equal("1111000000", view.Row(15));

			// Upright it would reach below the floor.
			presenter.Rotate270();
			// The turn keeps the top-left cell at (0, 14); refused, it leaves the shape lying.
			Assert.Equal("1111000000", view.Row(14));
			Assert.Equal("0000000000", view.Row(13));
		}

		[Fact]
		public void ShapeThatCannotEnterEndsTheGame()
		{
			RecordingView view = new RecordingView();
			BricksPresenter presenter = new BricksPresenter(view);
			// Real random shapes, never steered; the 1000 tick bound keeps the loop finite.
			presenter.InitializeBoard();

			for(int tick=0; tick<1000 && view.GameOvers == 0; tick++)
				presenter.Tick();

			Assert.Equal(1, view.GameOvers);
			// The Tick that ends the game shows no board, so this reads the last board drawn
			// before it.
			Assert.NotEqual("0000000000", view.Row(1));
		}
	}
}
