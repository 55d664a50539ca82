// Stand-in for the update-check service, which asks the maker's server for new versions. No server
// is reached from here: the component keeps the download, history and setup addresses the program
// sets (none, in its designer code) and finds no update.
namespace melveLia.MedullaClr
{
	using System.ComponentModel;

	public class UpdateCheckComponentClr : Component, ISupportInitialize
	{
		public UpdateCheckComponentClr()
		{
		}

		public UpdateCheckComponentClr(IContainer container)
		{
			container.Add(this);
		}

		[DefaultValue(null)] public string DownloadPath { get; set; }
		[DefaultValue(null)] public string HistoryPath { get; set; }
		[DefaultValue(null)] public string Setup32bitPath { get; set; }
		[DefaultValue(null)] public string Setup64bitPath { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
