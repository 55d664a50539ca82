namespace melveLia.MedullaClr.MediaClr.FormControls
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// A flat progress bar painted in ForeColor on BackColor. In the Marquee style a block runs
	/// across the bar instead of showing a value, for work whose length is not known.
	/// </summary>
	public class MediaProgressBar : Control
	{
		private int mMinimum = 0;
		private int mMaximum = 100;
		private int mValue = 0;
		private ProgressBarStyle mStyle = ProgressBarStyle.Continuous;
		private int mMarqueePosition = 0;
		private Timer MarqueeTimer;

		public MediaProgressBar()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.Selectable, false);
			MarqueeTimer = new Timer();
			MarqueeTimer.Interval = 40;
			MarqueeTimer.Tick += new EventHandler(MarqueeTimer_Tick);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && MarqueeTimer != null)
			{
				MarqueeTimer.Stop();
				MarqueeTimer.Dispose();
				MarqueeTimer = null;
			}
			base.Dispose(disposing);
		}

		[DefaultValue(0)]
		public int Minimum
		{
			get { return mMinimum; }
			set
			{
				mMinimum = value;
				if (mMaximum < value) mMaximum = value;
				Value = mValue;
				Invalidate();
			}
		}

		[DefaultValue(100)]
		public int Maximum
		{
			get { return mMaximum; }
			set
			{
				mMaximum = value;
				if (mMinimum > value) mMinimum = value;
				Value = mValue;
				Invalidate();
			}
		}

		/// <summary>
		/// The value is kept within Minimum and Maximum.
		/// </summary>
		[DefaultValue(0)]
		public int Value
		{
			get { return mValue; }
			set
			{
				int v = Math.Max(mMinimum, Math.Min(mMaximum, value));
				if (mValue != v)
				{
					mValue = v;
					Invalidate();
				}
			}
		}

		[DefaultValue(typeof(ProgressBarStyle), "Continuous")]
		public ProgressBarStyle Style
		{
			get { return mStyle; }
			set
			{
				if (mStyle != value)
				{
					mStyle = value;
					mMarqueePosition = 0;
					UpdateMarqueeTimer();
					Invalidate();
				}
			}
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			UpdateMarqueeTimer();
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			UpdateMarqueeTimer();
		}

		/// <summary>
		/// The marquee runs only while it can be seen.
		/// </summary>
		private void UpdateMarqueeTimer()
		{
			if (MarqueeTimer == null)
				return;
			MarqueeTimer.Enabled = mStyle == ProgressBarStyle.Marquee && Visible && IsHandleCreated;
		}

		private void MarqueeTimer_Tick(object sender, EventArgs e)
		{
			// The block moves a twentieth of the width each tick and starts over once it has
			// left the bar on the right.
			int block = Math.Max(1, ClientSize.Width / 4);
			int step = Math.Max(1, ClientSize.Width / 20);
			mMarqueePosition += step;
			if (mMarqueePosition > ClientSize.Width)
				mMarqueePosition = -block;
			Invalidate();
		}

		/// <summary>
		/// The part of the client area the bar fills: the value's share of the width, or the
		/// running block in the Marquee style.
		/// </summary>
		private Rectangle GetBarRectangle()
		{
			Rectangle client = ClientRectangle;
			if (mStyle == ProgressBarStyle.Marquee)
			{
				int block = Math.Max(1, client.Width / 4);
				return Rectangle.Intersect(client, new Rectangle(client.X + mMarqueePosition, client.Y, block, client.Height));
			}
			int range = mMaximum - mMinimum;
			int width = range <= 0 ? 0 : (int)((long)client.Width * (mValue - mMinimum) / range);
			return new Rectangle(client.X, client.Y, width, client.Height);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			using (Brush back = new SolidBrush(BackColor))
				e.Graphics.FillRectangle(back, ClientRectangle);
			Rectangle bar = GetBarRectangle();
			if (bar.Width > 0 && bar.Height > 0)
			{
				using (Brush fore = new SolidBrush(ForeColor))
					e.Graphics.FillRectangle(fore, bar);
			}
		}
	}
}
