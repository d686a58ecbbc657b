using System;
using System.Drawing;
using System.Reflection;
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
		public void SplashThenStartPlaysLeftKeyMovesPauseHoldsEndStops()
		{
			frmColorBricks form = new frmColorBricks();
			try
			{
				form.Show();
				Pump(1000);
				using(Bitmap splash = CaptureBoard(form))
					Assert.NotEqual(Color.Black.ToArgb(), splash.GetPixel(80, 20).ToArgb());

				MenuItem startEnd = form.Menu.MenuItems[0].MenuItems[0];
				MenuItem pauseResume = form.Menu.MenuItems[0].MenuItems[1];
				int before = -1, after = -1;
				bool restarted = false;
				string lines = null;
				Timer timer = new Timer();
				timer.Interval = 1500;
				timer.Tick += delegate
				{
					if(before == -1)
					{
						before = LeftmostBrickX(form);
						Message up = Message.Create(form.Handle, WM_KEYUP, (IntPtr)Keys.Left, IntPtr.Zero);
						Application.FilterMessage(ref up);
						return;
					}
					if(after != -1)
					{
						// End did not end the paused game but began one; this ends it.
						restarted = true;
						timer.Stop();
						startEnd.PerformClick();
						return;
					}
					after = LeftmostBrickX(form);
					lines = form.Controls["txtLines"].Text;
					timer.Stop();
					pauseResume.PerformClick();
				};
				timer.Start();
				// Runs the game until the timer chooses Pause.
				startEnd.PerformClick();

				Assert.True(before > 16, "a brick falls in the middle");
				Assert.Equal(before - 16, after);
				Assert.Equal("0", lines);
				Assert.Equal("Resume", pauseResume.Text);
				// The paused board is drawn again when the form is repainted.
				form.Refresh();
				Pump(300);
				Assert.Equal(after, LeftmostBrickX(form));

				timer.Start();
				startEnd.PerformClick();
				timer.Stop();
				Assert.False(restarted, "End on a paused game ends it");
				Assert.Equal("Start", startEnd.Text);
				Assert.Equal("Pause", pauseResume.Text);
			}
			finally
			{
				InputBuffer.Instance.observers.Remove(form);
				form.Dispose();
			}
		}

		[Fact]
		public void KeysStillSteerFromLevelSix()
		{
			frmColorBricks form = new frmColorBricks();
			try
			{
				form.Show();
				Pump(1000);
				object presenter = typeof(frmColorBricks).GetField("presenter", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
				FieldInfo level = presenter.GetType().GetField("level", BindingFlags.NonPublic | BindingFlags.Instance);
				MenuItem startEnd = form.Menu.MenuItems[0].MenuItems[0];
				int before = -1, after = -1;
				DateTime sent = DateTime.MaxValue;
				Timer timer = new Timer();
				timer.Interval = 50;
				timer.Tick += delegate
				{
					level.SetValue(presenter, 6);
					if(sent == DateTime.MaxValue)
					{
						before = LeftmostBrickX(form);
						// The splash fills the board until the first shape is drawn.
						if(before <= 0)
							return;
						Message up = Message.Create(form.Handle, WM_KEYUP, (IntPtr)Keys.Left, IntPtr.Zero);
						Application.FilterMessage(ref up);
						sent = DateTime.Now;
						return;
					}
					if(DateTime.Now < sent.AddMilliseconds(250))
						return;
					after = LeftmostBrickX(form);
					timer.Stop();
					startEnd.PerformClick();
				};
				timer.Start();
				startEnd.PerformClick();

				Assert.Equal(before - 16, after);
			}
			finally
			{
				InputBuffer.Instance.observers.Remove(form);
				form.Dispose();
			}
		}
	}
}
