/*
 * Two buttons that write the media property's current time into the in or out point of a range and
 * show that range's time codes as tool tips. The constructor builds both buttons and places them
 * side by side in a two-column table. A click resolves the configured range type through
 * EffectiveType, calls the matching Set…AtCurrent method, refreshes the tool tips and raises
 * ForwardFocus. Linking a media property subscribes to its online and range events, which all lead
 * to UpdateControlState; that method enables the buttons only while the property is online.
 * BeginInit and EndInit hold those refreshes back during designer set-up, and EndInit catches up
 * on them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton {
	/// <summary>
	/// The in and out buttons of a clip's range: "[" sets the in point, "]" the out point at the
	/// current media time of the media property. Type says which range: the cut range, the mark
	/// range, the slice, or (IO) the one the media property edits now. Each of the buttons shows the
	/// point's time code as tool tip and, after a click, gives the focus on (ForwardFocus).
	/// </summary>
	public class RangeButtonControl : UserControl, ISupportInitialize {
		/// <summary>
		/// Selects which range the buttons set. CutIO, MarkIO and SliceIO are fixed, while IO is
		/// resolved on each use by EffectiveType from the media property's trimming and slicing
		/// state.
		/// </summary>
		public enum RangeType {
			CutIO,
			MarkIO,
			SliceIO,
			IO
		}

		private Button markInButton;
		private Button markOutButton;
		private ToolTip toolTip;
		/// <summary>
		/// True except between BeginInit and EndInit, so a control built in code without the
		/// designer's init calls reacts to its media property at once.
		/// </summary>
		private bool Initialized = true;

		/// <summary>
		/// Raised after a button click, so the owner can give the focus to another control (the
		/// time ruler) instead of keeping it on the button.
		/// </summary>
		public event EventHandler ForwardFocus;

		/// <summary>
		/// The table has two equal 50 percent columns, so each button takes half the width, about
		/// 25 pixels at the default 51 by 22 size. No media property is linked yet, so the closing
		/// UpdateControlState leaves both buttons disabled and dim gray, with the plain In and Out
		/// tips.
		/// </summary>
		public RangeButtonControl() {
			toolTip = new ToolTip();
			markInButton = MakeButton("markInButton", "[");
			markOutButton = MakeButton("markOutButton", "]");
			markInButton.Click += new EventHandler(markInButton_Click);
			markOutButton.Click += new EventHandler(markOutButton_Click);
			SuspendLayout();
			TableLayoutPanel panel = new TableLayoutPanel();
			panel.Dock = DockStyle.Fill;
			panel.ColumnCount = 2;
			panel.RowCount = 1;
			panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			panel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			panel.Margin = new Padding(0);
			panel.Controls.Add(markInButton, 0, 0);
			panel.Controls.Add(markOutButton, 1, 0);
			Controls.Add(panel);
			Name = "RangeButtonControl";
			Size = new Size(51, 22);
			ResumeLayout(false);
			UpdateControlState();
		}

		/// <summary>
		/// Each button fills its cell without margin or border and is left out of the tab order, so
		/// keyboard focus never stops on it.
		/// </summary>
		private static Button MakeButton(string name, string text) {
			Button b = new Button();
			b.Name = name;
			b.Text = text;
			b.Dock = DockStyle.Fill;
			b.Margin = new Padding(0);
			b.FlatStyle = FlatStyle.Flat;
			b.FlatAppearance.BorderSize = 0;
			b.TabStop = false;
			return b;
		}

		private MediaPropertyComponent mMediaProperty;
		[DefaultValue(typeof(MediaPropertyComponent), "null")]
		[Category("Linking")]
		public MediaPropertyComponent MediaProperty {
			[System.Diagnostics.DebuggerStepThrough]
			get { return mMediaProperty; }
			// Moves all four subscriptions from the old property to the new one, each routed to
			// mMediaProperty_Changed. Assigning the property that is already linked does nothing,
			// so no handler is added twice. During designer initialisation the refresh waits for
			// EndInit.
			set {
				if (mMediaProperty != value) {
					if (mMediaProperty != null) {
						mMediaProperty.OnlineChanged -= new EventHandler(mMediaProperty_Changed);
						mMediaProperty.MediaRangeChanged -= new EventHandler(mMediaProperty_Changed);
						mMediaProperty.MarkRangeChanged -= new EventHandler(mMediaProperty_Changed);
						mMediaProperty.EditTimeRangeChanged -= new EventHandler(mMediaProperty_Changed);
					}
					mMediaProperty = value;
					if (mMediaProperty != null) {
						mMediaProperty.OnlineChanged += new EventHandler(mMediaProperty_Changed);
						mMediaProperty.MediaRangeChanged += new EventHandler(mMediaProperty_Changed);
						mMediaProperty.MarkRangeChanged += new EventHandler(mMediaProperty_Changed);
						mMediaProperty.EditTimeRangeChanged += new EventHandler(mMediaProperty_Changed);
					}
					if (Initialized)
						UpdateControlState();
				}
			}
		}

		private RangeType mType = RangeType.CutIO;
		[DefaultValue(typeof(RangeType), "CutIO")]
		[Category("Conf")]
		public RangeType Type {
			get { return mType; }
			// Refreshes at once, even between BeginInit and EndInit, so the tool tips follow the
			// new range type.
			set { mType = value; UpdateControlState(); }
		}

		private Color mFillColorB = Color.DarkTurquoise;
		[DefaultValue(typeof(Color), "DarkTurquoise")]
		public Color FillColorB {
			get { return mFillColorB; }
			// Colours both buttons only while the media property is online; offline they turn dim
			// gray whatever this holds.
			set { mFillColorB = value; UpdateControlState(); }
		}

		private int mBorderRounding;
		[DefaultValue(0)]
		public int BorderRounding {
			get { return mBorderRounding; }
			set { mBorderRounding = value; }
		}

		private Padding mButtonPadding = new Padding(0);
		public Padding ButtonPadding {
			get { return mButtonPadding; }
			set {
				mButtonPadding = value;
				markInButton.Padding = markOutButton.Padding = value;
			}
		}

		private PaletteBorderStyle mGroupBorderStyle = PaletteBorderStyle.ButtonLowProfile;
		[DefaultValue(typeof(PaletteBorderStyle), "ButtonLowProfile")]
		public PaletteBorderStyle GroupBorderStyle {
			get { return mGroupBorderStyle; }
			set {
				mGroupBorderStyle = value;
				// Only the low-profile style hides the control's own border; every other palette
				// style gets a single fixed border.
				BorderStyle = value == PaletteBorderStyle.ButtonLowProfile ? BorderStyle.None : BorderStyle.FixedSingle;
			}
		}

		/// <summary>
		/// Replaces the tool tip of the in button; null keeps the time code text.
		/// </summary>
		[DefaultValue(null)]
		public string CustomMarkInToolTipText { get; set; }

		/// <summary>
		/// Replaces the tool tip of the out button; null keeps the time code text.
		/// </summary>
		[DefaultValue(null)]
		public string CustomMarkOutToolTipText { get; set; }

		public void BeginInit() {
			Initialized = false;
		}

		/// <summary>
		/// Re-enables refreshes and applies everything set while they were held back, such as a
		/// newly linked media property.
		/// </summary>
		public void EndInit() {
			Initialized = true;
			UpdateControlState();
		}

		/// <summary>
		/// Example with Type IO: trimming off gives MarkIO; trimming on and sliced gives SliceIO;
		/// trimming on and not sliced gives CutIO. With no media property, the stored type comes
		/// back unchanged.
		/// </summary>
		private RangeType EffectiveType {
			get {
				if (mType != RangeType.IO || mMediaProperty == null)
					return mType;
				if (!mMediaProperty.Trimming)
					return RangeType.MarkIO;
				return mMediaProperty.Sliced ? RangeType.SliceIO : RangeType.CutIO;
			}
		}

		/// <summary>
		/// A custom text wins. Otherwise MarkIO shows the mark times, and every other type, slice
		/// included, shows the cut times prefixed with In or Out. While offline, and without a
		/// custom text, the tips fall back to the bare words In and Out.
		/// </summary>
		private void UpdateControlState() {
			bool online = mMediaProperty != null && mMediaProperty.Online;
			markInButton.Enabled = markOutButton.Enabled = online;
			markInButton.BackColor = markOutButton.BackColor = online ? mFillColorB : Color.DimGray;
			string inText = CustomMarkInToolTipText;
			string outText = CustomMarkOutToolTipText;
			if (online) {
				switch (EffectiveType) {
				case RangeType.MarkIO:
					if (inText == null) inText = "In " + mMediaProperty.SmpteMarkInTimeCodeText;
					if (outText == null) outText = "Out " + mMediaProperty.SmpteMarkOutTimeCodeText;
					break;
				default:
					if (inText == null) inText = "In " + mMediaProperty.SmpteCutInTimeCodeText;
					if (outText == null) outText = "Out " + mMediaProperty.SmpteCutOutTimeCodeText;
					break;
				}
			}
			toolTip.SetToolTip(markInButton, inText ?? "In");
			toolTip.SetToolTip(markOutButton, outText ?? "Out");
		}

		/// <summary>
		/// Clicks are ignored unless an online property is linked. The default branch sets the cut
		/// in point. The refresh afterwards puts the new time into the tool tip before the focus is
		/// forwarded.
		/// </summary>
		private void markInButton_Click(object sender, EventArgs e) {
			if (mMediaProperty == null || !mMediaProperty.Online)
				return;
			switch (EffectiveType) {
			case RangeType.MarkIO: mMediaProperty.SetMarkInAtCurrent(); break;
			case RangeType.SliceIO: mMediaProperty.SetSliceInAtCurrent(); break;
			default: mMediaProperty.SetCutInAtCurrent(); break;
			}
			UpdateControlState();
			OnForwardFocus(EventArgs.Empty);
		}

		/// <summary>
		/// Same as the in button for the out point: mark, slice or, by default, cut out at the
		/// current time, then refresh and forward the focus.
		/// </summary>
		private void markOutButton_Click(object sender, EventArgs e) {
			if (mMediaProperty == null || !mMediaProperty.Online)
				return;
			switch (EffectiveType) {
			case RangeType.MarkIO: mMediaProperty.SetMarkOutAtCurrent(); break;
			case RangeType.SliceIO: mMediaProperty.SetSliceOutAtCurrent(); break;
			default: mMediaProperty.SetCutOutAtCurrent(); break;
			}
			UpdateControlState();
			OnForwardFocus(EventArgs.Empty);
		}

		protected virtual void OnForwardFocus(EventArgs e) {
			if (ForwardFocus != null)
				ForwardFocus(this, e);
		}

		/// <summary>
		/// Shared by all four media property events. During initialisation the refresh is left to
		/// EndInit.
		/// </summary>
		private void mMediaProperty_Changed(object sender, EventArgs e) {
			if (Initialized)
				UpdateControlState();
		}

		/// <summary>
		/// Setting MediaProperty to null removes the four subscriptions, so the media property no
		/// longer refers to this control once it is disposed.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				MediaProperty = null;
				toolTip.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
