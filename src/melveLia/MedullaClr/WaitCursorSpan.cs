namespace melveLia.MedullaClr
{
	using System;
	using System.Threading;
	using System.Windows.Forms;

	/// <summary>
	/// Shows the wait cursor while alive (new ... Dispose, or a using block). Spans nest: the cursor
	/// goes back only when the last one ends.
	/// </summary>
	public class WaitCursorSpan : IDisposable
	{
		private static int mActive;
		private bool mDisposed;

		public WaitCursorSpan()
		{
			if (Interlocked.Increment(ref mActive) == 1)
			{
				Application.UseWaitCursor = true;
				Cursor.Current = Cursors.WaitCursor;
			}
		}

		public void Dispose()
		{
			if (mDisposed)
				return;
			mDisposed = true;
			if (Interlocked.Decrement(ref mActive) == 0)
			{
				Application.UseWaitCursor = false;
				Cursor.Current = Cursors.Default;
			}
		}
	}
}
