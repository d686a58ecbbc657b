using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Bricks4Pocket
{
	/// <summary>
	/// The keyboard: key releases reach it through a message filter and are
	/// taken in by Update.
	/// </summary>
	public class Input : IMessageFilter
	{
		private const int WM_KEYUP = 0x0101;

		/// <summary>
		/// Keys released since the last Update.
		/// </summary>
		private List<int> releasing = new List<int>();
		/// <summary>
		/// Keys released between the two last Updates.
		/// </summary>
		private List<int> released = new List<int>();

		/// <summary>
		/// From now on the program's key messages reach this Input.
		/// </summary>
		public void RegisterAllHardwareKeys()
		{
			Application.AddMessageFilter(this);
		}

		/// <summary>
		/// Takes in the waiting window messages and the keys released since the
		/// Update before.
		/// </summary>
		public void Update()
		{
			Application.DoEvents();
			released = releasing;
			releasing = new List<int>();
		}

		/// <summary>
		/// True when the key was released between the two last Updates.
		/// </summary>
		/// <param name="key">Virtual key code, e.g. 37 for Left.</param>
		public bool KeyJustReleased(int key)
		{
			return released.Contains(key);
		}

		public bool PreFilterMessage(ref Message m)
		{
			if(m.Msg == WM_KEYUP)
				releasing.Add(m.WParam.ToInt32());
			return false;
		}
	}
}
