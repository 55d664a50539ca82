// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// A context menu built from KryptonContextMenuItemBase entries. Each time it opens, it lets its
// Opening handlers change the entries, then shows them in a ContextMenuStrip; item clicks raise the
// entries' own Click events.

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	public class KryptonContextMenu : Component
	{
		private readonly KryptonContextMenuCollection items = new KryptonContextMenuCollection();
		private ContextMenuStrip strip;

		public KryptonContextMenu()
		{
		}

		public KryptonContextMenu(IContainer container) : this()
		{
			if (container != null) container.Add(this);
		}

		/// <summary>Raised before the menu shows; a handler may fill the items or cancel.</summary>
		public event CancelEventHandler Opening;

		/// <summary>Raised once the menu shows.</summary>
		public event EventHandler Opened;

		/// <summary>Raised when the menu has closed.</summary>
		public event ToolStripDropDownClosedEventHandler Closed;

		public KryptonContextMenuCollection Items
		{
			get { return items; }
		}

		public object Tag { get; set; }

		/// <summary>The strip of the open menu (null when closed).</summary>
		public ContextMenuStrip ToolStrip
		{
			get { return strip; }
		}

		/// <summary>Shows the menu below (or beside) a screen rectangle, e.g. the button that opens it.</summary>
		public bool Show(Control caller, Rectangle screenRect)
		{
			return Show(caller, new Point(screenRect.Left, screenRect.Bottom));
		}

		/// <summary>Shows the menu at a screen position.</summary>
		public bool Show(Control caller, Point screenPt)
		{
			CancelEventArgs ce = new CancelEventArgs();
			OnOpening(ce);
			if (ce.Cancel) return false;

			Close();
			KryptonContextMenuStyle style = KryptonContextMenuStyle.Current;
			strip = new ContextMenuStrip();
			strip.ShowImageMargin = true;
			strip.ShowCheckMargin = true;
			strip.BackColor = style.BackColor;
			strip.ForeColor = style.ForeColor;
			items.FillToolStrip(strip.Items, style);
			items.NotifyOpening(strip);
			if (strip.Items.Count == 0)
			{
				strip.Dispose();
				strip = null;
				return false;
			}
			ContextMenuStrip shown = strip;
			shown.Opened += delegate { OnOpened(EventArgs.Empty); };
			shown.Closed += delegate (object sender, ToolStripDropDownClosedEventArgs e)
			{
				items.NotifyClosed();
				OnClosed(e);
				if (strip == shown) strip = null;
				// Disposed later: a clicked item still runs its Click after the strip closes.
				shown.BeginInvokeDispose();
			};
			shown.Show(screenPt);
			return true;
		}

		/// <summary>Closes the menu if it is shown.</summary>
		public void Close()
		{
			if (strip != null && strip.Visible) strip.Close(ToolStripDropDownCloseReason.CloseCalled);
		}

		protected virtual void OnOpening(CancelEventArgs e)
		{
			if (Opening != null) Opening(this, e);
		}

		protected virtual void OnOpened(EventArgs e)
		{
			if (Opened != null) Opened(this, e);
		}

		protected virtual void OnClosed(ToolStripDropDownClosedEventArgs e)
		{
			if (Closed != null) Closed(this, e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && strip != null)
			{
				strip.Dispose();
				strip = null;
			}
			base.Dispose(disposing);
		}
	}

	internal static class ToolStripDisposeExtensions
	{
		/// <summary>Disposes a closed strip once the pending clicks have run.</summary>
		public static void BeginInvokeDispose(this ToolStrip strip)
		{
			EventHandler idle = null;
			idle = delegate
			{
				Application.Idle -= idle;
				// Hosted controls belong to their menu entries and live on; only their hosts go.
				Release(strip.Items);
				strip.Dispose();
			};
			Application.Idle += idle;
		}

		private static void Release(ToolStripItemCollection items)
		{
			for (int i = items.Count - 1; i >= 0; i--)
			{
				ToolStripItem item = items[i];
				if (item is ToolStripControlHost)
				{
					items.RemoveAt(i);
					Control c = ((ToolStripControlHost)item).Control;
					if (c != null && c.Parent != null) c.Parent.Controls.Remove(c);
				}
				else if (item is ToolStripDropDownItem)
				{
					Release(((ToolStripDropDownItem)item).DropDownItems);
				}
			}
		}
	}
}
