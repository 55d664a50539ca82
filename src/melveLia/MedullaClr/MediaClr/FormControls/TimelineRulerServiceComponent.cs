namespace melveLia.MedullaClr.MediaClr.FormControls
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Windows.Forms;
	using melveLia.MedullaClr.MediaClr.Service;
	using melveLia.MercalliUI;

	/// <summary>
	/// Keeps the zoom of a time ruler: a new clip shows its whole edit range again (ResetZoom), the
	/// keys O and P of the application key group C zoom the ruler out and in around its needle,
	/// Home shows the whole range. Slave1 follows the display metrics (start time and zoom) of
	/// SyncDisplayMetricsFrom.
	/// </summary>
	public class TimelineRulerServiceComponent : Component, ISupportInitialize, IAppKeyCodeHandler
	{
		private const double ZoomStep = 2.0;
		private const double MaxZoom = 1024.0;

		private bool Initialized = true;
		private int DisableNotifyCount;

		private AppKeysComponent mAppKeys;
		private MediaPropertyComponent mMediaProperty;
		private Control mRuler;
		private Control mRulerControl;
		private Control mSlave1;
		private Control mSyncDisplayMetricsFrom;

		public TimelineRulerServiceComponent()
		{
		}

		public TimelineRulerServiceComponent(IContainer container)
		{
			container.Add(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.AppKeys = null;
				this.MediaProperty = null;
				this.SyncDisplayMetricsFrom = null;
			}
			base.Dispose(disposing);
		}

		void ISupportInitialize.BeginInit()
		{
			Initialized = false;
		}

		void ISupportInitialize.EndInit()
		{
			Initialized = true;
			SyncSlave();
		}

		#region Linking

		[Category("Linking")]
		[DefaultValue(null)]
		public AppKeysComponent AppKeys
		{
			[DebuggerStepThrough]
			get { return mAppKeys; }
			set
			{
				if (mAppKeys != value)
				{
					if (mAppKeys != null)
						mAppKeys.UnregisterCtrlKeyHandler(this);
					mAppKeys = value;
					if (mAppKeys != null)
						mAppKeys.RegisterCtrlKeyHandler(this);
				}
			}
		}

		[Category("Linking")]
		[DefaultValue(null)]
		public MediaPropertyComponent MediaProperty
		{
			[DebuggerStepThrough]
			get { return mMediaProperty; }
			set
			{
				if (mMediaProperty != value)
				{
					if (mMediaProperty != null)
						mMediaProperty.MediaChanged -= new EventHandler(mMediaProperty_MediaChanged);
					mMediaProperty = value;
					if (mMediaProperty != null)
						mMediaProperty.MediaChanged += new EventHandler(mMediaProperty_MediaChanged);
				}
			}
		}

		/// <summary>
		/// The ruler whose zoom this component keeps.
		/// </summary>
		[Category("Linking")]
		[DefaultValue(null)]
		public Control Ruler
		{
			[DebuggerStepThrough]
			get { return mRuler; }
			set { mRuler = value; }
		}

		/// <summary>
		/// The ruler's control, which the ruler's scroll bar follows.
		/// </summary>
		[Category("Linking")]
		[DefaultValue(null)]
		public Control RulerControl
		{
			[DebuggerStepThrough]
			get { return mRulerControl; }
			set { mRulerControl = value; }
		}

		/// <summary>
		/// A second ruler that shows the same part of the time as SyncDisplayMetricsFrom.
		/// </summary>
		[Category("Linking")]
		[DefaultValue(null)]
		public Control Slave1
		{
			[DebuggerStepThrough]
			get { return mSlave1; }
			set
			{
				mSlave1 = value;
				if (Initialized)
					SyncSlave();
			}
		}

		[Category("Linking")]
		[DefaultValue(null)]
		public Control SyncDisplayMetricsFrom
		{
			[DebuggerStepThrough]
			get { return mSyncDisplayMetricsFrom; }
			set
			{
				if (mSyncDisplayMetricsFrom != value)
				{
					if (mSyncDisplayMetricsFrom != null)
						mSyncDisplayMetricsFrom.Invalidated -= new InvalidateEventHandler(SyncDisplayMetricsFrom_Invalidated);
					mSyncDisplayMetricsFrom = value;
					if (mSyncDisplayMetricsFrom != null)
						mSyncDisplayMetricsFrom.Invalidated += new InvalidateEventHandler(SyncDisplayMetricsFrom_Invalidated);
					if (Initialized)
						SyncSlave();
				}
			}
		}

		#endregion

		#region Zoom

		private TimeRulerControl ZoomRuler
		{
			get { return (mRuler ?? mRulerControl) as TimeRulerControl; }
		}

		/// <summary>
		/// The ruler fits the whole edit range into its width again.
		/// </summary>
		public void ResetZoom()
		{
			TimeRulerControl ruler = ZoomRuler;
			if (ruler == null)
				return;
			ruler.AutoFit = true;
			ruler.NoniusScale = 1.0;
			ruler.DisplayStartTime = ruler.EditStartTime;
		}

		/// <summary>
		/// Zooms by the factor (above 1 in, below 1 out), keeping the needle where it is on the
		/// ruler; the shown part stays inside the edit range.
		/// </summary>
		private void Zoom(double factor)
		{
			TimeRulerControl ruler = ZoomRuler;
			if (ruler == null)
				return;
			double duration = ruler.EditDurationTime;
			if (duration <= 0)
				return;
			double oldZoom = ruler.AutoFit ? Math.Max(1.0, ruler.NoniusScale) : 1.0;
			double zoom = Math.Max(1.0, Math.Min(MaxZoom, oldZoom * factor));
			double oldVisible = duration / oldZoom;
			double visible = duration / zoom;
			double needle = ruler.NeedleTime;
			double fraction = oldVisible > 0 ? (needle - ruler.DisplayStartTime) / oldVisible : 0.5;
			fraction = Math.Max(0, Math.Min(1, fraction));
			double start = needle - fraction * visible;
			start = Math.Max(ruler.EditStartTime, Math.Min(ruler.EditStartTime + duration - visible, start));
			ruler.AutoFit = true;
			ruler.NoniusScale = zoom;
			ruler.DisplayStartTime = start;
		}

		public void OnKeyCode(AppKeyCodeEventArgs e)
		{
			if (e.SuperGroup != Keys.C)
				return;
			switch (e.Code)
			{
				case Keys.O:
					Zoom(1 / ZoomStep);
					e.Handled = true;
					break;
				case Keys.P:
					Zoom(ZoomStep);
					e.Handled = true;
					break;
				case Keys.Home:
					ResetZoom();
					e.Handled = true;
					break;
			}
		}

		private void mMediaProperty_MediaChanged(object sender, EventArgs e)
		{
			if (Initialized && !DesignMode)
				ResetZoom();
		}

		#endregion

		#region Slave

		private void SyncDisplayMetricsFrom_Invalidated(object sender, InvalidateEventArgs e)
		{
			SyncSlave();
		}

		/// <summary>
		/// Slave1 takes the start time and zoom of SyncDisplayMetricsFrom.
		/// </summary>
		private void SyncSlave()
		{
			TimeRulerControl master = mSyncDisplayMetricsFrom as TimeRulerControl;
			TimeRulerControl slave = mSlave1 as TimeRulerControl;
			if (master == null || slave == null || slave == master || DisableNotifyCount != 0)
				return;
			try
			{
				DisableNotifyCount++;
				slave.AutoFit = master.AutoFit;
				slave.NoniusScale = master.NoniusScale;
				slave.DisplayStartTime = master.DisplayStartTime;
			}
			finally
			{
				DisableNotifyCount--;
			}
		}

		#endregion
	}
}
