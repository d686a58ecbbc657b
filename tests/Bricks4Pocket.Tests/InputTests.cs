/*
 * Checks that Input counts a key once, on its release, and that InputBuffer turns arrow keys into
 * observer moves. Tests run one at a time, as these and GameTests share InputBuffer.Instance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Bricks4Pocket.Tests
{
	/// <summary>
	/// The keyboard and the buffer of moves.
	/// </summary>
	public class InputTests
	{
		private const int WM_KEYDOWN = 0x0100;
		private const int WM_KEYUP = 0x0101;

		private class RecordingObserver : IInputObserver
		{
			public List<string> Calls = new List<string>();

			public void MoveLeft() { Calls.Add("Left"); }

			public void MoveRight() { Calls.Add("Right"); }

			public void MoveUp() { Calls.Add("Up"); }

			public void MoveDown() { Calls.Add("Down"); }
		}

		private static void Receive(Input input, int msg, int key)
		{
			// PreFilterMessage is called directly, so no window or message loop is needed.
			Message m = Message.Create(IntPtr.Zero, msg, (IntPtr)key, IntPtr.Zero);
			input.PreFilterMessage(ref m);
		}

		[Fact]
		public void KeyCountsOnceWhenReleased()
		{
			Input input = new Input();

			Receive(input, WM_KEYDOWN, (int)Keys.Left);
			// Key down is not recorded; only key up is.
			input.Update();
			Assert.False(input.KeyJustReleased((int)Keys.Left));

			Receive(input, WM_KEYUP, (int)Keys.Left);
			input.Update();
			Assert.True(input.KeyJustReleased((int)Keys.Left));
			Assert.False(input.KeyJustReleased((int)Keys.Right));

			// Each Update replaces the released list, so a release counts for one Update only.
			input.Update();
			Assert.False(input.KeyJustReleased((int)Keys.Left));
		}

		[Fact]
		public void BufferKeepsArrowKeysAndCallsTheirMovesLastFirst()
		{
			RecordingObserver observer = new RecordingObserver();
			InputBuffer.Instance.AddObserver(observer);
			try
			{
				// A and Enter are not arrow keys and, as expected below, call no move; the arrows
				// come back newest first.
				foreach(Keys key in new Keys[] {Keys.Left, Keys.A, Keys.Up, Keys.Enter, Keys.Right, Keys.Down})
					InputBuffer.Instance.Push((int)key);
				InputBuffer.Instance.ProcessBuffer();
			}
			finally
			{
				// Removing the observer keeps the shared instance from calling it in later tests.
				InputBuffer.Instance.observers.Remove(observer);
			}

			Assert.Equal(new List<string> {"Down", "Right", "Up", "Left"}, observer.Calls);
		}
	}
}
