// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// A button that shows and picks a colour: the selected colour is drawn as a strip under its
// content, and a click lets the user pick another (a ColorDialog), raising SelectedColorChanged.

using System;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	public class KryptonColorButton : KryptonButton
	{
		private Color selectedColor = Color.Red;

		public KryptonColorButton()
		{
			Splitter = true;
			VisibleNoColor = true;
			VisibleRecent = true;
		}

		public event EventHandler<ColorEventArgs> SelectedColorChanged;

		public Color SelectedColor
		{
			get { return selectedColor; }
			set
			{
				if (selectedColor == value) return;
				selectedColor = value;
				Invalidate();
				OnSelectedColorChanged(new ColorEventArgs(value));
			}
		}

		public bool Splitter { get; set; }
		public bool VisibleNoColor { get; set; }
		public bool VisibleRecent { get; set; }

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			using (ColorDialog dialog = new ColorDialog())
			{
				dialog.Color = selectedColor.A == 0 ? Color.White : selectedColor;
				dialog.FullOpen = true;
				if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
					SelectedColor = dialog.Color;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (selectedColor.A == 0) return;
			using (SolidBrush b = new SolidBrush(selectedColor))
				e.Graphics.FillRectangle(b, 3, Height - 5, Width - 6, 3);
		}

		protected virtual void OnSelectedColorChanged(ColorEventArgs e)
		{
			if (SelectedColorChanged != null) SelectedColorChanged(this, e);
		}
	}

	/// <summary>Carries a colour.</summary>
	public class ColorEventArgs : EventArgs
	{
		public ColorEventArgs(Color color)
		{
			Color = color;
		}

		public Color Color { get; private set; }
	}
}
