using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace melveLia.UI.Controls.ZoomSlider
{
	/// <summary>
	/// A zoom slider for a status strip: a "-" button, a track with a thumb and a "+" button. The
	/// track is logarithmic, so a factor and its inverse lie at the same distance from 1 (with
	/// Minimum 0.1 and Maximum 10, 1 sits in the middle, where a tick is drawn). The buttons step
	/// the value by a tenth of the track. Every change of Value raises ValueChanged.
	/// </summary>
	[DefaultEvent("ValueChanged")]
	public class ToolStripZoomSlider : ToolStripItem
	{
		private const int ButtonWidth = 16;
		private const int Steps = 10;

		private decimal mMinimum = 0.1m;
		private decimal mMaximum = 10m;
		private decimal mValue = 1m;
		private bool mDragging;

		public ToolStripZoomSlider()
		{
		}

		protected override Size DefaultSize
		{
			get { return new Size(180, 20); }
		}

		public event EventHandler ValueChanged;

		protected virtual void OnValueChanged(EventArgs e)
		{
			EventHandler h = ValueChanged;
			if (h != null)
			{
				h(this, e);
			}
		}

		[DefaultValue(typeof(decimal), "0.1")]
		public decimal Minimum
		{
			get { return mMinimum; }
			set
			{
				if (value <= 0)
				{
					throw new ArgumentOutOfRangeException("Minimum", "The zoom must stay above 0.");
				}
				mMinimum = value;
				if (mMaximum < mMinimum)
				{
					mMaximum = mMinimum;
				}
				Value = mValue;
				Invalidate();
			}
		}

		[DefaultValue(typeof(decimal), "10")]
		public decimal Maximum
		{
			get { return mMaximum; }
			set
			{
				mMaximum = Math.Max(value, mMinimum);
				Value = mValue;
				Invalidate();
			}
		}

		/// <summary>
		/// The zoom factor, kept within Minimum..Maximum.
		/// </summary>
		[DefaultValue(typeof(decimal), "1")]
		public decimal Value
		{
			get { return mValue; }
			set
			{
				decimal v = Math.Max(mMinimum, Math.Min(mMaximum, value));
				if (v != mValue)
				{
					mValue = v;
					Invalidate();
					OnValueChanged(EventArgs.Empty);
				}
			}
		}

		private Rectangle TrackBounds
		{
			get
			{
				Rectangle r = ContentRectangle;
				return new Rectangle(r.Left + ButtonWidth + 4, r.Top, Math.Max(1, r.Width - 2 * (ButtonWidth + 4)), r.Height);
			}
		}

		/// <summary>
		/// Position of a value on the track, 0..1.
		/// </summary>
		private double Fraction(decimal value)
		{
			double lo = Math.Log((double)mMinimum), hi = Math.Log((double)mMaximum);
			if (hi <= lo)
			{
				return 0;
			}
			return (Math.Log((double)value) - lo) / (hi - lo);
		}

		private decimal ValueAt(double fraction)
		{
			fraction = Math.Max(0, Math.Min(1, fraction));
			double lo = Math.Log((double)mMinimum), hi = Math.Log((double)mMaximum);
			return Math.Round((decimal)Math.Exp(lo + fraction * (hi - lo)), 3);
		}

		private int XOf(decimal value)
		{
			Rectangle t = TrackBounds;
			return t.Left + (int)Math.Round(Fraction(value) * t.Width);
		}

		/// <summary>
		/// Moves the value one step (a tenth of the track) down (-1) or up (+1); a value between
		/// steps goes to the next step in that direction.
		/// </summary>
		public void Step(int direction)
		{
			// Value is rounded to three decimals, so a value on a step lies up to about 0.02 steps
			// off it; it still counts as on the step.
			double f = Fraction(mValue) * Steps;
			double next = direction > 0 ? Math.Floor(f + 0.05) + 1 : Math.Ceiling(f - 0.05) - 1;
			Value = ValueAt(next / Steps);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			Rectangle r = ContentRectangle;
			Rectangle t = TrackBounds;
			int cy = r.Top + r.Height / 2;
			Color fore = Enabled ? ForeColor : SystemColors.GrayText;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			using (Pen pen = new Pen(fore, 2f))
			{
				// "-" and "+" buttons
				int mx = r.Left + ButtonWidth / 2, px = r.Right - ButtonWidth / 2;
				g.DrawLine(pen, mx - 4, cy, mx + 4, cy);
				g.DrawLine(pen, px - 4, cy, px + 4, cy);
				g.DrawLine(pen, px, cy - 4, px, cy + 4);
			}
			using (Pen pen = new Pen(fore, 1f))
			{
				g.DrawLine(pen, t.Left, cy, t.Right, cy);
				if (mMinimum <= 1 && mMaximum >= 1)
				{
					int x1 = XOf(1);
					g.DrawLine(pen, x1, cy - 4, x1, cy + 4);
				}
			}
			int x = XOf(mValue);
			Rectangle thumb = new Rectangle(x - 3, cy - 7, 7, 14);
			using (Brush b = new SolidBrush(Enabled ? Color.FromArgb(230, 230, 230) : SystemColors.Control))
			using (Pen pen = new Pen(fore))
			{
				g.FillRectangle(b, thumb);
				g.DrawRectangle(pen, thumb);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left)
			{
				return;
			}
			Rectangle r = ContentRectangle;
			int x = ItemX(e);
			if (x < r.Left + ButtonWidth + 2)
			{
				Step(-1);
			}
			else if (x > r.Right - ButtonWidth - 2)
			{
				Step(+1);
			}
			else
			{
				mDragging = true;
				MoveTo(x);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (mDragging)
			{
				MoveTo(ItemX(e));
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			mDragging = false;
		}

		private static readonly bool StripCoordinates = Type.GetType("Mono.Runtime") != null;

		/// <summary>
		/// The x of a mouse event in the item's own coordinates: Mono hands an item's mouse events
		/// the coordinates of the strip that holds it.
		/// </summary>
		private int ItemX(MouseEventArgs e)
		{
			return StripCoordinates ? e.X - Bounds.X : e.X;
		}

		private void MoveTo(int x)
		{
			Rectangle t = TrackBounds;
			Value = ValueAt((double)(x - t.Left) / t.Width);
		}
	}
}
