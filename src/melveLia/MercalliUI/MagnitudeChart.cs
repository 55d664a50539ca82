/*
 * Keeps a capped history of float samples, newest first, and paints them as a scrolling waveform
 * inside the Bounds rectangle of a host MagnitudeChartControl. Samples enter through AddValue,
 * which trims the oldest entries before inserting, and each change to the collection asks the host
 * to repaint only this chart's Bounds. PaintBackground draws the rounded panel, the grid and the
 * headline, and Paint draws the curve clipped to the padded inner area. Both painting methods call
 * into Control, so it must be set before they run. Every appearance setter repaints, while the
 * behaviour setters also raise PropertyChanged.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using melveLia.pSystemClr.ContainerClr;

namespace melveLia.MercalliUI
{
	/// <summary>
	/// Charts display.
	/// An UI for amplitudo monitoring.
	/// </summary>
	[ToolboxItem(false)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class MagnitudeChart : Component
	{
		/// <summary>
		/// Samples with index 0 as the newest; CurveAPath draws index 0 at the right edge and older
		/// samples further left.
		/// </summary>
		private ContainerCollection<MagnitudeChart.Item> mItems;

		/// <summary>
		/// Initialize new chart.
		/// </summary>
		public MagnitudeChart()
		{
			mItems = new ContainerCollection<MagnitudeChart.Item>();
			// Any change to the collection reaches mItems_Modifiled, which repaints unless
			// DisableNotifyCount is raised.
			mItems.Modifiled += new System.EventHandler(mItems_Modifiled);
		}

		/// <summary>
		/// Cap on stored samples; AddItem keeps Count at or below this value.
		/// </summary>
		private int MaxItems = 4000;

		private float mLayoutWeight = 1.0f;
		private bool mLogarithmical = true;
		private float mMagnitudeScale = 1.0f;

		private float mSpeed = 2.0f;
		private float mNoniusSpeed = 12.0f;

		private float mDotASize = 1.0f;
		private DashStyle mDotAStyle = DashStyle.Solid;
		private DashCap mDotACap = DashCap.Round;
		private Color mDotAColor = Color.Red;
		private SmoothingMode mDotASmoothing = SmoothingMode.AntiAlias;
		private float mDotAOpacity = 1.0f;

		private Color mAreaAColor = Color.Red;
		private float mAreaAOpacity = 0.3f;

		private Padding mPadding = new Padding(4,4,4,4);
		private string mHeadline;
		/// <summary>
		/// Non-zero while AddItem trims old samples, so those removals do not each trigger a
		/// repaint.
		/// </summary>
		int DisableNotifyCount;

		void mItems_Modifiled(object sender, System.EventArgs e)
		{
			// Design mode is excluded, so editing Items in the designer never repaints through the
			// host.
			if (DisableNotifyCount == 0 && !DesignMode)
			{
				Invalidate();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Control is cleared and the handler detached before Clear, so clearing the items
				// cannot reach the host or call Invalidate.
				Control = null;
				mItems.Modifiled -= new System.EventHandler(mItems_Modifiled);
				mPropertyChanged = null;
				mItems.Clear();
			}
			base.Dispose(disposing);
		}

		event System.EventHandler mPropertyChanged;
		/// <summary>Occurs when value has been changed.</summary>
		public event System.EventHandler PropertyChanged
		{
			// Synchronized locks on this instance, so adding and removing handlers from different
			// threads is serialized.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { mPropertyChanged += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { mPropertyChanged -= value; }
		}
		/// <summary>Occurs when property value has been changed.</summary>
		public virtual void OnPropertyChanged(System.EventArgs e)
		{
			if (mPropertyChanged != null)
			{
				mPropertyChanged(this, e);
			}
		}

		/// <summary>
		/// At the cap of 4000 the loop removes index 3999, the oldest sample, leaving 3999. The
		/// insert then brings Count back to 4000 and fires the single repaint. Removals happen with
		/// notifications suppressed, so only the insert repaints.
		/// </summary>
		internal void AddItem(Item it)
		{
			DisableNotifyCount++;
			while (Items.Count >= MaxItems)
			{
				Items.RemoveAt(MaxItems - 1);
			}
			DisableNotifyCount--;
			Items.Insert(0, it);
		}
		/// <summary>
		/// Gets or sets associated control.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MagnitudeChartControl Control
		{
			[DebuggerStepThrough]
			get {	return mControl; }
			set { if (mControl != (mControl = value)) {	} }
		}
		/// <summary>
		/// Host control that Invalidate, painting and the nonius offset go through. While it is
		/// null, setters store values but nothing repaints.
		/// </summary>
		private MagnitudeChartControl mControl;

		/// <summary>
		/// Gets bounds of this chart.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal Rectangle Bounds
		{
			[DebuggerStepThrough]
			get { return mBounds; }
			set { mBounds = value; }
		}
		/// <summary>
		/// Outer rectangle of this chart in host coordinates; it is assigned from outside this
		/// class, and InnerBounds and Invalidate derive from it.
		/// </summary>
		private Rectangle mBounds;
		/// <summary>
		/// Gets or sets relation to other charts (in associated control.
		/// </summary>
		[DefaultValue(typeof(float), "1"), Browsable(true), Category("Behavior")
		, Description(@"Größe des Charts als Verhälnis")]
		public float LayoutWeight
		{
			[DebuggerStepThrough]
			get { return mLayoutWeight; }
			set
			{
				if (mLayoutWeight != value)
				{
					mLayoutWeight = value;
					if (Control != null)
					{
						// A weight change alters how the host divides space among charts, so the
						// host relays them out instead of this chart only repainting.
						Control.RelayoutCharts();
					}
					OnPropertyChanged(System.EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Gets or sets whether items should be printed logarithmically.
		/// </summary>
		[DefaultValue(typeof(bool), "true"), Browsable(true), Category("Behavior")
		, Description(@"Anzeige logarithmisch abstufen")]
		public bool Logarithmical
		{
			[DebuggerStepThrough]
			get { return mLogarithmical; }
			set
			{
				if (mLogarithmical != value)
				{
					mLogarithmical = value;
					Invalidate();
					OnPropertyChanged(System.EventArgs.Empty);
				}
			}
		}
		/// <summary>
		/// Gets or sets an scale for values.
		/// </summary>
		[DefaultValue(typeof(float), "1"), Browsable(true), Category("Behavior")]
		public float MagnitudeScale
		{
			[DebuggerStepThrough]
			get { return mMagnitudeScale; }
			set
			{
				if (mMagnitudeScale != value)
				{
					mMagnitudeScale = value;
					Invalidate();
					OnPropertyChanged(System.EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Gets or sets horizontal movement speed of time in pixels per item.
		/// </summary>
		[DefaultValue(typeof(float), "2"), Browsable(true), Category("Behavior")]
		public float Speed
		{
			[DebuggerStepThrough]
			get { return mSpeed; }
			set
			{
				if (mSpeed != value)
				{
					mSpeed = value;   
					Invalidate();
					OnPropertyChanged(System.EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Gets or sets the spacing of the time ruler marks.
		/// </summary>
		[DefaultValue(typeof(float), "12"), Browsable(true), Category("Behavior")]
		public float NoniusSpeed
		{
			[DebuggerStepThrough]
			get { return mNoniusSpeed; }
			set
			{
				if (mNoniusSpeed != value)
				{
					mNoniusSpeed = value;
					Invalidate();
					OnPropertyChanged(System.EventArgs.Empty);
				}
			}
		}
		/// <summary>
		/// Gets or sets drawing line size.
		/// </summary>
		[DefaultValue(typeof(float), "1"), Browsable(true), Category("Behavior")]
		public float DotASize
		{
			[DebuggerStepThrough]
			get { return mDotASize; }
			set
			{
				if (mDotASize != value)
				{
					mDotASize = value;
					Invalidate();   
				}
			}
		}
		/// <summary>
		/// Gets or sets dash style for the curve line.
		/// </summary>
		[DefaultValue(typeof(DashStyle), "Solid"), Browsable(true), Category("Behavior")]
		public DashStyle DotAStyle
		{
			[DebuggerStepThrough]
			get { return mDotAStyle; }
			set
			{
				if (mDotAStyle != value)
				{
					mDotAStyle = value;
					Invalidate();  
				}
			}
		}
		/// <summary>
		/// Gets or sets dash cap for the curve line.
		/// </summary>
		[DefaultValue(typeof(DashCap), "Round"), Browsable(true), Category("Behavior")]
		public DashCap DotACap
		{
			[DebuggerStepThrough]
			get { return mDotACap; }
			set
			{
				if (mDotACap != value)
				{
					mDotACap = value;
					Invalidate();  
				}
			}
		}
		/// <summary>
		/// Gets or sets wavelinedisplay color for palette A.
		/// </summary>
		[DefaultValue(typeof(Color), "Red"), Browsable(true), Category("Behavior")]
		public Color DotAColor
		{
			[DebuggerStepThrough]
			get { return mDotAColor; }
			set
			{
				if (mDotAColor != value)
				{
					mDotAColor = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Gets or sets smoothing mode for wavelines.
		/// </summary>
		[DefaultValue(typeof(SmoothingMode), "AntiAlias"), Browsable(true), Category("Behavior")]
		public SmoothingMode DotASmoothing
		{
			[DebuggerStepThrough]
			get { return mDotASmoothing; }
			set
			{
				if (mDotASmoothing != value)
				{
					mDotASmoothing = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Gets or sets opacity of wavelines.
		/// </summary>
		[DefaultValue(typeof(float), "1"), Browsable(true), Category("Behavior")]
		public float DotAOpacity
		{
			[DebuggerStepThrough]
			get { return mDotAOpacity; }
			set
			{
				if (mDotAOpacity != value)
				{
					mDotAOpacity = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets fill color of the area below the curve.
		/// </summary>
		[DefaultValue(typeof(Color), "Red"), Browsable(true), Category("Behavior")]
		public Color AreaAColor
		{
			[DebuggerStepThrough]
			get { return mAreaAColor; }
			set
			{
				if (mAreaAColor != value)
				{
					mAreaAColor = value;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Gets or sets opacity of the area below the curve.
		/// </summary>
		[DefaultValue(typeof(float), "0.3"), Browsable(true), Category("Behavior")]
		public float AreaAOpacity
		{
			[DebuggerStepThrough]
			get { return mAreaAOpacity; }
			set
			{
				if (mAreaAOpacity != value)
				{
					mAreaAOpacity = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets padding.
		/// </summary>
		[DefaultValue(typeof(Padding), "4,4,4,4"), Category("Behavior")]
		public Padding Padding
		{
			[DebuggerStepThrough]
			get { return mPadding; }
			set
			{
				if (mPadding != value)
				{
					mPadding = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the headline of this magnitude chart.
		/// </summary>
		[DefaultValue(typeof(string), ""), Category("Behavior")]
		public string Headline
		{
			[DebuggerStepThrough]
			get { return mHeadline; }
			set
			{
				if (mHeadline != value)
				{
					mHeadline = value;
					Invalidate();
				}
			}
		}

		[Category("Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ContainerCollection<Item> Items
		{
			[DebuggerStepThrough]
			get { return mItems; }
		}

		/// <summary>
		/// Bounds shrunk by Padding on every side, for example (0,0,200,100) with padding 4 gives
		/// (4,4,192,92). The curve is clipped to this area and the rulers are laid out in it.
		/// </summary>
		private Rectangle InnerBounds
		{
			[DebuggerStepThrough]
			get
			{
				Rectangle bo = Bounds;
				return new Rectangle(
					bo.Left + Padding.Left, bo.Top + Padding.Top,
					bo.Width - Padding.Horizontal, bo.Height - Padding.Vertical);
			}
		}
		/// <summary>
		/// Adds a new value.
		/// </summary>
		public void AddValue(float a)
		{
			AddItem(new Item(a));
		}
		/// <summary>
		/// Clears all values.
		/// </summary>
		public void ClearValues()
		{
			Items.Clear();
		}

		internal void Invalidate()
		{
			if (Control != null)
			{
				// Only this chart's rectangle is invalidated, so other charts on the same host are
				// not redrawn.
				Control.Invalidate(Bounds);
			}
		}
		internal void PaintBackground(PaintEventArgs e)
		{
			// The rounded outline with radius 6 is built by the host, both to fill the background
			// and to stroke its border.
			using (var path = Control.CreateRoundRectanglePath(e.Graphics, Bounds, 6))
			{
				DrawBackground(e.Graphics, Bounds, path);

				DrawRulerScale(e.Graphics, InnerBounds);
				DrawRulerNonius(e.Graphics, InnerBounds);
				if (!string.IsNullOrEmpty(Headline))
				{
					DrawHeadline(e.Graphics, InnerBounds, Control.Font, Headline);
				}
			}
		}
		internal void Paint(PaintEventArgs e)
		{
			using (var path = Control.CreateRoundRectanglePath(e.Graphics, Bounds, 6))
			{
				// The clip keeps curve segments whose values exceed the half height, which can
				// happen when the chart is not logarithmic or MagnitudeScale is above 1, from
				// drawing over the padding and border.
				e.Graphics.SetClip(InnerBounds);
				DrawCurve(e.Graphics, InnerBounds);
                e.Graphics.ResetClip();

				//
				// Overlay
				//
				DrawGloss(e.Graphics, Bounds, path, 0.3f, 0.05f, 30);
			}
		}
		/// <summary>
		/// Maps a sample to a multiple of half the inner height. In logarithmic mode it takes
		/// log10(1+|v|) and restores the sign, so -9 becomes -1 and 99 becomes 2, and zero stays
		/// zero. The result is then multiplied by MagnitudeScale.
		/// </summary>
		private float PrintValue(float value)
		{
			float v = value;
			if (Logarithmical)
			{
				value = (float)System.Math.Log10(1f + System.Math.Abs(value));
				if (v < 0)
				{
					value = -value;
				}
			}
			return value * MagnitudeScale;
		}

		private void DrawBackground(Graphics g, Rectangle bounds, GraphicsPath path)
		{
			// Draw Base
			using (Brush b = new LinearGradientBrush(bounds
				, Color.FromArgb(0, 0, 0)
				, Color.FromArgb(50, 50, 50), 90, false))
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.FillPath(b, path);
			}

			using (Pen p = new Pen(Color.Black, 2))
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.DrawPath(p, path);
			}
		}
		private void DrawGloss(Graphics g, Rectangle bounds, GraphicsPath path, float topOpacuty, float opacity, float angle)
		{
		}

		/// <summary>
		/// Builds one open figure. It starts at the right edge on the centre line and runs through
		/// each sample, stepping left by Speed pixels per sample. It ends with a vertical drop back
		/// to the centre line, so filling the figure shades the area between the curve and the
		/// centre.
		/// </summary>
		private GraphicsPath CurveAPath(Rectangle bounds)
		{
			var centerY = (bounds.Y + bounds.Height / 2);

			// Setup Path
			GraphicsPath curve = new GraphicsPath();

			var h = (bounds.Height * 0.5f);
			var prevX = (float)bounds.Right;
			var prevY = (float)centerY;
			for (var i = 0; i < Items.Count; i++)
			{
				var x = bounds.Right - (i * Speed);
				// Screen y grows downward, so positive values are plotted below the centre line.
				// With height 92, h is 46 and a printed value of 1 lands on the bottom edge.
				var y = centerY + (PrintValue(Items[i].A) * h);

				// Stops at the first sample left of the area. With Right 200, Left 0 and Speed 2,
				// samples 0 to 100 are drawn and sample 101, at x = -2, ends the loop.
				if (x < bounds.Left)
				{
					break;
				}

				curve.AddLine(prevX,prevY,x,y);
				prevX = x;
				prevY = y;
			}
			// With no samples this still adds a zero-length line at the right edge on the centre
			// line, so the figure is never empty.
			curve.AddLine(prevX,prevY,prevX,centerY);

			return curve;
		}
		private void DrawCurve(Graphics g,Rectangle bounds)
		{
			using (var pathA = CurveAPath(bounds))
			{
				if (DotAOpacity > 0)
				{
					// Opacity is scaled to an alpha value, so 0.3 gives 76. Color.FromArgb accepts
					// only 0 to 255, which makes 0 to 1 the usable range. A value of 0 skips the
					// pen entirely.
					using (var p = new Pen(Color.FromArgb((int)(255f * DotAOpacity), DotAColor), DotASize))
					{
						g.SmoothingMode = DotASmoothing;
						p.DashStyle = DotAStyle;
						p.DashCap = DotACap;
						g.DrawPath(p,pathA);
					}
				}
				if (AreaAOpacity > 0)
				{
					using (var p = new SolidBrush(Color.FromArgb((int)(255f * AreaAOpacity), AreaAColor)))
					{
						// FillPath closes the open figure back to its start on the centre line, so
						// the fill runs under the curve.
						g.FillPath(p, pathA);
					}
				}
			}
		}

		private void DrawRulerScale(Graphics g, Rectangle bounds)
		{
			var centerY = (bounds.Y + bounds.Height / 2);
			
			g.SmoothingMode = SmoothingMode.HighSpeed;


			// Ruler
			using (var p = new Pen(Color.FromArgb(60,Color.Silver)))
			{
				p.DashStyle = DashStyle.Dot;

				// Draws dotted lines every 8 pixels above and below the centre. It counts down
				// from the full height so the lines always cover the area, and the strict checks
				// drop any line that falls on or beyond the top or bottom edge.
				for (int i = bounds.Height; i >= 0; i-=8)
				{
					var yDown = centerY + i;
					var yUp = centerY - i;

					if (yDown < bounds.Bottom)
					{
						g.DrawLine(p, bounds.Left, yDown, bounds.Right, yDown);
					}
					if (yUp > bounds.Top)
					{
						g.DrawLine(p, bounds.Left, yUp, bounds.Right, yUp);
					}
				}
			}
		}
		private void DrawRulerNonius(Graphics g, Rectangle bounds)
		{
			// Converts the host's time offset into scrolled pixels, so the vertical marks move
			// with the data at Speed pixels per step.
			decimal offset = -Control.TimeOffset;
			decimal scrolledDistance = offset * (decimal)Speed;
			// Floor-based modulo keeps the remainder in [0, width) even when the distance is
			// negative. For example, width 100 and distance 260 give 60, and distance -30 gives
			// 70.
			float offsetX = (float)(scrolledDistance - System.Math.Floor(scrolledDistance / bounds.Width) * bounds.Width);
			// The step is clamped to at least 1 pixel, so a zero or negative NoniusSpeed cannot
			// stall the loop below.
			float nonius = System.Math.Max(1f, NoniusSpeed);

			if (offsetX < bounds.Width)
			{
				// Shifts the start one width further right, so 60 becomes 160. The leftward walk
				// then begins past the right edge and covers the whole width.
				offsetX += bounds.Width;
			}

			g.SmoothingMode = SmoothingMode.HighSpeed;

			// Ruler
			using (var pGray = new Pen(Color.FromArgb(40, Color.Silver)))
			{
				using (var pWhite = new Pen(Color.FromArgb(70, Color.Silver)))
				{
					int count = 1;
					for (float x = bounds.Left + offsetX; x >= bounds.Left; x -= nonius)
					{
						// count starts at 1 and is incremented after the test, so every fifth
						// mark, starting with the fifth, uses the brighter pen.
						if (count++ % 5 == 0)
						{
							g.DrawLine(pWhite, x, bounds.Top, x, bounds.Bottom);
						}
						else
						{
							g.DrawLine(pGray, x, bounds.Top, x, bounds.Bottom);
						}
					}
				}
			}
		}
		private void DrawHeadline(Graphics g, Rectangle bounds, Font fnt, string name)
		{
			using (Brush br = new SolidBrush(Color.Silver))
			{
				g.SmoothingMode = SmoothingMode.HighQuality;
				// The headline sits 2 pixels in and 1 pixel down from the padded corner, and it is
				// drawn after the rulers so the text stays above them.
				g.DrawString(name, fnt, br, bounds.X + 2, bounds.Y + 1);
			}
		}

		/// <summary>
		/// Represents a new magnitude value.
		/// </summary>
		public class Item 
		{
			/// <summary>
			/// Initialize item.
			/// </summary>
			public Item()
			{
			}
			/// <summary>
			/// Initialize item.
			/// </summary>
			public Item(float a)
			{
				// A holds one raw sample, which PrintValue scales before plotting.
				this.A = a;
			}

			/// <summary>
			/// Gets or sets value.
			/// </summary>
			public float A { get; set; }
		}
	}
}
