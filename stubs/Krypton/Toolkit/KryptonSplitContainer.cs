// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// A SplitContainer whose two sides are KryptonPanels (filling the container's own panels), so the
// callers can initialise them like other panels.

using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	public class KryptonSplitContainer : SplitContainer, ISupportInitialize
	{
		private readonly KryptonSplitterPanel panel1;
		private readonly KryptonSplitterPanel panel2;

		public KryptonSplitContainer()
		{
			panel1 = new KryptonSplitterPanel();
			panel2 = new KryptonSplitterPanel();
			panel1.Dock = DockStyle.Fill;
			panel2.Dock = DockStyle.Fill;
			base.Panel1.Controls.Add(panel1);
			base.Panel2.Controls.Add(panel2);
		}

		public new KryptonSplitterPanel Panel1
		{
			get { return panel1; }
		}

		public new KryptonSplitterPanel Panel2
		{
			get { return panel2; }
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}

	/// <summary>One side of a KryptonSplitContainer.</summary>
	public class KryptonSplitterPanel : KryptonPanel
	{
	}
}
