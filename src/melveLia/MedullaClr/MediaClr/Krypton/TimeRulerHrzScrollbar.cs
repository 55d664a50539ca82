/*
 * Couples a scroll bar, a zoom slider and three buttons to the TimeRulerControl reached through
 * the linked service's RulerControl. User input goes one way: the scroll position becomes the
 * ruler's DisplayStartTime through SetStart, and slider or button zoom becomes its NoniusScale
 * through SetZoom. The ruler's state comes back the other way through UpdateControls, called
 * directly and on the ruler's Invalidated event. DisableNotifyCount breaks the loop: while it is
 * above zero, the control handlers and the Invalidated handler do nothing. Between BeginInit and
 * EndInit the linking is put off until EndInit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.FormControls;
using melveLia.MercalliUI;

namespace melveLia.MedullaClr.MediaClr.Krypton {
	/// <summary>
	/// The bar under the time ruler of a TimelineRulerServiceComponent: a scroll bar over the
	/// clip's edit range (its thumb is the part the ruler shows), zoom buttons and a zoom slider
	/// (the ruler's scale over the fitted whole range, 1 to 1024 times), and a button that fits
	/// the whole range again. It follows the ruler's changes on its Invalidated event.
	/// </summary>
	public class TimeRulerHrzScrollbar : UserControl, ISupportInitialize {
		private const double MaxZoom = 1024.0;
		/// <summary>
		/// The scroll bar spans 0 to 10000 for the whole edit duration, so a value is the start's
		/// fraction of that duration times 10000.
		/// </summary>
		private const int ScrollResolution = 10000;

		private HScrollBar scrollBar;
		private TrackBar zoomSlider;
		private Button zoomOutButton;
		private Button zoomInButton;
		private Button measureModeButton;
		private bool Initialized = true;
		private int DisableNotifyCount = 0;
		/// <summary>
		/// Null when there is no service or its RulerControl is not a TimeRulerControl;
		/// UpdateControls then disables every child control.
		/// </summary>
		private TimeRulerControl mRuler;

		public TimeRulerHrzScrollbar() {
			scrollBar = new HScrollBar();
			zoomSlider = new TrackBar();
			zoomOutButton = MakeButton("zoomOutButton", "-");
			zoomInButton = MakeButton("zoomInButton", "+");
			measureModeButton = MakeButton("measureModeButton", "\u2194");
			SuspendLayout();
			scrollBar.Dock = DockStyle.Fill;
			scrollBar.Minimum = 0;
			scrollBar.Maximum = ScrollResolution;
			scrollBar.Name = "scrollBar";
			scrollBar.ValueChanged += new EventHandler(scrollBar_ValueChanged);
			zoomSlider.Dock = DockStyle.Right;
			zoomSlider.Width = 90;
			zoomSlider.Minimum = 0;
			zoomSlider.Maximum = 100;
			zoomSlider.TickStyle = TickStyle.None;
			zoomSlider.AutoSize = false;
			zoomSlider.Height = 20;
			zoomSlider.Name = "zoomSlider";
			zoomSlider.ValueChanged += new EventHandler(zoomSlider_ValueChanged);
			zoomOutButton.Click += new EventHandler(zoomOutButton_Click);
			zoomInButton.Click += new EventHandler(zoomInButton_Click);
			measureModeButton.Click += new EventHandler(measureModeButton_Click);
			Controls.Add(scrollBar);
			Controls.Add(zoomOutButton);
			Controls.Add(zoomSlider);
			Controls.Add(zoomInButton);
			Controls.Add(measureModeButton);
			Name = "TimeRulerHrzScrollbar";
			Size = new Size(702, 20);
			ResumeLayout(false);
			UpdateControls();
		}

		private static Button MakeButton(string name, string text) {
			Button b = new Button();
			b.Name = name;
			b.Text = text;
			b.Dock = DockStyle.Right;
			b.Width = 20;
			b.FlatStyle = FlatStyle.Flat;
			b.FlatAppearance.BorderSize = 0;
			b.TabStop = false;
			return b;
		}

		private TimelineRulerServiceComponent mTimelineRulerService;
		[DefaultValue(null)]
		[Category("Linking")]
		public TimelineRulerServiceComponent TimelineRulerService {
			get { return mTimelineRulerService; }
			set {
				// No equality check here; LinkRuler treats an unchanged ruler as a plain refresh,
				// so handlers are never subscribed twice.
				mTimelineRulerService = value;
				if (Initialized)
					LinkRuler();
			}
		}

		private bool mShowSlider = true;
		[DefaultValue(true)]
		public bool ShowSlider {
			get { return mShowSlider; }
			set { mShowSlider = value; zoomSlider.Visible = value; }
		}

		private bool mShowZoomButtons = true;
		[DefaultValue(true)]
		public bool ShowZoomButtons {
			get { return mShowZoomButtons; }
			set { mShowZoomButtons = value; zoomInButton.Visible = zoomOutButton.Visible = value; }
		}

		private bool mShowMeasureModeButton = true;
		[DefaultValue(true)]
		public bool ShowMeasureModeButton {
			get { return mShowMeasureModeButton; }
			set { mShowMeasureModeButton = value; measureModeButton.Visible = value; }
		}

		public void BeginInit() {
			Initialized = false;
		}

		public void EndInit() {
			Initialized = true;
			LinkRuler();
		}

		private void LinkRuler() {
			TimeRulerControl ruler = mTimelineRulerService == null ? null : mTimelineRulerService.RulerControl as TimeRulerControl;
			// Same ruler as before: only refresh, keeping the single Invalidated subscription.
			if (mRuler == ruler) {
				UpdateControls();
				return;
			}
			if (mRuler != null)
				mRuler.Invalidated -= new InvalidateEventHandler(mRuler_Invalidated);
			mRuler = ruler;
			if (mRuler != null)
				mRuler.Invalidated += new InvalidateEventHandler(mRuler_Invalidated);
			UpdateControls();
		}

		/// <summary>
		/// The ruler's zoom: how many times the whole edit range it shows (1 shows all of it).
		/// </summary>
		private double Zoom {
			// Scales below 1 count as 1, so the visible part is never longer than the edit range.
			get { return mRuler == null ? 1.0 : Math.Max(1.0, mRuler.NoniusScale); }
		}

		private double VisibleDuration {
			// Example: a 100 s edit range at zoom 4 shows 25 s.
			get { return mRuler == null ? 0 : mRuler.EditDurationTime / Zoom; }
		}

		/// <summary>
		/// Zooms the ruler around the middle of the part it shows.
		/// </summary>
		private void SetZoom(double zoom) {
			if (mRuler == null)
				return;
			zoom = Math.Max(1.0, Math.Min(MaxZoom, zoom));
			// The middle is taken with the old visible duration; after NoniusScale changes,
			// VisibleDuration uses the new zoom. Example: start 10, visible 40 gives middle 30;
			// doubling the zoom leaves 20 visible, so the start becomes 20.
			double middle = mRuler.DisplayStartTime + VisibleDuration / 2;
			mRuler.AutoFit = true;
			mRuler.NoniusScale = zoom;
			SetStart(middle - VisibleDuration / 2);
		}

		private void SetStart(double start) {
			if (mRuler == null)
				return;
			double first = mRuler.EditStartTime;
			// The last start lets the visible part end exactly at the range's end; at zoom 1 it
			// equals first, so the start is pinned.
			double last = first + mRuler.EditDurationTime - VisibleDuration;
			mRuler.DisplayStartTime = Math.Max(first, Math.Min(last, start));
			UpdateControls();
		}

		private void UpdateControls() {
			// A zero duration would divide by zero when the scroll value is computed below, so it
			// counts as unusable.
			bool usable = mRuler != null && mRuler.EditDurationTime > 0;
			scrollBar.Enabled = zoomSlider.Enabled = zoomInButton.Enabled = zoomOutButton.Enabled = measureModeButton.Enabled = usable;
			try {
				DisableNotifyCount++;
				if (!usable) {
					scrollBar.LargeChange = ScrollResolution;
					scrollBar.Value = 0;
					zoomSlider.Value = 0;
					return;
				}
				double duration = mRuler.EditDurationTime;
				// The thumb is the visible fraction of 10000: zoom 4 gives 2500, and zoom 1024
				// gives 10.
				int large = Math.Max(1, (int)Math.Round(ScrollResolution / Zoom));
				scrollBar.LargeChange = large;
				scrollBar.SmallChange = Math.Max(1, large / 10);
				int value = (int)Math.Round((mRuler.DisplayStartTime - mRuler.EditStartTime) / duration * ScrollResolution);
				// A WinForms scroll bar can only be dragged up to Maximum - LargeChange + 1, so
				// the value is clamped there. With a large change of 2500 that is 7501.
				scrollBar.Value = Math.Max(0, Math.Min(ScrollResolution - large + 1, value));
				// The slider is logarithmic: log base 1024 of the zoom, times 100. Zoom 1 gives 0,
				// zoom 32 gives 50 and zoom 1024 gives 100.
				zoomSlider.Value = (int)Math.Round(Math.Log(Zoom, MaxZoom) * zoomSlider.Maximum);
			}
			finally {
				DisableNotifyCount--;
			}
		}

		private void mRuler_Invalidated(object sender, InvalidateEventArgs e) {
			if (DisableNotifyCount == 0)
				UpdateControls();
		}

		private void scrollBar_ValueChanged(object sender, EventArgs e) {
			if (DisableNotifyCount != 0 || mRuler == null)
				return;
			try {
				DisableNotifyCount++;
				// This reverses the mapping above. A value of 5000 over a 100 s range starting at
				// 0 gives a start of 50 s, which SetStart then clamps.
				SetStart(mRuler.EditStartTime + (double)scrollBar.Value / ScrollResolution * mRuler.EditDurationTime);
			}
			finally {
				DisableNotifyCount--;
			}
		}

		private void zoomSlider_ValueChanged(object sender, EventArgs e) {
			if (DisableNotifyCount != 0)
				return;
			try {
				DisableNotifyCount++;
				// Slider 50 gives 1024^0.5 = 32.
				SetZoom(Math.Pow(MaxZoom, (double)zoomSlider.Value / zoomSlider.Maximum));
			}
			finally {
				DisableNotifyCount--;
			}
		}

		private void zoomInButton_Click(object sender, EventArgs e) {
			// SetZoom clamps the doubled or halved zoom into 1 to 1024.
			SetZoom(Zoom * 2);
		}

		private void zoomOutButton_Click(object sender, EventArgs e) {
			SetZoom(Zoom / 2);
		}

		private void measureModeButton_Click(object sender, EventArgs e) {
			// The service's ResetZoom fits the whole range again; UpdateControls then runs even
			// without a service, so the controls stay in step.
			if (mTimelineRulerService != null)
				mTimelineRulerService.ResetZoom();
			UpdateControls();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && mRuler != null) {
				// Removing the handler keeps the ruler from calling into a disposed control.
				mRuler.Invalidated -= new InvalidateEventHandler(mRuler_Invalidated);
				mRuler = null;
			}
			base.Dispose(disposing);
		}
	}
}
