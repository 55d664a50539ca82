// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// An entry of a context menu that hosts a whole control (e.g. a settings panel). When its menu
// opens, OnOpening runs; Close() closes that menu; OnClosed runs when it has closed.

using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	public class KryptonToolStripControlHost : KryptonContextMenuItemBase
	{
		private readonly Control control;
		private ToolStripDropDown dropDown;

		public KryptonToolStripControlHost(Control control)
		{
			this.control = control;
		}

		public Control Control
		{
			get { return control; }
		}

		/// <summary>Closes the menu this entry is shown in.</summary>
		public void Close()
		{
			if (dropDown != null) dropDown.Close(ToolStripDropDownCloseReason.CloseCalled);
		}

		public override IEnumerable<ToolStripItem> CreateToolStripItems(KryptonContextMenuStyle style)
		{
			ToolStripControlHost host = new ToolStripControlHost(control);
			host.AutoSize = true;
			host.Margin = Padding.Empty;
			return new ToolStripItem[] { host };
		}

		protected virtual void OnOpening(EventArgs e)
		{
		}

		protected virtual void OnClosed(EventArgs e)
		{
		}

		internal override void OnMenuOpening(ToolStripDropDown dropDown)
		{
			this.dropDown = dropDown;
			OnOpening(EventArgs.Empty);
		}

		internal override void OnMenuClosed()
		{
			dropDown = null;
			OnClosed(EventArgs.Empty);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && control != null && !control.IsDisposed)
				control.Dispose();
			base.Dispose(disposing);
		}
	}
}
