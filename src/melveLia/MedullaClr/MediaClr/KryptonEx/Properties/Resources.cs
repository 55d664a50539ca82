/*
 * Serves the instant keyframe controls' images from an embedded resource table. The
 * ResourceManager is built on first use and kept, and every image property looks its name up
 * through it with the Culture set here, casting the result to a Bitmap or an Icon.
 */
namespace melveLia.MedullaClr.MediaClr.KryptonEx.Properties {
	/// <summary>
	/// The images of the instant keyframe controls, from the embedded
	/// melveLia.MedullaClr.MediaClr.KryptonEx.Properties.Resources (placeholder art, see the .resx).
	/// </summary>
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class Resources {
		private static global::System.Resources.ResourceManager resourceMan;
		/// <summary>
		/// Stays null until Culture is set; with null, GetObject looks the name up for the current
		/// UI culture.
		/// </summary>
		private static global::System.Globalization.CultureInfo resourceCulture;

		internal Resources() {
		}

		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				// Built on the first read and reused afterwards, so the resource table is opened
				// only once.
				if (object.ReferenceEquals(resourceMan, null))
					resourceMan = new global::System.Resources.ResourceManager("melveLia.MedullaClr.MediaClr.KryptonEx.Properties.Resources", typeof(Resources).Assembly);
				return resourceMan;
			}
		}

		internal static global::System.Globalization.CultureInfo Culture {
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		/// <summary>
		/// A name the table lacks gives null, while an entry of another type makes the cast throw.
		/// </summary>
		internal static System.Drawing.Bitmap cross_small_circle16 {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("cross_small_circle16", resourceCulture); }
		}

		internal static System.Drawing.Bitmap OkSmall16 {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OkSmall16", resourceCulture); }
		}

		internal static System.Drawing.Bitmap OpenFile16 {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("OpenFile16", resourceCulture); }
		}

		/// <summary>
		/// This entry is read as an Icon, not a Bitmap.
		/// </summary>
		internal static System.Drawing.Icon pipette {
			get { return (System.Drawing.Icon)ResourceManager.GetObject("pipette", resourceCulture); }
		}

		internal static System.Drawing.Bitmap pipette16 {
			get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pipette16", resourceCulture); }
		}

		internal static System.Drawing.Icon pipette_minus {
			get { return (System.Drawing.Icon)ResourceManager.GetObject("pipette_minus", resourceCulture); }
		}
	}
}
