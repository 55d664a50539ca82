namespace melveLia.pMathClr
{
	/// <summary>
	/// Learns how fast a task moves from its progress (0..1) seen at points in time, so that the
	/// time left can be estimated as (1 - progress) / AverageSpeed.
	/// </summary>
	public interface IEstimateProgress
	{
		/// <summary>
		/// Records the progress (0..1) reached at the time (seconds).
		/// </summary>
		void Update(double progress, double time);

		/// <summary>
		/// Progress per second; 0 while no speed is known yet.
		/// </summary>
		double AverageSpeed { get; }
	}
}
