// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// A CheckBox showing Values.Text (and Values.Image) in its label style's colour and font; the box
// stands on the side CheckPosition names.

using System;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	public class KryptonCheckBox : CheckBox
	{
		private readonly KryptonLabelLook look;
		private VisualOrientation checkPosition = VisualOrientation.Left;

		public KryptonCheckBox()
		{
			look = new KryptonLabelLook(this, () => base.Text = Values.Text);
			AutoSize = true;
			CheckPosition = VisualOrientation.Left;
		}

		public LabelValues Values { get { return look.Values; } }
		public PaletteContent StateCommon { get { return look.StateCommon; } }
		public PaletteContent StateNormal { get { return look.StateNormal; } }
		public PaletteContent StateDisabled { get { return look.StateDisabled; } }

		public LabelStyle LabelStyle
		{
			get { return look.LabelStyle; }
			set { look.LabelStyle = value; }
		}

		public VisualOrientation CheckPosition
		{
			get { return checkPosition; }
			set
			{
				checkPosition = value;
				KryptonLabelLook.PlaceCheck(this, value);
			}
		}

		public override string Text
		{
			get { return look != null ? Values.Text : base.Text; }
			set { if (look != null) Values.Text = value; else base.Text = value; }
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			if (look != null) look.Apply();
		}
	}
}
