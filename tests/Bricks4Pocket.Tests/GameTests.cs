using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Bricks4Pocket.Tests
{
	/// <summary>
	/// The program as a player meets it: the window, its menu and its keys, under a display.
	/// </summary>
	public class GameTests
	{
		private const int WM_KEYUP = 0x0101;
		private const int LEFT = 37;

		/// <summary>
		/// The board as it stands on the screen.
		/// </summary>
		private static Bitmap CaptureBoard(Form form)
		{
			Bitmap board = new Bitmap(160, 256);
			using(Graphics g = Graphics.FromImage(board))
				g.CopyFromScreen(form.PointToScreen(new Point(4, 4)), Point.Empty, board.Size);
			return board;
		}

		/// <summary>
		/// Leftmost pixel column of the board that is not black, or -1.
		/// </summary>
		private static int LeftmostBrickX(Form form)
		{
			using(Bitmap board = CaptureBoard(form))
			{
				for(int x=0; x<board.Width; x++)
					for(int y=0; y<board.Height; y++)
						if(board.GetPixel(x, y).ToArgb() != Color.Black.ToArgb())
							return x;
			}
			return -1;
		}

		private static void Pump(int ms)
		{
			DateTime end = DateTime.Now.AddMilliseconds(ms);
			while(DateTime.Now < end)
				Application.DoEvents();
		}

		[Fact]
		public void SplashThenStartPlaysLeftKeyMovesEndStops()
		{
			frmColorBricks form = new frmColorBricks();
			try
			{
				form.Show();
				Pump(1000);
				using(Bitmap splash = CaptureBoard(form))
					Assert.NotEqual(Color.Black.ToArgb(), splash.GetPixel(80, 20).ToArgb());

				MenuItem startEnd = form.Menu.MenuItems[0].MenuItems[0];
				int before = -1, after = -1;
				string lines = null;
				Timer timer = new Timer();
				timer.Interval = 1500;
				timer.Tick += delegate
				{
					if(before == -1)
					{
						before = LeftmostBrickX(form);
						Message up = Message.Create(form.Handle, WM_KEYUP, (IntPtr)LEFT, IntPtr.Zero);
						Application.FilterMessage(ref up);
						return;
					}
					after = LeftmostBrickX(form);
					lines = form.Controls["txtLines"].Text;
					timer.Stop();
					startEnd.PerformClick();
				};
				timer.Start();
				// Runs the game until the timer chooses End.
				startEnd.PerformClick();

				Assert.True(before > 16, "a brick falls in the middle");
				Assert.Equal(before - 16, after);
				Assert.Equal("0", lines);
				Assert.Equal("Start", startEnd.Text);
			}
			finally
			{
				InputBuffer.Instance.observers.Remove(form);
				form.Dispose();
			}
		}
	}
}
