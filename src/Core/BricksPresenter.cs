using System;
using Bricks4Pocket.Core.Shapes;

namespace Bricks4Pocket.Core
{
	/// <summary>
	/// The game: the board, the falling and the next shape, score, lines and
	/// level. It tells its view what to show after each change.
	/// </summary>
	public class BricksPresenter
	{
		/// <summary>
		/// The level rises every this many lines.
		/// </summary>
		private const int LINES_PER_LEVEL = 10;
		/// <summary>
		/// Points for each removed row, times the level.
		/// </summary>
		private const int POINTS_PER_LINE = 10;

		private IView view;
		private IBrick[,] board;
		private Shape falling;
		private Shape next;
		private int fallX;
		private int fallY;
		private int score;
		private int hiScore;
		private int lines;
		private int level;
		/// <summary>
		/// Picks the shapes and their colours.
		/// </summary>
		internal Random random = new Random();

		public BricksPresenter(IView view)
		{
			this.view = view;
		}

		/// <summary>
		/// Board width in cells.
		/// </summary>
		public int Width
		{
			get{return 10;}
		}

		/// <summary>
		/// Board height in cells.
		/// </summary>
		public int Height
		{
			get{return 16;}
		}

		public int Level
		{
			get{return level;}
		}

		/// <summary>
		/// Empties the board and starts score, lines and level anew; the hi
		/// score is kept. The view is not called.
		/// </summary>
		public void InitializeBoard()
		{
			board = new IBrick[Width, Height];
			score = 0;
			lines = 0;
			level = 1;
			next = NewShape();
			EnterNext();
		}

		/// <summary>
		/// Moves the falling shape down one row; where it cannot, the shape
		/// stays in the board, full rows go and the next shape enters.
		/// </summary>
		public void Tick()
		{
			if(Move(0, 1, falling))
				return;

			Place(falling, fallX, fallY, board);
			RemoveCompletedRows();
			EnterNext();
			if(!Fits(falling, fallX, fallY))
			{
				view.DisplayScore(score, hiScore, lines, level, next);
				view.GameOver();
				return;
			}
			Display();
		}

		public void MoveLeft()
		{
			Move(-1, 0, falling);
		}

		public void MoveRight()
		{
			Move(1, 0, falling);
		}

		public void MoveDown()
		{
			Move(0, 1, falling);
		}

		public void Rotate270()
		{
			Move(0, 0, falling.Rotate270());
		}

		/// <summary>
		/// Puts the falling shape, as given, dx and dy cells away where it fits.
		/// </summary>
		/// <returns>False where it does not fit and nothing changed.</returns>
		private bool Move(int dx, int dy, Shape shape)
		{
			if(!Fits(shape, fallX + dx, fallY + dy))
				return false;

			falling = shape;
			fallX += dx;
			fallY += dy;
			Display();
			return true;
		}

		private bool Fits(Shape shape, int x, int y)
		{
			for(int i=0; i<shape.Width; i++)
			{
				for(int j=0; j<shape.Height; j++)
				{
					if(shape.ShapeArray[i,j] == null)
						continue;
					int boardX = x + i;
					int boardY = y + j;
					if(boardX < 0 || boardX >= Width || boardY < 0 || boardY >= Height
						|| board[boardX, boardY] != null)
						return false;
				}
			}
			return true;
		}

		private static void Place(Shape shape, int x, int y, IBrick[,] bricks)
		{
			for(int i=0; i<shape.Width; i++)
			{
				for(int j=0; j<shape.Height; j++)
				{
					if(shape.ShapeArray[i,j] != null)
						bricks[x + i, y + j] = shape.ShapeArray[i,j];
				}
			}
		}

		/// <summary>
		/// Shows and removes each full row, the rows above moving down, and
		/// counts it in lines, score, hi score and level.
		/// </summary>
		private void RemoveCompletedRows()
		{
			for(int y=0; y<Height; y++)
			{
				bool full = true;
				for(int x=0; x<Width; x++)
				{
					if(board[x,y] == null)
						full = false;
				}
				if(!full)
					continue;

				view.HighlightCompletedRow(y);
				for(int row=y; row>0; row--)
				{
					for(int x=0; x<Width; x++)
						board[x,row] = board[x,row-1];
				}
				for(int x=0; x<Width; x++)
					board[x,0] = null;

				lines++;
				score += POINTS_PER_LINE * level;
			}
			level = 1 + lines / LINES_PER_LEVEL;
			if(score > hiScore)
				hiScore = score;
		}

		/// <summary>
		/// The next shape enters at the top middle and a new next is picked.
		/// </summary>
		private void EnterNext()
		{
			falling = next;
			next = NewShape();
			fallX = (Width - falling.Width) / 2;
			fallY = 0;
		}

		private Shape NewShape()
		{
			return new Shape(Shape.Patterns[random.Next(Shape.Patterns.Length)]
				, (ShapeColor)random.Next(1, 10));
		}

		/// <summary>
		/// Tells the view the board with the falling shape in it, and the score.
		/// </summary>
		private void Display()
		{
			IBrick[,] bricks = (IBrick[,])board.Clone();
			Place(falling, fallX, fallY, bricks);
			view.DisplayBoard(Shape.ToShapeString(bricks), bricks, Width, Height);
			view.DisplayScore(score, hiScore, lines, level, next);
		}
	}
}
