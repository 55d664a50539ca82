// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// A button that stays pressed: each click flips Checked (unless AllowUncheck forbids going back)
// and raises CheckedChanged; the checked look comes from StateCheckedNormal or a highlight colour.

using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	public class KryptonCheckButton : KryptonButton
	{
		private bool isChecked;

		public KryptonCheckButton()
		{
			AllowUncheck = true;
		}

		public event EventHandler CheckedChanged;

		public bool AllowUncheck { get; set; }

		public bool Checked
		{
			get { return isChecked; }
			set
			{
				if (isChecked == value) return;
				isChecked = value;
				Invalidate();
				OnCheckedChanged(EventArgs.Empty);
			}
		}

		protected override bool IsCheckedLook
		{
			get { return isChecked; }
		}

		protected override void OnClick(EventArgs e)
		{
			if (!isChecked || AllowUncheck) Checked = !isChecked;
			base.OnClick(e);
		}

		protected virtual void OnCheckedChanged(EventArgs e)
		{
			if (CheckedChanged != null) CheckedChanged(this, e);
		}
	}
}
