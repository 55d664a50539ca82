// Stand-in for the ComponentFactory.Krypton.Ribbon part of the ComponentFactory.Krypton UI toolkit,
// written from its callers in this program.
// A combo box in a ribbon group: a real ComboBox that the group shows in its place. Its items,
// text and selection are the combo box's, and its events are passed on.

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Ribbon
{
	public class KryptonRibbonGroupComboBox : KryptonRibbonGroupItem
	{
		readonly ComboBox mComboBox;

		public KryptonRibbonGroupComboBox()
		{
			mComboBox = new ComboBox();
			mComboBox.Width = 121;
			mComboBox.Margin = new Padding(0);
			mComboBox.SelectedIndexChanged += delegate { OnSelectedIndexChanged(EventArgs.Empty); };
			mComboBox.SelectedValueChanged += delegate { SelectedValueChanged?.Invoke(this, EventArgs.Empty); };
			mComboBox.TextChanged += delegate { TextChanged?.Invoke(this, EventArgs.Empty); };
			mComboBox.TextUpdate += delegate { TextUpdate?.Invoke(this, EventArgs.Empty); };
			mComboBox.DropDown += delegate { DropDown?.Invoke(this, EventArgs.Empty); };
			mComboBox.DropDownClosed += delegate { DropDownClosed?.Invoke(this, EventArgs.Empty); };
			mComboBox.KeyDown += delegate (object sender, KeyEventArgs e) { KeyDown?.Invoke(this, e); };
			mComboBox.Validated += delegate { Validated?.Invoke(this, EventArgs.Empty); };
		}

		public event EventHandler SelectedIndexChanged;
		public event EventHandler SelectedValueChanged;
		public event EventHandler TextChanged;
		public event EventHandler TextUpdate;
		public event EventHandler DropDown;
		public event EventHandler DropDownClosed;
		public event KeyEventHandler KeyDown;
		public event EventHandler Validated;

		/// <summary>The combo box the ribbon shows.</summary>
		[Browsable(false)]
		public ComboBox ComboBox
		{
			get { return mComboBox; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ComboBox.ObjectCollection Items
		{
			get { return mComboBox.Items; }
		}

		public string Text
		{
			get { return mComboBox.Text; }
			set { mComboBox.Text = value; }
		}

		public int SelectedIndex
		{
			get { return mComboBox.SelectedIndex; }
			set { mComboBox.SelectedIndex = value; }
		}

		public object SelectedItem
		{
			get { return mComboBox.SelectedItem; }
			set { mComboBox.SelectedItem = value; }
		}

		public ComboBoxStyle DropDownStyle
		{
			get { return mComboBox.DropDownStyle; }
			set { mComboBox.DropDownStyle = value; }
		}

		public int DropDownWidth
		{
			get { return mComboBox.DropDownWidth; }
			set { mComboBox.DropDownWidth = value; }
		}

		public bool FormattingEnabled
		{
			get { return mComboBox.FormattingEnabled; }
			set { mComboBox.FormattingEnabled = value; }
		}

		public int ItemHeight
		{
			get { return mComboBox.ItemHeight; }
			set { mComboBox.ItemHeight = value; }
		}

		public int MaxDropDownItems
		{
			get { return mComboBox.MaxDropDownItems; }
			set { mComboBox.MaxDropDownItems = value; }
		}

		public bool Enabled
		{
			get { return mComboBox.Enabled; }
			set { mComboBox.Enabled = value; }
		}

		/// <summary>The width the combo box takes in the group.</summary>
		public int Width
		{
			get { return mComboBox.Width; }
			set { mComboBox.Width = value; Changed(true); }
		}

		public Size MaximumSize
		{
			get { return new Size(mComboBox.Width, 0); }
			set { if (value.Width > 0) Width = value.Width; }
		}

		public string ToolTipTitle { get; set; }
		public string ToolTipBody { get; set; }
		public string KeyTip { get; set; }

		protected virtual void OnSelectedIndexChanged(EventArgs e)
		{
			SelectedIndexChanged?.Invoke(this, e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				mComboBox.Dispose();
			base.Dispose(disposing);
		}
	}
}
