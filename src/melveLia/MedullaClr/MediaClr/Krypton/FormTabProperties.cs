using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace melveLia.MedullaClr.MediaClr.Krypton {
	/// <summary>
	/// A properties dialog that shows its pages (controls that are IPropertryPage) as tabs, each
	/// tab titled with its page's Text. Without a Text of its own the dialog takes the first
	/// page's.
	/// </summary>
	public class FormTabProperties : FormPropertiesBase {
		private readonly Collection<Control> mPages = new Collection<Control>();
		private TabControl tabControl;

		public FormTabProperties() {
			tabControl = new TabControl();
			SuspendLayout();
			tabControl.Dock = DockStyle.Fill;
			tabControl.Name = "tabControl";
			tabControl.Padding = new Point(10, 4);
			tabControl.SelectedIndexChanged += new EventHandler(tabControl_SelectedIndexChanged);
			Controls.Add(tabControl);
			tabControl.BringToFront();
			Name = "FormTabProperties";
			ResumeLayout(false);
		}

		/// <summary>The pages in the order of their tabs.</summary>
		public Collection<Control> Pages {
			get { return mPages; }
		}

		protected override IEnumerable<Control> AllPages {
			get { return mPages; }
		}

		protected override Control CurrentPage {
			get {
				TabPage tab = tabControl.SelectedTab;
				return tab != null && tab.Controls.Count > 0 ? tab.Controls[0] : null;
			}
		}

		protected override void DetachPages() {
			foreach (TabPage tab in tabControl.TabPages)
				tab.Controls.Clear();
		}

		protected override void OnLoad(EventArgs e) {
			if (string.IsNullOrEmpty(Text) && mPages.Count > 0)
				Text = mPages[0].Text;
			Size pageSize = LargestPageSize();
			tabControl.TabPages.Clear();
			foreach (Control page in mPages) {
				TabPage tab = new TabPage(page.Text);
				tab.Padding = new Padding(6);
				tab.UseVisualStyleBackColor = true;
				page.Dock = DockStyle.Fill;
				tab.Controls.Add(page);
				tabControl.TabPages.Add(tab);
			}
			// the tab header and borders take about 40 by 14 pixels around a page
			ClientSize = new Size(pageSize.Width + 26, pageSize.Height + 44 + ButtonBarHeight);
			MinimumSize = Size;
			if (mPages.Count > 0)
				SetupPage(mPages[0]);
			base.OnLoad(e);
		}

		private void tabControl_SelectedIndexChanged(object sender, EventArgs e) {
			Control page = CurrentPage;
			if (page != null)
				SetupPage(page);
		}
	}
}
