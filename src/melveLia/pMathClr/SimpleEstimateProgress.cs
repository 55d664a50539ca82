namespace melveLia.pMathClr
{
	/// <summary>
	/// The average speed since the first update: progress made divided by the time taken. A
	/// progress that goes back (the task started over) starts the measurement again.
	/// </summary>
	public class SimpleEstimateProgress : IEstimateProgress
	{
		private bool mStarted;
		private double mStartProgress;
		private double mStartTime;
		private double mLastProgress;
		private double mSpeed;

		public void Update(double progress, double time)
		{
			if (!mStarted || progress < mLastProgress)
			{
				mStarted = true;
				mStartProgress = progress;
				mStartTime = time;
				mLastProgress = progress;
				mSpeed = 0;
				return;
			}
			mLastProgress = progress;
			double elapsed = time - mStartTime;
			mSpeed = elapsed > 0 ? (progress - mStartProgress) / elapsed : 0;
		}

		public double AverageSpeed
		{
			get { return mSpeed; }
		}
	}
}
