/*
 * Runs a video analysis from a dialog. Once the form loads with a Service attached, a timer tick
 * calls PerformAnalysis, and the form closes when that call returns or throws. While the analysis
 * runs, the service's level and progress events do three things: they switch the highlighted stage
 * tab, pick the matching info page, and refresh both the title percentage and a throttled
 * remaining-time label. Assigning Service wires those events and hands the same service to every
 * child view, so it must be set before the form loads or the analysis never starts.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using melveLia.MedullaClr.MediaClr;

namespace melveLia.MercalliUI
{
	public partial class FormAnalyze : ComponentFactory.Krypton.Toolkit.KryptonForm
	{
		public FormAnalyze() : base ()
		{
			InitializeComponent();

			EstimateProgress = new melveLia.pMathClr.SimpleEstimateProgress();
			// Seeds the throttle five seconds ahead, so the first remaining-time update needs ten
			// seconds from construction: built at t=100, LastRemainingTime is 105, and
			// UpdateProgress first passes its check at t=110.
			LastRemainingTime = melveLia.pSystemClr.Performence.PerformanceTime() + 5.00;

			cancelButton.Values.Text = Localize.Button_Cancel_689B830B3168400789A26FCD30F786E5;
			this.Text = Localize.Title_VideoAnalyzing_E5224847DA5A48ECA30B1EC4632B065B;

			analyzeInfoHeader.Values.Heading = Localize.Title_CmosMap_2CEE4400CA4147299D5F22D3749E1841;

			exportShadowMediaPage.Text = Localize.Status_CorrectCmosDistortions_4C1AEBA836074D4585F3CEAB192B4E01;
			scanShadowMediaPage.Text = Localize.Status_AnalyzeCmosSensor_9B6B2AB34DA5432B83671CAC20ECAC19;
			scanCameraMotionPage.Text = Localize.Status_AnalyzeCameraMovements_6785D12AC84D47A4AD55023ACCA0498A;
		}

		private melveLia.pMathClr.IEstimateProgress EstimateProgress;
		private double LastRemainingTime;

		/// <summary>
		/// Clearing Service goes through the setter, which unsubscribes the event handlers and
		/// clears the service on the child views.
		/// </summary>
		private void PrvDispose()
		{
			Service = null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				PrvDispose();
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private MercalliMediaServiceComponent mService;

		[Category("Linking"), DefaultValue(typeof(MercalliMediaServiceComponent), "null")]
		public MercalliMediaServiceComponent Service
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return mService;
			}
			set
			{
				// Only a real change rewires events, so assigning the same service twice does not
				// subscribe twice.
				if (mService != value)
				{
					if (mService != null)
					{
						mService.AnalyzingProgressChanged -= new EventHandler(mService_AnalyzingProgressChanged);
						mService.AnalyzingLevelChanged -= new EventHandler(mService_AnalyzingLevelChanged);
					}
					mService = value;
					if (mService != null)
					{
						mService.AnalyzingProgressChanged += new EventHandler(mService_AnalyzingProgressChanged);
						mService.AnalyzingLevelChanged += new EventHandler(mService_AnalyzingLevelChanged);
					}

					information.Service = value;
					analyzeViewFrame.Service = value;
					analyzeMagnitudeChart.Service = value;
					analyzeProgress.Service = value;

					analyzeInfoViewFrame.Service = value;
				}
			}
		}

		void mService_AnalyzingLevelChanged(object sender, EventArgs e)
		{
			UpdateLevel();
		}

		void mService_AnalyzingProgressChanged(object sender, EventArgs e)
		{
			UpdateProgress();
		}

		/// <summary>
		/// Reads mService directly, so it runs only while a service is attached. The previous stage
		/// tab is disabled and the new one enabled; the designer starts all three tabs disabled, so
		/// only the current stage stays enabled. A level that matches none of the cases keeps the
		/// current selection.
		/// </summary>
		void UpdateLevel()
		{
			MercalliAnalyzeLevel lLevel = mService.AnalyzeLevel;

			if (levelNavigator.SelectedPage != null)
			{
				levelNavigator.SelectedPage.Enabled = false;
			}
			switch (lLevel)
			{
			case MercalliAnalyzeLevel.Export:
				levelNavigator.SelectedPage = exportShadowMediaPage;
				infViewNavigator.SelectedPage = infViewPage;
				break;
			case MercalliAnalyzeLevel.Motion:
				levelNavigator.SelectedPage = scanCameraMotionPage;
				infViewNavigator.SelectedPage = magnitudePage;
				break;
			case MercalliAnalyzeLevel.Shadow:
				levelNavigator.SelectedPage = scanShadowMediaPage;
				infViewNavigator.SelectedPage = cmosAnalysePage;
				break;
			}
			if (levelNavigator.SelectedPage != null)
			{
				levelNavigator.SelectedPage.Enabled = true;
			}
			levelNavigator.Enabled = true;
		}

		void UpdateProgress()
		{
			double lTime = pSystemClr.Performence.PerformanceTime();
			float lProgress = mService.AnalyzingProgress;

			// Stays -1 when no positive average speed is known, which makes the label hide below.
			double lEstimate = -1.00;

			Text = string.Format("{0:0.00}% - {1}", lProgress * 100.0f, Localize.Title_VideoAnalyzing_E5224847DA5A48ECA30B1EC4632B065B);

			EstimateProgress.Update(lProgress, lTime);

			double lSpeed = EstimateProgress.AverageSpeed;

			if (lSpeed > 0)
			{
				// Progress is a fraction of 1, so with progress 0.4 and an average speed of 0.01
				// per second the estimate is 0.6 / 0.01 = 60 seconds, which is shown.
				lEstimate = (1.0 - lProgress) / lSpeed;
			}
			// The title updates on every event, but the label changes at most once per five
			// seconds; estimates of 15 or less, including the -1 case, hide it.
			if (lTime - LastRemainingTime >= 5.00)
			{
				LastRemainingTime = lTime;

				if (lEstimate <= 15.0)
				{
					bottomLabel.Visible = false;
				}
				else
				{
					string lEstimateText = MedullaClr.MediaClr.MedullaMedia.HumanDurationTimeText(lEstimate, null, Localize.Standard_Seconds_C718CD2A854F43A689D0C847F44950FF, null, Localize.Standard_Minutes_C09C9A72463E4725A42FA55CE5E27C67, null, Localize.Standard_Hours_721F3497ADE44A7AB3523B88CE4054CD);
					bottomLabel.Text = Localize.Status_RemainingTime_26BE07F9EC80487997C2DFC962FCA645 + ": " + lEstimateText;
					bottomLabel.Visible = true;
				}
			}
		}

		private void FormAnalyze_Load(object sender, EventArgs e)
		{
			MedullaClr.Medulla.VerboseEvent("FormAnalyze::FormAnalyze_Load");

			cancelButton.Enabled = false;

			if ((Service != null) && (!DesignMode))
			{
				// The analysis starts from the timer tick rather than here, so the form can show
				// first; the designer leaves the interval at the Windows Forms default of 100 ms.
				startDelayTimer.Start();

				infViewNavigator.NavigatorMode = ComponentFactory.Krypton.Navigator.NavigatorMode.StackCheckButtonGroup;
				infViewNavigator.SelectedPage = magnitudePage;
			}
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			MedullaClr.Medulla.VerboseEvent("FormAnalyze::cancelButton_Click");

			if (Service != null)
			{
				cancelButton.Enabled = false;
				Service.AbortAnalyze();
			}
		}

		private void startDelayTimer_Tick(object sender, EventArgs e)
		{
			MedullaClr.Medulla.VerboseEvent("FormAnalyze::startDelayTimer_Tick");

			// Stopped first so the tick does not fire again while the analysis runs.
			startDelayTimer.Stop();

			UpdateLevel();

			cancelButton.Enabled = true;
			try
			{
				Service.PerformAnalysis();
			}
			catch (Exception lError)
			{
				MedullaClr.Medulla.VerboseException(lError);
				MessageBox.Show(lError.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{
				// Runs after success or failure alike: it disables Cancel and closes the form,
				// which raises FormClosing.
				cancelButton.Enabled = false;

				blinkTimer.Stop();
				information.FixLayout();

				Close();
			}
		}

		private void FormAnalyze_FormClosing(object sender, FormClosingEventArgs e)
		{
			MedullaClr.Medulla.VerboseEvent("FormAnalyze::FormAnalyze_FormClosing");

			// A close while the service still reports Analyzing aborts the run before the form
			// goes away.
			if ((Service != null) && Service.Analyzing)
			{
				Service.AbortAnalyze();
			}
		}

		private void blinkTimer_Tick(object sender, EventArgs e)
		{
		}
	}
}
