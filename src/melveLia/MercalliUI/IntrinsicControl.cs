using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;

namespace melveLia.MercalliUI
{
	/// <summary>
	/// Edits one set of lens values (CameraIntrinsicInfo): frame size, focal length, principal
	/// point, projection and the distortion parameter K0. Every edit by the user raises Modified;
	/// the page that holds the control reads Intrinsic then and writes it to the service.
	/// </summary>
	public class IntrinsicControl : UserControl, ISupportInitialize
	{
		private readonly TableLayoutPanel table;
		private readonly KryptonNumericUpDown widthEdit;
		private readonly KryptonNumericUpDown heightEdit;
		private readonly KryptonNumericUpDown fxEdit;
		private readonly KryptonNumericUpDown fyEdit;
		private readonly KryptonNumericUpDown pxEdit;
		private readonly KryptonNumericUpDown pyEdit;
		private readonly KryptonNumericUpDown projectionEdit;
		private readonly KryptonNumericUpDown k0Edit;

		private int DisableNotifyCount = 0;
		private bool Initialized = true;
		private bool mDisableIfNeutral = false;

		public IntrinsicControl()
		{
			table = new TableLayoutPanel();
			table.Dock = DockStyle.Fill;
			table.AutoSize = true;
			table.ColumnCount = 2;
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));

			widthEdit = NewEdit(0, 16384, 0, 1);
			heightEdit = NewEdit(0, 16384, 0, 1);
			fxEdit = NewEdit(0, 100000, 2, 1);
			fyEdit = NewEdit(0, 100000, 2, 1);
			pxEdit = NewEdit(-100000, 100000, 2, 1);
			pyEdit = NewEdit(-100000, 100000, 2, 1);
			projectionEdit = NewEdit(0, 16, 0, 1);
			k0Edit = NewEdit(-10, 10, 6, 0.01m);

			AddRow(0, Localize.Standard_Resolution_0A42003AF8CC4661A4DF75D606C6F79D, widthEdit, heightEdit);
			AddRow(1, Localize.Standard_FocalLength_37C11E90461F41C1B432603B99CE61F9, fxEdit, fyEdit);
			AddRow(2, Localize.Standard_PrincipalPoint_E811C969D35448A1BE6CD5D116379E5B, pxEdit, pyEdit);
			AddRow(3, "Projection", projectionEdit, null);
			AddRow(4, Localize.Standard_Parameter_27C394A11E8844B79AD0297DA5FE3B18 + " K0", k0Edit, null);
			table.RowCount = 11;
			table.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));

			Controls.Add(table);
			AutoSize = true;
			Intrinsic = CameraIntrinsicInfo.Neutral();
		}

		private KryptonNumericUpDown NewEdit(decimal min, decimal max, int decimals, decimal step)
		{
			KryptonNumericUpDown edit = new KryptonNumericUpDown();
			edit.Minimum = min;
			edit.Maximum = max;
			edit.DecimalPlaces = decimals;
			edit.Increment = step;
			edit.Dock = DockStyle.Fill;
			edit.ValueChanged += new EventHandler(edit_ValueChanged);
			return edit;
		}

		/// <summary>
		/// A caption over the whole width, and under it the value (or the X and Y values).
		/// </summary>
		private void AddRow(int row, string caption, Control a, Control b)
		{
			KryptonLabel label = new KryptonLabel();
			label.Text = caption;
			label.Anchor = AnchorStyles.Left;
			table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			table.Controls.Add(label, 0, 2 * row);
			table.SetColumnSpan(label, 2);
			table.Controls.Add(a, 0, 2 * row + 1);
			if (b != null)
			{
				table.Controls.Add(b, 1, 2 * row + 1);
			}
		}

		public void BeginInit()
		{
			Initialized = false;
		}

		public void EndInit()
		{
			Initialized = true;
			UpdateControlState();
		}

		/// <summary>
		/// Raised when the user changes a value (not when Intrinsic is assigned).
		/// </summary>
		public event EventHandler Modified;

		protected virtual void OnModified(EventArgs e)
		{
			EventHandler h = Modified;
			if (h != null)
			{
				h(this, e);
			}
		}

		/// <summary>
		/// The lens values shown. Reading gives a new CameraIntrinsicInfo built from the fields;
		/// assigning null shows the neutral lens.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CameraIntrinsicInfo Intrinsic
		{
			get
			{
				CameraIntrinsicInfo v = new CameraIntrinsicInfo();
				v.Width = (int)widthEdit.Value;
				v.Height = (int)heightEdit.Value;
				v.Fx = (float)fxEdit.Value;
				v.Fy = (float)fyEdit.Value;
				v.Px = (float)pxEdit.Value;
				v.Py = (float)pyEdit.Value;
				v.Projection = (int)projectionEdit.Value;
				v.K0 = (double)k0Edit.Value;
				return v;
			}
			set
			{
				CameraIntrinsicInfo v = value ?? CameraIntrinsicInfo.Neutral();
				try
				{
					DisableNotifyCount++;
					Set(widthEdit, v.Width);
					Set(heightEdit, v.Height);
					Set(fxEdit, (decimal)v.Fx);
					Set(fyEdit, (decimal)v.Fy);
					Set(pxEdit, (decimal)v.Px);
					Set(pyEdit, (decimal)v.Py);
					Set(projectionEdit, v.Projection);
					Set(k0Edit, (decimal)v.K0);
				}
				finally
				{
					DisableNotifyCount--;
				}
				UpdateControlState();
			}
		}

		private static void Set(NumericUpDown edit, decimal value)
		{
			edit.Value = Math.Max(edit.Minimum, Math.Min(edit.Maximum, Math.Round(value, edit.DecimalPlaces)));
		}

		/// <summary>
		/// True while the values shown are a no-op lens (see CameraIntrinsicInfo.IsNop).
		/// </summary>
		[Browsable(false)]
		public bool Neutral
		{
			get { return Intrinsic.IsNop(); }
		}

		/// <summary>
		/// When set, the fields are greyed out while the lens shown is neutral.
		/// </summary>
		[DefaultValue(false)]
		public bool DisableIfNeutral
		{
			get { return mDisableIfNeutral; }
			set
			{
				if (mDisableIfNeutral != value)
				{
					mDisableIfNeutral = value;
					UpdateControlState();
				}
			}
		}

		/// <summary>
		/// Shows the neutral lens, as if the user had entered it.
		/// </summary>
		public void SetNeutral()
		{
			Intrinsic = CameraIntrinsicInfo.Neutral();
			OnModified(EventArgs.Empty);
		}

		/// <summary>
		/// Shows the generic wide-angle lens, as if the user had entered it.
		/// </summary>
		public void SetGenericWide()
		{
			Intrinsic = CameraIntrinsicInfo.GenericWide();
			OnModified(EventArgs.Empty);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			UpdateControlState();
		}

		private void UpdateControlState()
		{
			bool editable = !(mDisableIfNeutral && Neutral);
			table.Enabled = editable;
		}

		private void edit_ValueChanged(object sender, EventArgs e)
		{
			if (DisableNotifyCount == 0 && Initialized && !DesignMode)
			{
				UpdateControlState();
				OnModified(EventArgs.Empty);
			}
		}
	}
}
