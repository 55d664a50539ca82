namespace melveLia.MedullaClr.MediaClr.FormControls
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Windows.Forms;
	using melveLia.MedullaClr.MediaClr.Service;

	/// <summary>
	/// Shows a progress window while its transcode service runs. When the service begins, the
	/// owner is asked for the window through CreateProgressForm; the window is linked to the
	/// service, shown over ParentForm, and closed when the service ends.
	/// </summary>
	public class MediaTranscodeProgressComponent : Component, ISupportInitialize
	{
		/// <summary>
		/// The handler puts the window to show into ProgressForm; left null, no window shows.
		/// </summary>
		public class CreateProgressFormEventArgs : EventArgs
		{
			public IMediaTranscodeProgressForm ProgressForm { get; set; }
		}

		private MediaTranscodeServiceComponent mMediaTranscodeService;
		private IMediaTranscodeProgressForm mProgressForm;

		public MediaTranscodeProgressComponent()
		{
		}

		public MediaTranscodeProgressComponent(IContainer container)
		{
			container.Add(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				CloseProgressForm();
				this.MediaTranscodeService = null;
				CreateProgressForm = null;
			}
			base.Dispose(disposing);
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		public event EventHandler<CreateProgressFormEventArgs> CreateProgressForm;

		protected virtual void OnCreateProgressForm(CreateProgressFormEventArgs e)
		{
			if (CreateProgressForm != null)
				CreateProgressForm(this, e);
		}

		[Category("Linking")]
		[DefaultValue(null)]
		public MediaTranscodeServiceComponent MediaTranscodeService
		{
			[DebuggerStepThrough]
			get { return mMediaTranscodeService; }
			set
			{
				if (mMediaTranscodeService != value)
				{
					if (mMediaTranscodeService != null)
					{
						mMediaTranscodeService.BeginTranscoding -= new EventHandler(mMediaTranscodeService_BeginTranscoding);
						mMediaTranscodeService.EndTranscoding -= new EventHandler(mMediaTranscodeService_EndTranscoding);
					}
					mMediaTranscodeService = value;
					if (mMediaTranscodeService != null)
					{
						mMediaTranscodeService.BeginTranscoding += new EventHandler(mMediaTranscodeService_BeginTranscoding);
						mMediaTranscodeService.EndTranscoding += new EventHandler(mMediaTranscodeService_EndTranscoding);
					}
				}
			}
		}

		/// <summary>
		/// The window the progress window is shown over.
		/// </summary>
		[Category("Linking")]
		[DefaultValue(null)]
		public Form ParentForm { get; set; }

		private void mMediaTranscodeService_BeginTranscoding(object sender, EventArgs e)
		{
			if (mProgressForm != null)
				return;
			CreateProgressFormEventArgs args = new CreateProgressFormEventArgs();
			OnCreateProgressForm(args);
			mProgressForm = args.ProgressForm;
			if (mProgressForm != null)
			{
				mProgressForm.MediaTranscodeService = mMediaTranscodeService;
				mProgressForm.Show(ParentForm);
			}
		}

		private void mMediaTranscodeService_EndTranscoding(object sender, EventArgs e)
		{
			CloseProgressForm();
		}

		private void CloseProgressForm()
		{
			IMediaTranscodeProgressForm form = mProgressForm;
			mProgressForm = null;
			if (form != null)
			{
				form.MediaTranscodeService = null;
				form.Close();
				IDisposable disposable = form as IDisposable;
				if (disposable != null)
					disposable.Dispose();
			}
		}
	}
}
