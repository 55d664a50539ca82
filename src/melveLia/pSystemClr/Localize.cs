using System.Globalization;

namespace melveLia.pSystemClr {
	/// <summary>
	/// The language the program speaks: the user's interface culture, which every Localize text
	/// table reads through TwoLetterLanguageName and TwoLetterCountryName to choose its texts.
	/// </summary>
	public static class Localize {
		/// <summary>ISO 639-1 language code, e.g. "de"; empty for the invariant culture.</summary>
		public static string TwoLetterLanguageName {
			get {
				CultureInfo c = CultureInfo.CurrentUICulture;
				if (c.Equals(CultureInfo.InvariantCulture))
					return string.Empty;
				return c.TwoLetterISOLanguageName;
			}
		}

		/// <summary>
		/// ISO 3166 country code of the culture's region, e.g. "AT" for de-AT; empty for a neutral
		/// culture ("de") or the invariant one.
		/// </summary>
		public static string TwoLetterCountryName {
			get {
				CultureInfo c = CultureInfo.CurrentUICulture;
				if (c.IsNeutralCulture || c.Equals(CultureInfo.InvariantCulture))
					return string.Empty;
				int dash = c.Name.LastIndexOf('-');
				if (dash < 0)
					return string.Empty;
				string region = c.Name.Substring(dash + 1);
				return region.Length == 2 ? region.ToUpperInvariant() : string.Empty;
			}
		}

		/// <summary>
		/// Makes the interface culture of the calling (main) thread the default of every thread
		/// the program starts, so a text table first read on a worker thread (analysis, export,
		/// playback) chooses the same language as the windows.
		/// </summary>
		public static void ApplyCulture() {
			CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.CurrentUICulture;
			CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture;
		}
	}
}
