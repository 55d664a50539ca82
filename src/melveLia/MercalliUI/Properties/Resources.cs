/*
 * Exposes images embedded in the assembly's resources as typed static Bitmap properties. One
 * ResourceManager is created on the first read of ResourceManager and reused after that. Each
 * bitmap property asks that manager for an object under a fixed key, passes the shared Culture
 * value as the lookup culture, and casts the result to Bitmap. Setting Culture before reading a
 * property changes which localized resource set is searched.
 */
namespace melveLia.MercalliUI.Properties {
	/// <summary>
	/// The debugger steps over these members instead of stopping inside them.
	/// </summary>
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	internal class Resources {
		/// <summary>
		/// Stays null until the ResourceManager getter first runs; after that, every property
		/// shares this instance.
		/// </summary>
		private static global::System.Resources.ResourceManager resourceMan;
		/// <summary>
		/// Null by default, so GetObject falls back to the current thread's UI culture.
		/// </summary>
		private static global::System.Globalization.CultureInfo resourceCulture;
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Resources() {
		}
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager {
			get {
				// Lazy creation: the manager is built on first use rather than when the type
				// loads.
				if (object.ReferenceEquals(resourceMan, null)) {
					// The base name must match the embedded resource's namespace-qualified name,
					// and the lookup is rooted in the assembly that holds this class.
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("melveLia.MercalliUI.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture {
			get {
				return resourceCulture;
			}
			// Static, so a new value affects every later property read in the process.
			set {
				resourceCulture = value;
			}
		}
		internal static System.Drawing.Bitmap arrow_return {
			get {
				// GetObject returns null for a missing key, and casting null to Bitmap also yields
				// null, so callers can receive null here.
				object obj = ResourceManager.GetObject("arrow_return", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap arrow_return_180_left {
			get {
				object obj = ResourceManager.GetObject("arrow_return_180_left", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap chart16 {
			get {
				object obj = ResourceManager.GetObject("chart16", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap Check24 {
			get {
				object obj = ResourceManager.GetObject("Check24", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap digikam22 {
			get {
				object obj = ResourceManager.GetObject("digikam22", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap GoShop32 {
			get {
				object obj = ResourceManager.GetObject("GoShop32", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap help16 {
			get {
				object obj = ResourceManager.GetObject("help16", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap minus_circle_dark16 {
			get {
				object obj = ResourceManager.GetObject("minus_circle_dark16", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap OkSmall16 {
			get {
				object obj = ResourceManager.GetObject("OkSmall16", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap plus_circle_dark16 {
			get {
				object obj = ResourceManager.GetObject("plus_circle_dark16", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap SelectDown16 {
			get {
				object obj = ResourceManager.GetObject("SelectDown16", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap spherical16 {
			get {
				object obj = ResourceManager.GetObject("spherical16", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		internal static System.Drawing.Bitmap Stabilize32 {
			get {
				object obj = ResourceManager.GetObject("Stabilize32", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		/// <summary>
		/// Like every bitmap property here, each read calls GetObject again and does not cache the
		/// bitmap in a field.
		/// </summary>
		internal static System.Drawing.Bitmap WarnSmall16 {
			get {
				object obj = ResourceManager.GetObject("WarnSmall16", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
	}
}
