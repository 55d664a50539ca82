using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace melveLia.MedullaClr.MediaClr.Krypton {
	/// <summary>
	/// The about box: product, title, version and copyright of the program. AssemblyTitle and
	/// AssemblyProduct come from the program's assembly attributes (its name when there are
	/// none) unless a build variant sets them, as the forensic build does.
	/// </summary>
	public class FormAbout : Form {
		/// <summary>
		/// Null means not read yet. Assigning null makes the next read take the attributes again.
		/// </summary>
		private static string mAssemblyTitle;
		private static string mAssemblyProduct;

		private static Assembly ProgramAssembly {
			// GetEntryAssembly returns null when the process was started from unmanaged code, so
			// this class's own assembly stands in.
			get { return Assembly.GetEntryAssembly() ?? typeof(FormAbout).Assembly; }
		}

		private static T GetAttribute<T>() where T : Attribute {
			object[] attributes = ProgramAssembly.GetCustomAttributes(typeof(T), false);
			// Only the first attribute of the type is used, and inherited attributes are not
			// searched.
			return attributes.Length > 0 ? (T)attributes[0] : null;
		}

		public static string AssemblyTitle {
			get {
				if (mAssemblyTitle == null) {
					AssemblyTitleAttribute a = GetAttribute<AssemblyTitleAttribute>();
					// An empty title falls back to the assembly's simple name.
					mAssemblyTitle = a != null && a.Title.Length > 0 ? a.Title : ProgramAssembly.GetName().Name;
				}
				return mAssemblyTitle;
			}
			set { mAssemblyTitle = value; }
		}

		public static string AssemblyProduct {
			get {
				if (mAssemblyProduct == null) {
					AssemblyProductAttribute a = GetAttribute<AssemblyProductAttribute>();
					// The product falls back to AssemblyTitle, so the chain runs product, then
					// title, then assembly name.
					mAssemblyProduct = a != null && a.Product.Length > 0 ? a.Product : AssemblyTitle;
				}
				return mAssemblyProduct;
			}
			set { mAssemblyProduct = value; }
		}

		public static string AssemblyVersion {
			get { return ProgramAssembly.GetName().Version.ToString(); }
		}

		public static string AssemblyCopyright {
			get {
				AssemblyCopyrightAttribute a = GetAttribute<AssemblyCopyrightAttribute>();
				return a != null ? a.Copyright : string.Empty;
			}
		}

		/// <summary>
		/// The texts are read once here, so changing AssemblyTitle or AssemblyProduct later does
		/// not alter a box already built.
		/// </summary>
		public FormAbout() {
			Label productLabel = new Label();
			Label versionLabel = new Label();
			Label copyrightLabel = new Label();
			Button okButton = new Button();
			SuspendLayout();
			productLabel.Font = new Font(Font.FontFamily, 14f, FontStyle.Bold);
			productLabel.Text = AssemblyProduct;
			productLabel.AutoSize = true;
			productLabel.Location = new Point(16, 16);
			productLabel.Name = "productLabel";
			versionLabel.Text = AssemblyTitle + " " + AssemblyVersion;
			versionLabel.AutoSize = true;
			versionLabel.Location = new Point(18, 52);
			versionLabel.Name = "versionLabel";
			copyrightLabel.Text = AssemblyCopyright;
			copyrightLabel.AutoSize = true;
			copyrightLabel.Location = new Point(18, 74);
			copyrightLabel.Name = "copyrightLabel";
			okButton.Text = "OK";
			okButton.DialogResult = DialogResult.OK;
			okButton.Location = new Point(262, 110);
			okButton.Name = "okButton";
			Controls.AddRange(new Control[] { productLabel, versionLabel, copyrightLabel, okButton });
			AcceptButton = okButton;
			// OK is both the accept and cancel button, so Enter and Escape each close the box with
			// DialogResult.OK.
			CancelButton = okButton;
			ClientSize = new Size(352, 146);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = AssemblyProduct;
			Name = "FormAbout";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
