namespace melveLia.MedullaClr
{
	using System;

	/// <summary>
	/// Brackets the program's run (Program.Main): Startup loads the stored environment settings
	/// before the first window needs them; Cleanup writes them back. Disposing without Cleanup
	/// cleans up too.
	/// </summary>
	public class MasterBootstrap : IDisposable
	{
		private bool mStarted;

		public void Startup()
		{
			if (mStarted)
				return;
			mStarted = true;
			Medulla.EnsurePersistentEnvarc();
			Medulla.VerboseWriteLine("MasterBootstrap: started, settings " + Medulla.PersistentEnvarcFileName + (Medulla.EnvReadable ? "" : " (not readable)"));
		}

		public void Cleanup()
		{
			if (!mStarted)
				return;
			mStarted = false;
			if (!Medulla.SavePersistentEnvarc())
				Medulla.VerboseWriteLine("MasterBootstrap: settings not saved");
		}

		public void Dispose()
		{
			Cleanup();
		}
	}
}
