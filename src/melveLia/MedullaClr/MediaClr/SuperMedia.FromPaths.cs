namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>Opening a clip: its files (parts) together with the clip's own properties.</summary>
	public partial class SuperMedia
	{
		/// <summary>
		/// Opens the clip's main part (par[0], with its crypt settings) and applies the part's
		/// properties and then the clip's (props). The engine opens one file a media, so further
		/// parts are not joined to it; it reads a file the same way for playing and for
		/// exporting, so forExporting changes nothing. Null when the file does not open.
		/// </summary>
		public static SuperMedia FromPath(OpenMediaParam[] par, ValueItem[] props, bool forExporting)
		{
			if (par == null || par.Length == 0)
				return null;
			OpenMediaParam main = par[0];
			int partCount = main.Properties == null ? 0 : main.Properties.Length;
			int clipCount = props == null ? 0 : props.Length;
			ValueItem[] all = new ValueItem[partCount + clipCount];
			if (partCount > 0)
				main.Properties.CopyTo(all, 0);
			if (clipCount > 0)
				props.CopyTo(all, partCount);
			main.Properties = all;
			return FromPath(main);
		}
	}
}
