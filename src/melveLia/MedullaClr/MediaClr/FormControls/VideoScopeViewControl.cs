namespace melveLia.MedullaClr.MediaClr.FormControls
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Imaging;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using melveLia.MedullaClr;
	using melveLia.MedullaClr.MediaClr;

	/// <summary>
	/// Scopes of the frame a frame view shows: the histogram of red, green, blue and luma, and the
	/// waveform (the luma of each column of the frame, from left to right). Each frame the
	/// TriggerFrameView displays is measured again.
	/// </summary>
	public class VideoScopeViewControl : Control, ISupportInitialize
	{
		public enum ScopeType
		{
			Scope,
			Wave,
			ScopeAndWave
		}

		/// <summary>
		/// The frame is measured on a copy at most this wide.
		/// </summary>
		private const int MeasureWidth = 256;

		private bool Initialized = true;
		private ScopeType mType = ScopeType.Scope;
		private FrameViewControl mTriggerFrameView;

		private int[][] Histogram;
		private int[,] Waveform;
		private int WaveformColumns;

		public VideoScopeViewControl()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			this.BackColor = Color.Black;
			this.ForeColor = Color.Gray;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				this.TriggerFrameView = null;
			base.Dispose(disposing);
		}

		void ISupportInitialize.BeginInit()
		{
			Initialized = false;
		}

		void ISupportInitialize.EndInit()
		{
			Initialized = true;
			Invalidate();
		}

		[Category("Appearance")]
		[DefaultValue(typeof(ScopeType), "Scope")]
		public ScopeType Type
		{
			get { return mType; }
			set
			{
				if (mType != value)
				{
					mType = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// The frame view whose shown frames are measured.
		/// </summary>
		[Category("Linking")]
		[DefaultValue(null)]
		public FrameViewControl TriggerFrameView
		{
			[DebuggerStepThrough]
			get { return mTriggerFrameView; }
			set
			{
				if (mTriggerFrameView != value)
				{
					if (mTriggerFrameView != null)
						mTriggerFrameView.DisplayFrameChanged -= new EventHandler<FrameViewControl.DisplayFrameEventArgs>(TriggerFrameView_DisplayFrameChanged);
					mTriggerFrameView = value;
					if (mTriggerFrameView != null)
						mTriggerFrameView.DisplayFrameChanged += new EventHandler<FrameViewControl.DisplayFrameEventArgs>(TriggerFrameView_DisplayFrameChanged);
					Histogram = null;
					Waveform = null;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Measures the new frame; frames shown while the scope is hidden are skipped. The event
		/// may come from the view's playback thread, so the repaint is posted to the window's
		/// thread.
		/// </summary>
		private void TriggerFrameView_DisplayFrameChanged(object sender, FrameViewControl.DisplayFrameEventArgs e)
		{
			if (!Initialized || !Visible || e.Frame == null)
				return;
			FrameViewControl view = (FrameViewControl)sender;
			using (Bitmap bitmap = e.Frame.CreateBitmap(view.DisplayFieldType))
			{
				if (bitmap == null)
					return;
				Measure(bitmap);
			}
			if (InvokeRequired)
				BeginInvoke(new MethodInvoker(Invalidate));
			else
				Invalidate();
		}

		/// <summary>
		/// Counts the red, green, blue and luma (Rec. 601 weights) values of the frame, and for
		/// each column of the measuring copy how often each luma value occurs in it.
		/// </summary>
		private void Measure(Bitmap frame)
		{
			int width = Math.Min(MeasureWidth, frame.Width);
			int height = Math.Max(1, (int)((long)frame.Height * width / frame.Width));
			int[][] histogram = new int[4][];
			for (int c = 0; c < 4; c++)
				histogram[c] = new int[256];
			int[,] waveform = new int[width, 256];

			using (Bitmap copy = new Bitmap(width, height, PixelFormat.Format32bppArgb))
			{
				using (Graphics g = Graphics.FromImage(copy))
				{
					g.InterpolationMode = InterpolationMode.Bilinear;
					g.DrawImage(frame, 0, 0, width, height);
				}
				BitmapData data = copy.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
				try
				{
					byte[] row = new byte[width * 4];
					for (int y = 0; y < height; y++)
					{
						Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), row, 0, row.Length);
						for (int x = 0; x < width; x++)
						{
							int b = row[x * 4];
							int gr = row[x * 4 + 1];
							int r = row[x * 4 + 2];
							int luma = (299 * r + 587 * gr + 114 * b + 500) / 1000;
							histogram[0][r]++;
							histogram[1][gr]++;
							histogram[2][b]++;
							histogram[3][luma]++;
							waveform[x, luma]++;
						}
					}
				}
				finally
				{
					copy.UnlockBits(data);
				}
			}
			Histogram = histogram;
			Waveform = waveform;
			WaveformColumns = width;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(BackColor);
			Rectangle client = ClientRectangle;
			if (client.Width < 4 || client.Height < 4)
				return;
			switch (mType)
			{
				case ScopeType.Scope:
					PaintHistogram(g, client);
					break;
				case ScopeType.Wave:
					PaintWaveform(g, client);
					break;
				default:
					int half = client.Width / 2;
					PaintHistogram(g, new Rectangle(client.X, client.Y, half - 1, client.Height));
					PaintWaveform(g, new Rectangle(client.X + half + 1, client.Y, client.Width - half - 1, client.Height));
					break;
			}
		}

		/// <summary>
		/// One curve a channel over the values 0 to 255, scaled to the highest count.
		/// </summary>
		private void PaintHistogram(Graphics g, Rectangle bounds)
		{
			using (Pen frame = new Pen(ForeColor))
				g.DrawRectangle(frame, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
			int[][] histogram = Histogram;
			if (histogram == null)
				return;
			int max = 1;
			for (int c = 0; c < 4; c++)
				for (int v = 0; v < 256; v++)
					max = Math.Max(max, histogram[c][v]);
			Color[] colors = new Color[] { Color.Red, Color.Lime, Color.DodgerBlue, Color.White };
			g.SmoothingMode = SmoothingMode.AntiAlias;
			for (int c = 0; c < 4; c++)
			{
				PointF[] points = new PointF[256];
				for (int v = 0; v < 256; v++)
				{
					points[v] = new PointF(
						bounds.X + v * (bounds.Width - 1) / 255f,
						bounds.Bottom - 1 - histogram[c][v] * (bounds.Height - 1) / (float)max);
				}
				using (Pen pen = new Pen(Color.FromArgb(200, colors[c])))
					g.DrawLines(pen, points);
			}
		}

		/// <summary>
		/// Each column of the frame as a column of dots, bright where many of its pixels have that
		/// luma; black at the bottom, white at the top.
		/// </summary>
		private void PaintWaveform(Graphics g, Rectangle bounds)
		{
			using (Pen frame = new Pen(ForeColor))
				g.DrawRectangle(frame, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
			int[,] waveform = Waveform;
			if (waveform == null || bounds.Width < 2 || bounds.Height < 2)
				return;
			int columns = WaveformColumns;
			int max = 1;
			for (int x = 0; x < columns; x++)
				for (int v = 0; v < 256; v++)
					max = Math.Max(max, waveform[x, v]);
			using (Bitmap image = new Bitmap(columns, 256, PixelFormat.Format32bppArgb))
			{
				for (int x = 0; x < columns; x++)
				{
					for (int v = 0; v < 256; v++)
					{
						int n = waveform[x, v];
						if (n == 0)
							continue;
						// The square root keeps rare values visible beside frequent ones.
						int level = Math.Min(255, 48 + (int)(207 * Math.Sqrt((double)n / max)));
						image.SetPixel(x, 255 - v, Color.FromArgb(level, 255, level / 2 + 96));
					}
				}
				g.InterpolationMode = InterpolationMode.Bilinear;
				g.DrawImage(image, new Rectangle(bounds.X + 1, bounds.Y + 1, bounds.Width - 2, bounds.Height - 2));
			}
		}
	}
}
