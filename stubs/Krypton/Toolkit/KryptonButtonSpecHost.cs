// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// Shows a list of button specs as small buttons at the edges of a control: Edge Near at the left,
// the others at the right, each vertically centred.

using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	public class KryptonButtonSpecHost
	{
		private readonly Control owner;
		private readonly List<ButtonSpecButton> buttons = new List<ButtonSpecButton>();
		private Rectangle content;

		public KryptonButtonSpecHost(Control owner)
		{
			this.owner = owner;
		}

		public void SetSpecs<T>(IEnumerable<T> specs) where T : ButtonSpec
		{
			foreach (ButtonSpecButton b in buttons)
			{
				owner.Controls.Remove(b);
				b.VisibleChanged -= Button_VisibleChanged;
				b.Dispose();
			}
			buttons.Clear();
			foreach (T spec in specs)
			{
				ButtonSpecButton b = new ButtonSpecButton(spec);
				b.VisibleChanged += Button_VisibleChanged;
				buttons.Add(b);
				owner.Controls.Add(b);
			}
			owner.PerformLayout();
			owner.Invalidate();
		}

		public IList<ButtonSpecButton> Buttons
		{
			get { return buttons; }
		}

		public Size PreferredSize
		{
			get
			{
				int w = 0, h = 0;
				foreach (ButtonSpecButton b in buttons)
				{
					if (!b.Spec.Visible) continue;
					Size s = b.GetPreferredSize(Size.Empty);
					w += s.Width + 2;
					h = System.Math.Max(h, s.Height);
				}
				return new Size(w, h);
			}
		}

		/// <summary>Places the buttons and returns nothing; ContentRectangle gives what is left.</summary>
		public void Layout(Rectangle bounds, Padding padding)
		{
			int left = bounds.Left + padding.Left, right = bounds.Right - padding.Right;
			foreach (ButtonSpecButton b in buttons)
			{
				if (!b.Spec.Visible) continue;
				Size s = b.GetPreferredSize(Size.Empty);
				s.Height = System.Math.Min(s.Height, System.Math.Max(1, bounds.Height - padding.Vertical));
				int top = bounds.Top + (bounds.Height - s.Height) / 2;
				if (b.Spec.Edge == PaletteRelativeEdgeAlign.Near)
				{
					b.Bounds = new Rectangle(left, top, s.Width, s.Height);
					left += s.Width + 2;
				}
				else
				{
					right -= s.Width;
					b.Bounds = new Rectangle(right, top, s.Width, s.Height);
					right -= 2;
				}
			}
			content = Rectangle.FromLTRB(left, bounds.Top, System.Math.Max(left, right), bounds.Bottom);
		}

		public Rectangle ContentRectangle(Rectangle bounds)
		{
			return content.IsEmpty ? bounds : content;
		}

		private void Button_VisibleChanged(object sender, System.EventArgs e)
		{
			owner.PerformLayout();
			owner.Invalidate();
		}
	}
}
