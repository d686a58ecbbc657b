using System;
using System.Diagnostics;

namespace Bricks4Pocket.Core
{
	/// <summary>
	/// Game clock read from the high-resolution performance counter.
	/// </summary>
	public class StopWatch
	{
		/// <summary>
		/// Current tick of the high-resolution counter.
		/// </summary>
		public Int64 CurrentTick()
		{
			return Stopwatch.GetTimestamp();
		}

		/// <summary>
		/// Milliseconds between two ticks.
		/// </summary>
		/// <param name="later">The later tick.</param>
		/// <param name="earlier">The earlier tick.</param>
		public Int64 DeltaTime_ms(Int64 later, Int64 earlier)
		{
			return (later - earlier) * 1000 / Stopwatch.Frequency;
		}
	}
}
