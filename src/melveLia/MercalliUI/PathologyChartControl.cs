using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;

namespace melveLia.MercalliUI
{
	/// <summary>
	/// Draws the correction the stabilisation applies to each frame of the clip (the service's
	/// pathology) as curves over the clip's frames: one chart at a time, chosen by Chart (shift,
	/// zoom, tilt, roll, rolling shutter, zoom in). The curves are scaled to the largest value
	/// shown, around a zero line in the middle (zoom in: from the bottom).
	/// </summary>
	public class PathologyChartControl : UserControl
	{
		private MercalliMediaServiceComponent mService;
		private PathologyChartType mChart = PathologyChartType.None;

		private static readonly Color[] CurveColors = { Color.Orange, Color.DeepSkyBlue };

		public PathologyChartControl()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			BackColor = Color.FromArgb(48, 48, 48);
			ForeColor = Color.Silver;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Service = null;
			}
			base.Dispose(disposing);
		}

		public event EventHandler ChartChanged;

		protected virtual void OnChartChanged(EventArgs e)
		{
			EventHandler h = ChartChanged;
			if (h != null)
			{
				h(this, e);
			}
		}

		[Category("Style"), DefaultValue(typeof(PathologyChartType), "None")]
		public PathologyChartType Chart
		{
			get { return mChart; }
			set
			{
				if (mChart != value)
				{
					mChart = value;
					Invalidate();
					OnChartChanged(EventArgs.Empty);
				}
			}
		}

		[Category("Linking"), DefaultValue(typeof(MercalliMediaServiceComponent), "null")]
		public MercalliMediaServiceComponent Service
		{
			get { return mService; }
			set
			{
				if (mService != value)
				{
					if (mService != null)
					{
						mService.PathologyChanged -= new EventHandler(mService_Changed);
						mService.TimePositionChanged -= new EventHandler(mService_Changed);
					}
					mService = value;
					if (mService != null)
					{
						mService.PathologyChanged += new EventHandler(mService_Changed);
						mService.TimePositionChanged += new EventHandler(mService_Changed);
					}
					Invalidate();
				}
			}
		}

		private void mService_Changed(object sender, EventArgs e)
		{
			Invalidate();
		}

		/// <summary>
		/// The values of one frame that the chart type shows (one or two curves).
		/// </summary>
		public static float[] ChartValues(PathologyChartType chart, DeshakeFrameInfo fi)
		{
			switch (chart)
			{
				case PathologyChartType.TranslationXYCorrection:
					return new float[] { fi.XTranslate, fi.YTranslate };
				case PathologyChartType.TranslationZCorrection:
					return new float[] { fi.ZTranslate };
				case PathologyChartType.RotationXYCorrection:
					return new float[] { fi.XRotation, fi.YRotation };
				case PathologyChartType.RotationZCorrection:
					return new float[] { fi.ZRotation };
				case PathologyChartType.RollershutterCorrection:
					return new float[] { fi.RSTranslateX, fi.RSTranslateY };
				case PathologyChartType.ZoomInCorrection:
					return new float[] { fi.ZoomIn, fi.RequiredZoomIn };
			}
			return new float[0];
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			Rectangle r = ClientRectangle;
			r.Inflate(-2, -4);
			if (r.Width < 4 || r.Height < 4)
			{
				return;
			}

			MercalliPathology pathology = mService != null ? mService.Pathology : null;
			int count = pathology != null ? pathology.Count : 0;
			DeshakeFrameInfo[] infos = pathology != null ? pathology.FrameInfos : null;
			if (mChart == PathologyChartType.None || count == 0 || infos == null)
			{
				TextRenderer.DrawText(g, Localize.Status_EmtryCompensationChart_FA3E73F74314460AB2E2FE851EE334BE, Font, r, ForeColor,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
				return;
			}
			count = Math.Min(count, infos.Length);

			int curves = ChartValues(mChart, new DeshakeFrameInfo()).Length;
			float[][] values = new float[curves][];
			float max = 0;
			for (int c = 0; c < curves; c++)
			{
				values[c] = new float[count];
			}
			for (int i = 0; i < count; i++)
			{
				float[] v = infos[i] != null ? ChartValues(mChart, infos[i]) : new float[curves];
				for (int c = 0; c < curves; c++)
				{
					values[c][i] = v[c];
					max = Math.Max(max, Math.Abs(v[c]));
				}
			}
			if (max <= 0)
			{
				max = 1;
			}

			bool fromBottom = mChart == PathologyChartType.ZoomInCorrection;
			float zeroY = fromBottom ? r.Bottom : r.Top + r.Height / 2f;
			float scale = (fromBottom ? r.Height : r.Height / 2f) / max;
			using (Pen zero = new Pen(Color.FromArgb(90, 90, 90)))
			{
				g.DrawLine(zero, r.Left, zeroY, r.Right, zeroY);
			}

			g.SmoothingMode = SmoothingMode.AntiAlias;
			for (int c = 0; c < curves; c++)
			{
				PointF[] pts = new PointF[Math.Max(count, 2)];
				for (int i = 0; i < pts.Length; i++)
				{
					int k = Math.Min(i, count - 1);
					float x = r.Left + (pts.Length == 1 ? 0 : r.Width * (float)i / (pts.Length - 1));
					pts[i] = new PointF(x, zeroY - values[c][k] * scale);
				}
				using (Pen pen = new Pen(CurveColors[c % CurveColors.Length], 1.5f))
				{
					g.DrawLines(pen, pts);
				}
			}
		}
	}
}
