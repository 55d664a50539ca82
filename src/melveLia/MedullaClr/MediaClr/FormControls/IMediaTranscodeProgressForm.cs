namespace melveLia.MedullaClr.MediaClr.FormControls
{
	using System.Windows.Forms;
	using melveLia.MedullaClr.MediaClr.Service;

	/// <summary>
	/// A window that shows the progress of a transcode service while it runs. The
	/// MediaTranscodeProgressComponent links it to the service, shows it and closes it.
	/// </summary>
	public interface IMediaTranscodeProgressForm
	{
		MediaTranscodeServiceComponent MediaTranscodeService { get; set; }

		void Show(Form parentForm);

		void Close();
	}
}
