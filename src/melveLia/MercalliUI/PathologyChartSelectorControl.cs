/*
 * Keeps a strip of six chart-selection buttons and four enable checkboxes in step with a linked
 * PathologyChartControl and MercalliMediaServiceComponent. UpdateStat reads the chart control's
 * Chart and the service's smoothing flags into the controls, and it runs whenever either link
 * changes, the chart changes, a service flag changes, or initialization ends. User clicks go the
 * other way: buttons set ChartControl.Chart, and checkboxes write a flag to the service and switch
 * to the matching chart. DisableNotifyCount stops those handlers from writing back while
 * UpdateStat is setting the controls.
 */
using System;
using System.Windows.Forms;
using melveLia;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;

namespace melveLia.MercalliUI
{
	public partial class PathologyChartSelectorControl : UserControl, System.ComponentModel.ISupportInitialize
	{
		/// <summary>
		/// Counter raised by UpdateStat around its programmatic Checked assignments; every Click
		/// and CheckedChanged handler acts only when it is zero, so setting a checkbox from the
		/// service does not call the service setter again or switch the chart.
		/// </summary>
		private int DisableNotifyCount = 0;
		/// <summary>
		/// True between BeginInit and EndInit, while the link setters and event handlers skip
		/// UpdateStat; EndInit does the single refresh afterwards.
		/// </summary>
		private bool IsInitializing = false;

		/// <summary>
		/// Runs from Dispose only when disposing and components is non-null; clearing the links
		/// through the property setters detaches this control's handlers from the service and chart
		/// control events.
		/// </summary>
		partial void PrvDispose()
		{
			Service = null;
			ChartControl = null;
		}

		#region ISupportInitialize Members

		void System.ComponentModel.ISupportInitialize.BeginInit()
		{
			this.IsInitializing = true;
		}

		/// <summary>
		/// Refreshes once after initialization, so links assigned during initialization (when
		/// refresh was suppressed) are reflected; unlike the setters, this path does not check
		/// DesignMode.
		/// </summary>
		void System.ComponentModel.ISupportInitialize.EndInit()
		{
			this.IsInitializing = false;
			UpdateStat();
		}

		#endregion

		#region Linking

		private MercalliMediaServiceComponent mService;
		[System.ComponentModel.Category("Linking")]
		[System.ComponentModel.DefaultValue(typeof(MercalliMediaServiceComponent), "null")]
		public MercalliMediaServiceComponent Service
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return mService;
			}
			set
			{
				// The equality check keeps reassigning the same service from subscribing the
				// handlers twice; the old service is unhooked before the new one is hooked.
				if (this.mService != value)
				{
					if (this.mService != null)
					{
						this.mService.XRotationSmoothingEnabledChanged -= new System.EventHandler(mService_EnabledPropertyChanged);
						this.mService.YRotationSmoothingEnabledChanged -= new System.EventHandler(mService_EnabledPropertyChanged);
						this.mService.ZoomSmoothingEnabledChanged -= new System.EventHandler(mService_EnabledPropertyChanged);
						this.mService.ZRotationSmoothingEnabledChanged -= new System.EventHandler(mService_EnabledPropertyChanged);
						this.mService.RollingShutterCompenstationEnabledChanged -= new System.EventHandler(mService_EnabledPropertyChanged);
					}
					mService = value;
					if (this.mService != null)
					{
						// All five flag events share one handler because UpdateStat rereads every
						// flag anyway.
						this.mService.XRotationSmoothingEnabledChanged += new System.EventHandler(mService_EnabledPropertyChanged);
						this.mService.YRotationSmoothingEnabledChanged += new System.EventHandler(mService_EnabledPropertyChanged);
						this.mService.ZoomSmoothingEnabledChanged += new System.EventHandler(mService_EnabledPropertyChanged);
						this.mService.ZRotationSmoothingEnabledChanged += new System.EventHandler(mService_EnabledPropertyChanged);
						this.mService.RollingShutterCompenstationEnabledChanged += new System.EventHandler(mService_EnabledPropertyChanged);
					}
					// Skipped during initialization because EndInit refreshes, and in the
					// designer.
					if (!this.IsInitializing && !this.DesignMode)
					{
						UpdateStat();
					}
				}
			}
		}

		/// <summary>
		/// Any of the five service flag changes triggers a full refresh of buttons and checkboxes.
		/// </summary>
		private void mService_EnabledPropertyChanged(object sender, EventArgs e)
		{
			if (!this.IsInitializing && !this.DesignMode)
			{
				UpdateStat();
			}
		}

		private PathologyChartControl mChartControl = null;
		[System.ComponentModel.Category("Linking")]
		[System.ComponentModel.DefaultValue(typeof(PathologyChartControl), "null")]
		public PathologyChartControl ChartControl
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return mChartControl;
			}
			set
			{
				// Same detach-then-attach pattern as Service, for the single ChartChanged event.
				if (this.mChartControl != value)
				{
					if (this.mChartControl != null)
					{
						this.mChartControl.ChartChanged -= new EventHandler(mChartControl_ChartChanged);
					}
					this.mChartControl = value;
					if (this.mChartControl != null)
					{
						this.mChartControl.ChartChanged += new EventHandler(mChartControl_ChartChanged);
					}
					if (!this.IsInitializing && !this.DesignMode)
					{
						UpdateStat();
					}
				}
			}
		}

		private void mChartControl_ChartChanged(object sender, EventArgs e)
		{
			if (!this.IsInitializing && !this.DesignMode)
			{
				UpdateStat();
			}
		}

		#endregion

		public PathologyChartSelectorControl()
		{
			InitializeComponent();

			// Replaces the fixed tooltip texts set in InitializeComponent with localized ones:
			// chart buttons get chartSuffix, the enable checkboxes get globalSuffix.
			string chartSuffix = " (" + Localize.Standard_Chart_BD1F8D8046B24EB3B77A2401347B9A8B + ")";
			string globalSuffix = " - " + Localize.Standard_MotionBalance_3A18A8D929FA42B1AC9816AD2B9517A1 + " (" + Localize.Standard_EnableDisable_13A2E398E08C4B71B7DA16312CFBBD05 + ")";

			this.toolTip1.SetToolTip(this.translationXYCorrectionCheckButton, Localize.Title_Shift_9BCC6B86A2934C9EBA524EF184349BDF + chartSuffix);
			this.toolTip1.SetToolTip(this.rotationCorrectionCheckButton, Localize.Title_Roll_04CA2A0569324DE1AF728DEFAEC6DE05 + chartSuffix);
			this.toolTip1.SetToolTip(this.rollershutterCorrectionCheckButton, Localize.Title_CmosSensor_9C94C85A6EC143C2B67E972E03958341 + chartSuffix);
			this.toolTip1.SetToolTip(this.rotationXYCorrectionCheckButton, Localize.Title_Tilt_ABCD67947D974589B8D685CE67E629C2 + chartSuffix);
			this.toolTip1.SetToolTip(this.translationZCorrectionCheckButton, Localize.Title_Zoom_7A594752595D4339B835D362727EC3A7 + chartSuffix);
			this.toolTip1.SetToolTip(this.zoomInCorrectionCheckButton, Localize.Title_ZoomIn_12AC34AB92A045C9A78A4E29863FC554 + chartSuffix);

			this.toolTip1.SetToolTip(this.rollershutterCheckBox, Localize.Title_CmosSensor_9C94C85A6EC143C2B67E972E03958341 + globalSuffix);
			this.toolTip1.SetToolTip(this.rotationCheckBox, Localize.Title_Roll_04CA2A0569324DE1AF728DEFAEC6DE05 + globalSuffix);
			this.toolTip1.SetToolTip(this.translationZCheckBox, Localize.Title_Zoom_7A594752595D4339B835D362727EC3A7 + globalSuffix);
			// The tilt checkbox drives both the X and Y rotation flags, so its tooltip names both
			// axes.
			this.toolTip1.SetToolTip(this.rotationXYCheckBox, Localize.Standard_XAxis_FE28FB9ECC8D46438983A03A3ADB51AC + "/" + Localize.Standard_YAxis_5595A75F0C464CF984AD5299BF081A09 + globalSuffix);
		}

		#region Update

		/// <summary>
		/// Merges two flags into one tri-state value: (true, true) gives Checked, (true, false) or
		/// (false, true) gives Indeterminate, (false, false) gives Unchecked.
		/// </summary>
		private static CheckState GetCheckState(bool a, bool b)
		{
			if (a)
			{
				if (b)
				{
					return CheckState.Checked;
				}
			}
			if (a || b)
			{
				return CheckState.Indeterminate;
			}
			return CheckState.Unchecked;
		}


		/// <summary>
		/// Copies the current chart and service flags into the controls; returns without touching
		/// anything, including the service checkboxes, when no chart control is linked, even if a
		/// service is.
		/// </summary>
		private void UpdateStat()
		{
			if (this.ChartControl == null)
			{
				return;
			}

			// Raised before any Checked assignment and lowered after the last one, so
			// CheckedChanged events raised by these assignments are ignored by the handlers.
			this.DisableNotifyCount++;
			if (this.ChartControl != null)
			{
				// At most one button ends up checked: the one matching Chart, or none if Chart is
				// none of these six types.
				this.translationXYCorrectionCheckButton.Checked = (this.ChartControl.Chart== PathologyChartType.TranslationXYCorrection);
				this.rotationCorrectionCheckButton.Checked = (this.ChartControl.Chart == PathologyChartType.RotationZCorrection);
				this.rollershutterCorrectionCheckButton.Checked = (this.ChartControl.Chart == PathologyChartType.RollershutterCorrection);
				this.translationZCorrectionCheckButton.Checked = (this.ChartControl.Chart == PathologyChartType.TranslationZCorrection);
				this.rotationXYCorrectionCheckButton.Checked = (this.ChartControl.Chart == PathologyChartType.RotationXYCorrection);
				this.zoomInCorrectionCheckButton.Checked = (this.ChartControl.Chart == PathologyChartType.ZoomInCorrection);
			}
			if (this.Service != null)
			{
				this.rotationCheckBox.Checked = this.Service.ZRotationSmoothingEnabled;
				this.rollershutterCheckBox.Checked = this.Service.RollingShutterCompenstationEnabled;
				this.translationZCheckBox.Checked = this.Service.ZoomSmoothingEnabled;
				// Shows Indeterminate when only one of the X and Y rotation flags is on.
				this.rotationXYCheckBox.CheckState = GetCheckState(this.Service.XRotationSmoothingEnabled, this.Service.YRotationSmoothingEnabled);
			}
			this.DisableNotifyCount--;
		}

		#endregion

		#region Selection

		/// <summary>
		/// Each Click handler below logs the click and selects its chart type on the linked chart
		/// control; nothing happens while UpdateStat is running or when no chart control is linked.
		/// </summary>
		private void rotationCorrectionCheckButton_Click(object sender, EventArgs e)
		{
			if (this.DisableNotifyCount == 0)
			{
				melveLia.MedullaClr.Medulla.VerboseEvent("PathologyChartSelectorControl::rotationCorrectionCheckButton_Click");
				if (this.ChartControl != null)
				{
					this.ChartControl.Chart = PathologyChartType.RotationZCorrection;
				}
			}
		}

		private void translationXYCorrectionCheckButton_Click(object sender, EventArgs e)
		{
			if (this.DisableNotifyCount == 0)
			{
				melveLia.MedullaClr.Medulla.VerboseEvent("PathologyChartSelectorControl::translationXYCorrectionCheckButton_Click");
				if (this.ChartControl != null)
				{
					this.ChartControl.Chart = PathologyChartType.TranslationXYCorrection;
				}
			}
		}

		private void rollershutterCorrectionCheckButton_Click(object sender, EventArgs e)
		{
			if (this.DisableNotifyCount == 0)
			{
				melveLia.MedullaClr.Medulla.VerboseEvent("PathologyChartSelectorControl::rollershutterCorrectionCheckButton_Click");
				if (this.ChartControl != null)
				{
					this.ChartControl.Chart = PathologyChartType.RollershutterCorrection;
				}
			}
		}

		private void translationZCorrectionCheckButton_Click(object sender, EventArgs e)
		{
			if (this.DisableNotifyCount == 0)
			{
				melveLia.MedullaClr.Medulla.VerboseEvent("PathologyChartSelectorControl::translationZCorrectionCheckButton_Click");
				if (this.ChartControl != null)
				{
					this.ChartControl.Chart = PathologyChartType.TranslationZCorrection;
				}
			}
		}

		private void rotationXYCorrectionCheckButton_Click(object sender, EventArgs e)
		{
			if (this.DisableNotifyCount == 0)
			{
				melveLia.MedullaClr.Medulla.VerboseEvent("PathologyChartSelectorControl::rotationXYCorrectionCheckButton_Click");
				if (this.ChartControl != null)
				{
					this.ChartControl.Chart = PathologyChartType.RotationXYCorrection;
				}
			}
		}

		private void zoomInCorrectionCheckButton_Click(object sender, System.EventArgs e)
		{
			if (this.DisableNotifyCount == 0)
			{
				melveLia.MedullaClr.Medulla.VerboseEvent("PathologyChartSelectorControl::zoomInCorrectionCheckButton_Click");
				if (this.ChartControl != null)
				{
					this.ChartControl.Chart = PathologyChartType.ZoomInCorrection;
				}
			}
		}


		#endregion

		/// <summary>
		/// Each CheckedChanged handler writes its flag to the service first and then switches the
		/// chart to the matching type, so the affected chart is shown; either step is skipped when
		/// its link is null.
		/// </summary>
		private void translationZCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.DisableNotifyCount == 0)
			{
				melveLia.MedullaClr.Medulla.VerboseEvent("PathologyChartSelectorControl::translationZCheckBox_CheckedChanged");
				if (this.Service != null)
				{
					this.Service.SetZoomSmoothingEnabled(this.translationZCheckBox.Checked);
				}
				if (this.ChartControl != null)
				{
					this.ChartControl.Chart = PathologyChartType.TranslationZCorrection;
				}
			}
		}

		private void rotationCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.DisableNotifyCount == 0)
			{
				melveLia.MedullaClr.Medulla.VerboseEvent("PathologyChartSelectorControl::rotationCheckBox_CheckedChanged");
				if (this.Service != null)
				{
					this.Service.SetZRotationSmoothingEnabled(this.rotationCheckBox.Checked);
				}
				if (this.ChartControl != null)
				{
					this.ChartControl.Chart = PathologyChartType.RotationZCorrection;
				}
			}
		}

		private void rollershutterCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.DisableNotifyCount == 0)
			{
				melveLia.MedullaClr.Medulla.VerboseEvent("PathologyChartSelectorControl::rollershutterCheckBox_CheckedChanged");
				if (this.Service != null)
				{
					this.Service.SetRollingShutterCompenstationEnabled(this.rollershutterCheckBox.Checked);
				}
				if (this.ChartControl != null)
				{
					this.ChartControl.Chart = PathologyChartType.RollershutterCorrection;
				}
			}
		}

		/// <summary>
		/// Both rotation axes are always set to the same value here; Checked also reads true when
		/// the box shows Indeterminate, so in that state both flags are set on.
		/// </summary>
		private void rotationXYCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.DisableNotifyCount == 0)
			{
				melveLia.MedullaClr.Medulla.VerboseEvent("PathologyChartSelectorControl::rotationXYCheckBox_CheckedChanged");
				if (this.Service != null)
				{
					if (this.rotationXYCheckBox.Checked)
					{
						this.Service.SetXRotationSmoothingEnabled(true);
						this.Service.SetYRotationSmoothingEnabled(true);
					}
					else
					{
						this.Service.SetXRotationSmoothingEnabled(false);
						this.Service.SetYRotationSmoothingEnabled(false);
					}
				}
				if (this.ChartControl != null)
				{
					this.ChartControl.Chart = PathologyChartType.RotationXYCorrection;
				}
			}
		}
	}
}
