using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using Bricks4Pocket.Core.Shapes;
using System.Reflection;

using System.Drawing.Imaging;

using Bricks4Pocket.Core;

namespace Bricks4Pocket
{
	/// <summary>
	/// Color Bricks - this is a Tetris style game in which bricks
    /// of various colors fall from the top of the board and the
    /// object is to score by filling the rows in the board.
	/// </summary>
	public class frmColorBricks : System.Windows.Forms.Form, IView, IInputObserver
	{
		string lastArrayString = "";
		IShape lastNext;
		private BricksPresenter presenter;

        private Input input = new Input();
		private bool play;

		private Hashtable htControls = new Hashtable();
		private Hashtable htNextControls = new Hashtable();

		private Graphics BricksGraphics;
		private Bitmap bufferedBitmap;
		private Graphics bufferedGraphics;

		private Point boardCorner = new Point(4, 4);
		private Point nextCorner = new Point(167, 217);

        /// <summary>
        /// Initial interval in milliseconds before the brick falls on the board
        /// </summary>
		private int INITIAL_INTERVAL = 800;
        /// <summary>
        /// Milliseconds the initial interval is decremented by to speed up the
        /// movement of the bricks as the user progresses to higher levels of
        /// the game.
        /// </summary>
        private int INTERVAL_DECREMENT =  50;
        /// <summary>
        /// Used to compare the interval in milliseconds with the time
        /// that the screen is dormant.
        /// </summary>
        private Bricks4Pocket.Core.StopWatch sw = new Bricks4Pocket.Core.StopWatch();

		bool firstTime = true;

		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtScore;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txtHiScore;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtLevel;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtLines;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.PictureBox picBricks4Pocket;
		private System.Windows.Forms.MainMenu Actions;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem mnuStartEnd;
		private System.Windows.Forms.MenuItem mnuPauseResume;
		private System.Windows.Forms.MenuItem mnuQuit;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Initializes a new instance of this game.
        /// </summary>
		public frmColorBricks()
		{		
			this.InitializeComponent();
            // default menu entry to disable Pause/Resume until 
            // a game is started - after the user clicks on start.
			mnuPauseResume.Enabled = false;
            // initialize the board.
			presenter = new BricksPresenter(this);
			// InitializeBoard runs before the first paint, which reads presenter.Width and Height
			// for the splash screen.
			presenter.InitializeBoard();
            // add a new input object to listen for user input to respond
            // to and move the bricks accordingly.
            input = new Input();
            input.RegisterAllHardwareKeys();
            // The form receives MoveLeft, MoveRight, MoveUp and MoveDown from
            // InputBuffer.ProcessBuffer, which DoGame calls during each wait.
            InputBuffer.Instance.AddObserver(this);
        }
        /// <summary>
        /// Callback called when the form is to paint itself.
        /// </summary>
        /// <param name="sender">Control initiating the paint signal.</param>
        /// <param name="e">Arguements required by the Paint signal.</param>
        private void frmColorBricks_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The Graphics objects and the off-screen bitmap are created only on the first paint;
			// DisplayBoard and the splash screen draw through them and need this paint to have
			// happened first. Later paints copy the bitmap to the screen.
			if(firstTime)
			{
                // allowing the device to respond to any user input even
                // though a game may not have started to load the custom form.
				System.Windows.Forms.Application.DoEvents();


				BricksGraphics = this.CreateGraphics();
				// The bitmap is copied to the screen at 0,0 and must cover boardCorner plus the
				// board and its border; anything drawn outside its 166 by 262 pixels is lost.
				bufferedBitmap = new Bitmap(166,262);
				bufferedGraphics = Graphics.FromImage(bufferedBitmap);
				LoadSplashScreen(BricksGraphics);
				firstTime = false;
			}
			else
			{
				// Once the form has been covered, the board and the next brick are drawn again.
				e.Graphics.DrawImage(bufferedBitmap, 0, 0);
				DisplayNext(lastNext);
			}
		}
        /// <summary>
        /// Drawing the board from the array of bricks (presenter)
        /// or the string array.
        /// </summary>
        /// <param name="arrayString">String form of the board, compared with the last one drawn to find the cells that changed.</param>
        /// <param name="brickArray">Array of bricks to draw.</param>
        /// <param name="width">Width of the array of bricks to draw.</param>
        /// <param name="height">Height of the array of bricks to draw.</param>
		public void DisplayBoard(string arrayString, IBrick[,] brickArray, int width, int height)
		{
			DrawBorder(bufferedGraphics);

			// draw the board - only the cells that changed since the last draw
			if(lastArrayString == "")
				lastArrayString = arrayString;

			// An empty string is replaced by presenter.Width*presenter.Height '0' characters so
			// the index below stays in range.
			if(arrayString == "")
				arrayString = Replicate("0", presenter.Width*presenter.Height);

			// charNum walks the string row by row: cell (x, y) is at y*width + x, e.g. (3, 2) on a
			// board 10 wide is character 23.
			int charNum = 0;
			for(int y=0; y<height; y++)
			{
				for(int x=0; x<width; x++)
				{
					// A cell is redrawn only when its character differs from the one drawn last
					// time, so both strings must hold at least width*height characters in the same
					// row-by-row order.
					if(arrayString[charNum] != lastArrayString[charNum] )
					{
						// The brick array is indexed [x, y], column first, unlike the row-first
						// order of the string.
						IBrick brick = brickArray[x,y];
						if(brick == null)
						{
							// Cells are 16 pixels square and offset by boardCorner, so cell (3, 2)
							// starts at pixel (52, 36).
							bufferedGraphics.FillRectangle(Brushes.Black
								, boardCorner.X + (x*16)
								, boardCorner.Y + (y*16)
								, 16, 16);
						}
						else
						{
							DrawBrick(bufferedGraphics
								, boardCorner.X + (x*16)
								, boardCorner.Y + (y*16)
								, (int)brick.ShapeColor);
						}
					}
					charNum++;
				}
			}
			lastArrayString = arrayString;
            // The off-screen bitmap is copied to the screen in one call, after all changed cells
            // have been painted into it.
            BricksGraphics.DrawImage(bufferedBitmap, 0, 0);	
		}
        /// <summary>
        /// Drawing the score, hiscore, lines, level and the brick next to
        /// fall on the board.
        /// </summary>
        /// <param name="score">Score - Incremented the more lines the user makes play and clears the board.</param>
        /// <param name="hiScore">HiScore - Current hi score usually carrying the value that the current score.</param>
        /// <param name="lines">Lines - Number of lines scored.</param>
        /// <param name="level">Level - Current level the user is playing.</param>
        /// <param name="next">Brick next to fall in the board.</param>
		public void DisplayScore(int score, int hiScore, int lines, int level, IShape next)
		{
            txtScore.Text = score.ToString();
            txtHiScore.Text = hiScore.ToString();
            txtLines.Text = lines.ToString();
            txtLevel.Text = level.ToString();

            DisplayNext(next);
        }
        /// <summary>
        /// Drawing the next brick.
        /// </summary>
        /// <param name="next">Next brick that will come down the column to hit the board at the top.</param>
        private void DisplayNext(IShape next)
		{
			if(next == null)
				return;
			lastNext = next;

			Graphics g = this.CreateGraphics();
			// The next-brick area is cleared as 4 by 3 cells, 64 by 48 pixels at nextCorner.
			// ShapeArray is indexed [x, y] like the board.
			g.FillRectangle(Brushes.Black
				, nextCorner.X
				, nextCorner.Y
				, 4*16, 3*16);

			for(int i=0; i<next.Height; i++)
			{
				for(int j=0; j<next.Width;j++)
				{
					IBrick brick = next.ShapeArray[j,i];
					if(brick == null)
					{
						g.FillRectangle(Brushes.Black
							, nextCorner.X + (j*16)
							, nextCorner.Y + (i*16)
							, 16, 16);
					}
					else
					{
						DrawBrick(g
							, nextCorner.X + (j*16)
							, nextCorner.Y + (i*16)
							, (int)brick.ShapeColor);
					}
				}
			}
			g.Dispose();
		}

		private void AddControl(System.Windows.Forms.Control control)
		{
			// Hashtable.Add throws ArgumentException when a control with the same name is already
			// stored.
			htControls.Add(control.Name, control);
		}

		private System.Windows.Forms.Control GetControl(string controlName)
		{
			System.Windows.Forms.Control control = null;

			// A name that is not stored gives null.
			if(htControls.ContainsKey(controlName) == true)
				control = (System.Windows.Forms.Control)htControls[controlName];

			return control;
		}

		private System.Windows.Forms.Control GetNextControl(string controlName)
		{
			System.Windows.Forms.Control control = null;

			if(htNextControls.ContainsKey(controlName) == true)
				control = (System.Windows.Forms.Control)htNextControls[controlName];

			return control;
		}

        /// <summary>
        /// Callback for the presenter - game over. Respond accordingly.
        /// </summary>
		public void GameOver()
		{
			// Clearing play ends the DoGame loop, which then returns from the menu handler that
			// started it.
			mnuPauseResume.Enabled = false;
			mnuPauseResume.Text = "Pause";
			mnuStartEnd.Text = "Start";
			play = false;
			ClearBoard(BricksGraphics);
			LoadSplashScreen(BricksGraphics);
		}

		/// <summary>
		/// Highlight a completed row when it disappears.  Called as
		/// an interface member by the presenter.
		/// </summary>
		/// <param name="row"> Number of the row to be highlighted. </param>
		public void HighlightCompletedRow(int row)
		{
			Graphics g = this.CreateGraphics();
			HighlightRow(g, row);
			g.Dispose();
		}

        /// <summary>
        /// Main game loop - as the user plays the game (<play> flag) the
        /// game clock is used to set intervals between bricks as well
        /// as listening to user input to move the bricks as required
        /// and let the user take control over when the game is paused or
        /// ended all together.
        /// </summary>
        private void DoGame()
        {
            // This loop runs inside the menu click handler that set play, so that handler does not
            // return until play is false; Pause and Resume clicks reach their handlers through
            // DoEvents and re-enter DoGame from within this loop.
            while (play)
            {
                mnuPauseResume.Enabled = true;
                // Pause stays disabled until the loop first runs. DoEvents here is what lets menu
                // clicks reach their handlers while the game runs.
                System.Windows.Forms.Application.DoEvents();

                // The fall delay shrinks by 150 ms per level: level 1 waits 650 ms and level 5
                // waits 50 ms. From level 6 it stays at 50 ms, so keys are still polled between
                // falls.
                int interval = Math.Max(INTERVAL_DECREMENT, (INITIAL_INTERVAL - (INTERVAL_DECREMENT * presenter.Level * 3)));
                Int64 start = sw.CurrentTick();
                Int64 delta = sw.DeltaTime_ms(sw.CurrentTick(), start);

                // Busy-wait that polls keys and dispatches them until the interval has passed;
                // each key handled spends about 80 ms inside ProcessBuffer, and that time counts
                // toward the same interval.
                while (delta < interval)
                {
                    StoreInputBuffer();
                    InputBuffer.Instance.ProcessBuffer();
                    delta = sw.DeltaTime_ms(sw.CurrentTick(), start);
                }

                // play is read again so that no Tick follows once play has been cleared during the
                // wait.
                if (play)
                    presenter.Tick();
            }
        }
        /// <summary>
        /// String helper function to replicate N times a string.
        /// </summary>
        /// <param name="s">The initial string to be replicated.</param>
        /// <param name="n">Number of times the initial string is to be replicated.</param>
        /// <returns></returns>
        private string Replicate(string s, int n)
		{
			string r = "";
			// An n of zero or less gives an empty string.
			for(int i=0; i<n; i++)
				r = r + s;
			return r;
		}

        /// <summary>
        /// Enumeration helper function.
        /// </summary>
        /// <param name="numColor">ShapeColor in integer type.</param>
        /// <returns>ShapeColor value matching the number of the color.</returns>
        private ShapeColor GetShapeColor(int numColor)
		{
			// Any number outside 1 to 9 falls back to Color1.
			ShapeColor resShapeColor = ShapeColor.Color1;

			switch(numColor)
			{
				case 1:
					resShapeColor = ShapeColor.Color1;
					break;
				case 2:
					resShapeColor = ShapeColor.Color2;
					break;
				case 3:
					resShapeColor = ShapeColor.Color3;
					break;
				case 4:
					resShapeColor = ShapeColor.Color4;
					break;
				case 5:
					resShapeColor = ShapeColor.Color5;
					break;
				case 6:
					resShapeColor = ShapeColor.Color6;
					break;
				case 7:
					resShapeColor = ShapeColor.Color7;
					break;
				case 8:
					resShapeColor = ShapeColor.Color8;
					break;
				case 9:
					resShapeColor = ShapeColor.Color9;
					break;
			}
			return resShapeColor;
		}
        /// <summary>
        /// Helper function to draw the border around the board.
        /// </summary>
        /// <param name="g">Graphics object.</param>
		void DrawBorder(Graphics g)
		{
			// Draw the border around the area of the board
			if(presenter != null)
			{
				// The border sits one pixel outside the cells, and DrawRectangle covers width+1
				// pixels, so with Width 10 the lines fall at x 3 and 164 around cells spanning 4
				// to 163.
				g.DrawRectangle(Pens.White
					, boardCorner.X - 1
					, boardCorner.Y - 1
					, 16*presenter.Width + 1
					, 16*presenter.Height + 1);

			}
		}

        /// <summary>
        /// Helper function to clear the board.
        /// </summary>
        /// <param name="g">Graphics object.</param>
		void ClearBoard(Graphics g)
		{
			// Fill the area of the board with black
			if(presenter != null)
			{
				g.FillRectangle(Brushes.Black
					, boardCorner.X
					, boardCorner.Y
					, 16*presenter.Width
					, 16*presenter.Height);
			}
		}

        /// <summary>
        /// Helper function to create a visual splash screen similar to 
        /// traditional computer title screens before the game begins to 
        /// display initial program information.
        /// </summary>
        /// <param name="g">Graphics object.</param>
		void LoadSplashScreen(Graphics g)
		{
            Assembly _assembly;
            _assembly = Assembly.GetExecutingAssembly();

            // Drawn in black to erase the white border that DrawBorder leaves around the board.
            g.DrawRectangle(Pens.Black
                           , boardCorner.X - 1
                           , boardCorner.Y - 1
                           , 16 * presenter.Width + 1
                           , 16 * presenter.Height + 1);
            // The new Bricks4Pocket logo.
            Bitmap blockBitmap = new Bitmap(_assembly.GetManifestResourceStream("Bricks4Pocket.Images.BrickWall.jpg"));

			ClearBoard(bufferedGraphics);

			string title = "Bricks!";
			string firstLine = "2008 Torverel Selvatra";
			string secondLine = "";

			Font titleFont = new Font("Arial", 28, FontStyle.Bold);
			Font firstLineFont = new Font("Arial", 8, FontStyle.Regular);
			Font secondLineFont = new Font("Arial", 8, FontStyle.Regular);


			// Each line is centred within the board width, measured from the left edge of the
			// bitmap.
			int titleX = (presenter.Width*16 - (int)bufferedGraphics.MeasureString(title, titleFont).Width) / 2;
			int firstLineX = (presenter.Width*16 - (int)bufferedGraphics.MeasureString(firstLine, firstLineFont).Width) / 2;
			int secondLineX = (presenter.Width*16 - (int)bufferedGraphics.MeasureString(secondLine, secondLineFont).Width) / 2;

            // The title sits two cells above the middle row and the text lines one and two cells
            // below it; for a height of 20 the title lands at y 132.
            int titleY = boardCorner.Y + ((presenter.Height / 2) - 2) * 16;
			int firstLineY = boardCorner.Y + ((presenter.Height / 2) + 1) * 16;
			int secondLineY = boardCorner.Y + ((presenter.Height / 2) + 2) * 16;

			// Each line slides up one pixel per frame from near the bottom of the board to its
			// row, repainting the image and every earlier line each time. For a height of 20 the
			// title alone takes 129 frames, all on the UI thread.
			for(int y=boardCorner.Y + (presenter.Height-4)*16; y>= titleY; y--)
			{
				DrawImageAndText(bufferedGraphics, blockBitmap
                    , new Point(boardCorner.X, boardCorner.Y)
                    , new string[] { title }
                    , new Brush[] { Brushes.Red }
					, new Point[] { new Point(titleX, y) }
					, new Font[] { titleFont });
                g.DrawImage(bufferedBitmap, 0, 0);
			}

			for(int y=boardCorner.Y + (presenter.Height-4)*16; y >= firstLineY; y--)
			{
				DrawImageAndText(bufferedGraphics, blockBitmap
                    , new Point(boardCorner.X, boardCorner.Y)
					, new string[] {title, firstLine}
                    , new Brush[] { Brushes.Red, Brushes.Yellow }
					, new Point[] { new Point(titleX, titleY), new Point(firstLineX, y) }
					, new Font[] { titleFont, firstLineFont });
                g.DrawImage(bufferedBitmap, 0, 0);
            }
			// The third line starts one cell from the bottom instead of four.
			for(int y=boardCorner.Y + (presenter.Height-1)*16; y >= secondLineY; y--)
			{
				DrawImageAndText(bufferedGraphics, blockBitmap
                    , new Point(boardCorner.X, boardCorner.Y)
					, new string[] {title, firstLine, secondLine}
                    , new Brush[] { Brushes.Red, Brushes.Yellow, Brushes.Yellow }
					, new Point[] { new Point(titleX, titleY), new Point(firstLineX, firstLineY), new Point(secondLineX, y) }
					, new Font[] { titleFont, firstLineFont, secondLineFont });
                g.DrawImage(bufferedBitmap, 0, 0);
            }
			blockBitmap.Dispose();
			titleFont.Dispose();
			firstLineFont.Dispose();
			secondLineFont.Dispose();
		}
        /// <summary>
        /// Helper function to draw an image and text on an off-screen
        /// bitmap surface.
        /// </summary>
        /// <param name="g">Graphics surface.</param>
        /// <param name="bitmap">Bitmap.</param>
        /// <param name="bitmapCorner">Location of the bitmap on the drawing surface.</param>
        /// <param name="textStrings">Text to display along with the bitmap.</param>
        /// <param name="brushes">Colors the text shall be displayed in.</param>
        /// <param name="textPoints">Location of the text on the drawing surface.</param>
        /// <param name="fonts">Fonts information regarding the text to display.</param>
		void DrawImageAndText(Graphics g, Bitmap bitmap, Point bitmapCorner, 
            string[] textStrings, Brush[] brushes, Point[] textPoints, Font[] fonts)
		{
			int j=0;

			g.DrawImage(bitmap, bitmapCorner.X, bitmapCorner.Y);
			foreach(string s in textStrings)
			{
				// textStrings, fonts, brushes and textPoints are parallel arrays read with the
				// same index, so each of the others needs at least as many entries as textStrings.
				g.DrawString(textStrings[j], fonts[j],
					brushes[j], textPoints[j].X, textPoints[j].Y);
				j++;
			}
		}

		void DrawGradientBrick(Graphics g, int x, int y, int width, int height
			, Color firstColor, Color secondColor)
		{
			// Integer division truncates the per-line step, and a height of zero throws
			// DivideByZeroException. Example: red 200 to 100 over 16 lines steps by 6 and ends at
			// 196, not 200.
			int redIncrement = (firstColor.R - secondColor.R) / height;
			int greenIncrement = (firstColor.G - secondColor.G) / height;
			int blueIncrement = (firstColor.B - secondColor.B) / height;

			int newRed = secondColor.R;
			int newGreen = secondColor.G;
			int newBlue = secondColor.B;
			


			// height+1 lines are drawn, starting from secondColor at the top and moving toward
			// firstColor at the bottom.
			for(int i=y; i<= y + height; i++)
			{
				Color newColor = Color.FromArgb(newRed, newGreen, newBlue);

				g.DrawLine(new Pen(newColor), x, i, x+width, i);

				newRed += redIncrement;
				newGreen += greenIncrement;
				newBlue += blueIncrement;
			}
		}
		void DrawBrick(Graphics g, int x, int y, int numColor)
		{
            // blocks from a sprite
			Bitmap bmpBrick = BrickBitmaps.Instance.GetBitmapBrickByNumber(numColor);
			g.DrawImage(bmpBrick, x, y);
		}

        /// <summary>
        /// Helper function to highlight a row that has been cleared by the user.
        /// </summary>
        /// <param name="g">Graphics object.</param>
        /// <param name="row">Row number being highlighted.</param>
		void HighlightRow(Graphics g, int row)
		{
            // blocks from a sprite
			for(int repeat=0; repeat < 4; repeat++)
			{
				// The row flashes four times, 100 ms lit and 100 ms dark, which blocks the UI
				// thread for about 800 ms.
				Bitmap bmpBrick = BrickBitmaps.Instance.HightlightedRow;		
				g.DrawImage(bmpBrick, boardCorner.X, boardCorner.Y+(row*16));
				// Under Mono a drawing reaches the screen only when window messages are taken in.
				System.Windows.Forms.Application.DoEvents();
				System.Threading.Thread.Sleep(100);

				bmpBrick = BrickBitmaps.Instance.DarkRow;		
				g.DrawImage(bmpBrick, boardCorner.X, boardCorner.Y+(row*16));
				System.Windows.Forms.Application.DoEvents();
				System.Threading.Thread.Sleep(100);
			}
		}
        /// <summary>
        /// Helper function to capture all input from the user to store it
        /// in the global queue of transaction used by the game to deliver
        /// the information regarding input from the user and game input
        /// events (such as tick when the bricks fall) to the presenter.
        /// </summary>
		void StoreInputBuffer()
		{
            input.Update();
            // Only a key release pushes a value, so holding a key yields one move. The stack hands
            // back the last push first, so keys released in the same poll are handled in the order
            // Up, Down, Right, Left.
            if (input.KeyJustReleased((int)Keys.Left))
                InputBuffer.Instance.Push((int)Keys.Left);
            if (input.KeyJustReleased((int)Keys.Right))
                InputBuffer.Instance.Push((int)Keys.Right);
            if (input.KeyJustReleased((int)Keys.Down))
                InputBuffer.Instance.Push((int)Keys.Down);
            if (input.KeyJustReleased((int)Keys.Up))
                InputBuffer.Instance.Push((int)Keys.Up);
		}

        #region IInputObserver implementation
		// Input Buffer:
		// Move a falling brick left
		public void MoveLeft()
		{
			presenter.MoveLeft();
		}
		// Move a falling brick right
		public void MoveRight()
		{
			presenter.MoveRight();
		}
		// Rotate a falling brick
		public void MoveUp()
		{
			// The up key rotates the falling brick instead of moving it.
			presenter.Rotate270();
		}
		// Move a falling brick down
		public void MoveDown()
		{
			presenter.MoveDown();
        }
        #endregion

        #region IView/Windows form menu to handle input from the user 
        // Menu Strip for Smart Device
		private void mnuStartEnd_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Application.DoEvents();
			// A paused game, whose pause item reads Resume, is ended too.
			if(play == true || mnuPauseResume.Text == "Resume")
			{
				GameOver();
			}
			else
			{
				mnuStartEnd.Text = "End";
				play = true;
				// The board is reset before the buffer is cleared and the loop started, so the
				// first Tick works on a fresh board.
				presenter.InitializeBoard();
				ClearBoard(bufferedGraphics);
				// The cleared board holds no bricks: every cell that is not '0' is drawn first.
				lastArrayString = Replicate("0", presenter.Width*presenter.Height);
				// Blocks here until play is cleared by End, Pause or GameOver.
				DoGame();
			}
		}

		private void mnuPauseResume_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Application.DoEvents();
			if(play == true)
			{
                this.mnuPauseResume.Text = "Resume";
            }
			else
            {
                this.mnuPauseResume.Text = "Pause";
            }
            // Filling the last string with '1' makes every cell whose next character is not '1'
            // count as changed, so the board is repainted after Pause or Resume.
            lastArrayString = Replicate("1", lastArrayString.Length);
            play = !play;
			// With play now false this call returns at once and the outer loop stops at its next
			// check; with play true the game loop runs again inside this handler.
			DoGame();
		}

		private void mnuQuit_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Application.Exit();
			// During a game the DoEvents of DoGame takes in the quit message that Exit posts, and
			// the message loop would wait for ever; so the process is ended here.
			Environment.Exit(0);
		}
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
		
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label9 = new System.Windows.Forms.Label();
            this.txtScore = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtHiScore = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtLevel = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtLines = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.Actions = new System.Windows.Forms.MainMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.mnuStartEnd = new System.Windows.Forms.MenuItem();
            this.mnuPauseResume = new System.Windows.Forms.MenuItem();
            this.mnuQuit = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(166, 47);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(66, 21);
            this.label9.Text = "hi score";
            // 
            // txtScore
            // 
            this.txtScore.BackColor = System.Drawing.Color.White;
            this.txtScore.Enabled = false;
            this.txtScore.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.txtScore.ForeColor = System.Drawing.Color.Black;
            this.txtScore.Location = new System.Drawing.Point(166, 19);
            this.txtScore.Name = "txtScore";
            this.txtScore.Size = new System.Drawing.Size(65, 23);
            this.txtScore.TabIndex = 27;
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(166, -2);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 21);
            this.label10.Text = "score";
            // 
            // txtHiScore
            // 
            this.txtHiScore.BackColor = System.Drawing.Color.White;
            this.txtHiScore.Enabled = false;
            this.txtHiScore.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.txtHiScore.ForeColor = System.Drawing.Color.Black;
            this.txtHiScore.Location = new System.Drawing.Point(166, 68);
            this.txtHiScore.Name = "txtHiScore";
            this.txtHiScore.Size = new System.Drawing.Size(65, 23);
            this.txtHiScore.TabIndex = 29;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(166, 194);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 21);
            this.label6.Text = "next";
            // 
            // txtLevel
            // 
            this.txtLevel.BackColor = System.Drawing.Color.White;
            this.txtLevel.Enabled = false;
            this.txtLevel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.txtLevel.ForeColor = System.Drawing.Color.Black;
            this.txtLevel.Location = new System.Drawing.Point(166, 166);
            this.txtLevel.Name = "txtLevel";
            this.txtLevel.Size = new System.Drawing.Size(65, 23);
            this.txtLevel.TabIndex = 32;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(166, 145);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(66, 21);
            this.label7.Text = "level";
            // 
            // txtLines
            // 
            this.txtLines.BackColor = System.Drawing.Color.White;
            this.txtLines.Enabled = false;
            this.txtLines.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.txtLines.ForeColor = System.Drawing.Color.Black;
            this.txtLines.Location = new System.Drawing.Point(166, 117);
            this.txtLines.Name = "txtLines";
            this.txtLines.Size = new System.Drawing.Size(65, 23);
            this.txtLines.TabIndex = 31;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(166, 96);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(66, 21);
            this.label8.Text = "lines";
            // 
            // Actions
            // 
            this.Actions.MenuItems.Add(this.menuItem1);
            // 
            // menuItem1
            // 
            this.menuItem1.MenuItems.Add(this.mnuStartEnd);
            this.menuItem1.MenuItems.Add(this.mnuPauseResume);
            this.menuItem1.MenuItems.Add(this.mnuQuit);
            this.menuItem1.Text = "Actions";
            // 
            // mnuStartEnd
            // 
            this.mnuStartEnd.Text = "Start";
            this.mnuStartEnd.Click += new System.EventHandler(this.mnuStartEnd_Click);
            // 
            // mnuPauseResume
            // 
            this.mnuPauseResume.Text = "Pause";
            this.mnuPauseResume.Click += new System.EventHandler(this.mnuPauseResume_Click);
            // 
            // mnuQuit
            // 
            this.mnuQuit.Text = "Quit";
            this.mnuQuit.Click += new System.EventHandler(this.mnuQuit_Click);
            // 
            // frmColorBricks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(257, 285);
            this.ControlBox = false;
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtScore);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtHiScore);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtLevel);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtLines);
            this.Controls.Add(this.label8);
            this.Menu = this.Actions;
            this.Name = "frmColorBricks";
            this.Text = "Bricks!";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmColorBricks_Paint);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
