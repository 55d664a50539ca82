// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// A clickable menu entry with text, image, shortcut and check mark, and an optional sub menu. It is
// shown as a ToolStripMenuItem; the item's Click and Tracking (pointer in / out) are raised with the
// KryptonContextMenuItem as sender, and changes while the menu is open show at once.

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	public class KryptonContextMenuItem : KryptonContextMenuItemBase
	{
		private string text;
		private string extraText = string.Empty;
		private Image image;
		private Keys shortcutKeys = Keys.None;
		private bool enabled = true;
		private bool isChecked;
		private readonly KryptonContextMenuCollection items = new KryptonContextMenuCollection();
		private readonly List<ToolStripMenuItem> shown = new List<ToolStripMenuItem>();
		private KryptonContextMenuStyle shownStyle;

		public KryptonContextMenuItem() : this("MenuItem")
		{
		}

		public KryptonContextMenuItem(string text)
		{
			this.text = text ?? string.Empty;
			StateNormal = new PaletteContextMenuState(Refresh);
			StateDisabled = new PaletteContextMenuState(Refresh);
		}

		public KryptonContextMenuItem(string text, EventHandler clickHandler) : this(text)
		{
			if (clickHandler != null) Click += clickHandler;
		}

		/// <summary>Raised when the user clicks the entry.</summary>
		public event EventHandler Click;

		/// <summary>Raised when the pointer enters (Tracked) or leaves the entry.</summary>
		public event EventHandler<TrackingEventArgs> Tracking;

		public string Text { get { return text; } set { text = value ?? string.Empty; Refresh(); } }
		public string ExtraText { get { return extraText; } set { extraText = value ?? string.Empty; Refresh(); } }
		public Image Image { get { return image; } set { image = value; Refresh(); } }
		public Keys ShortcutKeys { get { return shortcutKeys; } set { shortcutKeys = value; Refresh(); } }
		public bool Enabled { get { return enabled; } set { enabled = value; Refresh(); } }

		public bool Checked
		{
			get { return isChecked; }
			set
			{
				if (isChecked == value) return;
				isChecked = value;
				Refresh();
			}
		}

		/// <summary>The entries of the sub menu.</summary>
		public KryptonContextMenuCollection Items
		{
			get { return items; }
		}

		public PaletteContextMenuState StateNormal { get; private set; }
		public PaletteContextMenuState StateDisabled { get; private set; }

		/// <summary>Raises Click, as a user's click does.</summary>
		public void PerformClick()
		{
			if (enabled) OnClick(EventArgs.Empty);
		}

		protected virtual void OnClick(EventArgs e)
		{
			if (Click != null) Click(this, e);
		}

		protected virtual void OnTracking(TrackingEventArgs e)
		{
			if (Tracking != null) Tracking(this, e);
		}

		public override IEnumerable<ToolStripItem> CreateToolStripItems(KryptonContextMenuStyle style)
		{
			ToolStripMenuItem tsi = new ToolStripMenuItem();
			shown.Add(tsi);
			shownStyle = style;
			Apply(tsi, style);
			if (items.Count > 0)
			{
				items.FillToolStrip(tsi.DropDownItems, style);
				tsi.DropDown.BackColor = style.BackColor;
				tsi.DropDown.ForeColor = style.ForeColor;
				tsi.DropDownOpening += delegate { items.NotifyOpening(tsi.DropDown); };
			}
			else
			{
				tsi.Click += delegate { PerformClick(); };
			}
			tsi.MouseEnter += delegate { OnTracking(new TrackingEventArgs(true)); };
			tsi.MouseLeave += delegate { OnTracking(new TrackingEventArgs(false)); };
			tsi.Disposed += delegate { shown.Remove(tsi); };
			return new ToolStripItem[] { tsi };
		}

		internal override void OnMenuClosed()
		{
			items.NotifyClosed();
		}

		private void Refresh()
		{
			foreach (ToolStripMenuItem tsi in shown.ToArray())
				Apply(tsi, shownStyle ?? KryptonContextMenuStyle.Current);
		}

		private void Apply(ToolStripMenuItem tsi, KryptonContextMenuStyle style)
		{
			tsi.Text = extraText.Length > 0 ? text + "  " + extraText : text;
			tsi.Image = image;
			tsi.ShortcutKeys = IsValidShortcut(shortcutKeys) ? shortcutKeys : Keys.None;
			tsi.Enabled = enabled;
			tsi.Checked = isChecked;
			tsi.Visible = Visible;
			Font font = StateNormal.ItemTextStandard.ShortText.Font;
			if (font != null) tsi.Font = font;
			Color fore = enabled
				? StateNormal.ItemTextStandard.ShortText.Color1
				: StateDisabled.ItemTextStandard.ShortText.Color1;
			tsi.ForeColor = PaletteResolve.Color(fore, enabled ? style.ForeColor : Color.Gray);
		}

		private static bool IsValidShortcut(Keys keys)
		{
			Keys code = keys & Keys.KeyCode;
			return code != Keys.None && ((keys & Keys.Modifiers) != Keys.None || (code >= Keys.F1 && code <= Keys.F24));
		}
	}

	/// <summary>Tells whether the pointer entered (Tracked) or left a menu entry.</summary>
	public class TrackingEventArgs : EventArgs
	{
		public TrackingEventArgs(bool tracked)
		{
			Tracked = tracked;
		}

		public bool Tracked { get; private set; }
	}
}
