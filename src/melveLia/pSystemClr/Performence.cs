using System.Diagnostics;

namespace melveLia.pSystemClr
{
	/// <summary>
	/// The program's clock for measuring time spans (progress estimates, double clicks).
	/// </summary>
	public static class Performence
	{
		private static readonly Stopwatch Clock = Stopwatch.StartNew();

		/// <summary>
		/// Seconds since the program first asked for the time, at the resolution of the
		/// performance counter.
		/// </summary>
		public static double PerformanceTime()
		{
			return (double)Clock.ElapsedTicks / Stopwatch.Frequency;
		}
	}
}
