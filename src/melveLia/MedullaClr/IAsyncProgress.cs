namespace melveLia.MedullaClr
{
	/// <summary>Progress of work that goes on in the background (e.g. a frame still being made).</summary>
	public interface IAsyncProgress
	{
		/// <summary>True while the work is not done.</summary>
		bool Pending { get; }

		/// <summary>True when GetProgress gives a meaningful amount.</summary>
		bool Assessable { get; }

		void GetProgress(out long current, out long total);
	}
}
