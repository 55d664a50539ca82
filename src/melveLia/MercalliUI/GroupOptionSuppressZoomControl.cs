/*
 * Keeps a check box and a slider in step with a linked MercalliMediaServiceComponent. The
 * service's ProcessingEnabled, SuppressEnabled and ViewScale change events, a new link, and
 * EndInit all call UpdateStat, which copies those values into the controls; user edits go back
 * through SetViewScale and SetSuppressEnabled. The shared DisableNotifyCount keeps the control
 * events raised by UpdateStat from being sent back to the service. The slider shows ViewScale
 * times 100 over a 0 to 80 range. A separate Warning flag runs a 200 ms timer that blinks the
 * slider button red.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using melveLia.UI.Controls;

namespace melveLia.MercalliUI
{

    /// <summary>
    /// Panel that mirrors a linked service's stabilization state onto a check box and a slider, and
    /// writes user changes back to that service.
    /// </summary>
    public class GroupOptionSuppressZoomControl : System.Windows.Forms.UserControl, System.ComponentModel.ISupportInitialize
    {

        #region UI-Controls

        /// <summary>
        /// Created in InitializeComponent and passed to warnTimer's constructor, so it is not null
        /// by the time Dispose runs.
        /// </summary>
        private IContainer components;
        private ValueSliderControl valueSliderControl;
        private System.Windows.Forms.CheckBox suppressCheckBox;
        private System.Windows.Forms.Label warnImageLabel;
        private System.Windows.Forms.Label okImageLabel;
        /// <summary>
        /// Ticks every 200 ms, and runs only between StartWarning and StopWarning.
        /// </summary>
        private System.Windows.Forms.Timer warnTimer;
        private Label bestStableLabel;

        #endregion

        #region ==> Members

        /// <summary>
        /// A counter rather than a flag, so nested increments from UpdateStat and the event
        /// handlers unwind correctly. While it is above zero, slider and check box changes are not
        /// forwarded to the service.
        /// </summary>
        private int DisableNotifyCount = 0; // greater zero if disable event raising
        /// <summary>
        /// Read only by the Service setter; PrvDispose sets it and nothing clears it.
        /// </summary>
        private bool Disposing = false;
        /// <summary>
        /// Starts true, so a control created in code without BeginInit/EndInit reacts to changes at
        /// once.
        /// </summary>
        private bool Initialized = true;

        // linked service medulla component
        private MercalliMediaServiceComponent mService = null;

        #endregion

		#region ### c'tor/d'tor ###

		public GroupOptionSuppressZoomControl()
		{
			// InitializeComponent must run first. The constructor then replaces designer texts
			// with localized ones and lowers the slider maximum from the designer's 95 to 80.
			this.InitializeComponent();

			// Styles
			mWarnColor = System.Drawing.Color.Red;

			// Translate
			suppressCheckBox.Text = melveLia.MercalliUI.Localize.Button_QualityBalance_3D16920651A643D0A37568D85B4A0224;
			bestStableLabel.Text = melveLia.MercalliUI.Localize.Status_BestStabilization_C8E654ABE21943618DF0D553CF7BD8EC;

			// Shapes 0 and 1 are the two end captions; the guard keeps the indexing in range.
			if(valueSliderControl.Shapes.Count >= 2)
			{
				valueSliderControl.Shapes[0].Text1 = melveLia.MercalliUI.Localize.Status_LessZoom_7B0FD2E368244B189EA877A68C4449CC;
				valueSliderControl.Shapes[1].Text1 = melveLia.MercalliUI.Localize.Status_MoreSteady_9F05122962BA4D07A6948A3F852CB169;
			}

			// custom designer values
			valueSliderControl.Maximum = 80;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				// Sets Disposing before unlinking, so the Service setter skips UpdateStat and no
				// further service events reach this control.
				PrvDispose();
				// Disposing the container also disposes warnTimer, so no tick arrives after the
				// control is gone.
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		//
		// cleanup internal data
		//
		private void PrvDispose()
		{
			Disposing = true;
			Service = null; // unlink
		}

		//
		// !implements System.ComponentModel.ISupportInitialize
		//
		public void BeginInit()
		{
			// While false, Service changes, service events and Warning changes leave the display
			// and timer untouched; EndInit then catches up with a single UpdateStat.
			Initialized = false;
		}

		/// <summary>
		/// Meant to follow BeginInit; called alone it just forces a refresh.
		/// </summary>
		public void EndInit()
		{
			Initialized = true;
			// UpdateStat also runs when no service is linked, which disables the check box and
			// slider.
			UpdateStat();
		}
		#endregion

		#region ### properties ###

		/// <summary>
		/// Link to a mercalli service component
		/// </summary>
		[Category("Linking")]
		[DefaultValue(typeof(MercalliMediaServiceComponent), "null")]
		public MercalliMediaServiceComponent Service
		{
			[DebuggerStepThrough()]
			get { return mService; }
			// Assigning the instance already linked does nothing, so the handlers are never
			// subscribed twice to one service.
			set
			{
				// associate with other medulla component
				if(mService != value)
				{
					if (mService != null)
					{
						// Removing with a new delegate works because delegates compare equal when
						// target and method match.
						mService.ProcessingEnabledChanged -= new System.EventHandler(this.mService_ProcessingEnabledChanged); 
						mService.SuppressEnabledChanged -= new System.EventHandler(this.mService_SuppressEnabledChanged); 
                        mService.ViewScaleChanged -= new System.EventHandler(this.mService_ViewScaleChanged);
					}
					mService = value;
					if (mService != null)
					{
						mService.ProcessingEnabledChanged += new System.EventHandler(this.mService_ProcessingEnabledChanged);
						mService.SuppressEnabledChanged += new System.EventHandler(this.mService_SuppressEnabledChanged);
                        mService.ViewScaleChanged += new System.EventHandler(this.mService_ViewScaleChanged);
					}

					// update
					if (Initialized && !Disposing && !DesignMode)
						UpdateStat();
				}
			}
		}

        // handle changed medulla values
        private void mService_ViewScaleChanged(object sender, System.EventArgs e)
        {
            // These handlers ignore DisableNotifyCount, so changes this control pushes to the
            // service still refresh the display.
            if (Initialized && !DesignMode)
				UpdateStat();
        }

		/// <summary>
		/// Each event triggers a full UpdateStat, since it rereads all three service values at
		/// once.
		/// </summary>
		private void mService_SuppressEnabledChanged(object sender, System.EventArgs e)
		{
			if(Initialized && !DesignMode)
				UpdateStat();
		}

		private void mService_ProcessingEnabledChanged(object sender, System.EventArgs e)
		{
			if(Initialized && !DesignMode)
				UpdateStat();
		}

        private bool mWarning = false;
        /// <summary>
        /// Starts at 0 and is reset to 0 by StopWarning, so a new warning begins off and turns red
        /// at the first tick.
        /// </summary>
        private int WarningCount = 0;

        [DefaultValue(false)]
        [Category("Style")]
        [Browsable(true)]
        public bool Warning
        {
            [DebuggerStepThrough()]
            get { return mWarning; }
            set
            {
                // Only a real change reaches the timer, so setting true twice does not call
                // StartWarning again.
                if (mWarning != value)
                {
                    mWarning = value;

                    // While Initialized is false, only the flag is stored and the timer is left
                    // alone.
                    if (Initialized)
                    {
                        if (mWarning)
                            StartWarning();
                        else
                            StopWarning();
                    }
                }
            }
        }

        /// <summary>
        /// Set to Red in the constructor so the field matches its DefaultValue attribute.
        /// </summary>
        Color mWarnColor;
        [DefaultValue(typeof(Color), "Red")]
        [Browsable(true)]
        [Category("Style")]
        public Color WarnColor
        {
            [DebuggerStepThrough()]
            get { return mWarnColor; }
            set { mWarnColor = value; }
        }
        #endregion

        #region ### override ###

        /// <summary>
        /// Hides the base property, so the slider and check box follow only when it is set through
        /// this type.
        /// </summary>
        [Category("Style")]
        [DefaultValue(typeof(System.Drawing.Color), "Control")]
        public new Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                base.BackColor = value;
                valueSliderControl.BackColor = value;
                suppressCheckBox.BackColor = value;
            }
        }

        [DefaultValue(typeof(Color), "64,64,64")]
        [Category("Style")]
        [Browsable(true)]
        public Color TickColor
        {
            // Forwarded to the slider; this control keeps no copy.
            get { return valueSliderControl.TickColor; }
            set { valueSliderControl.TickColor = value; }
        }

        [DefaultValue(typeof(Color), "64,64,64")]
        [Category("Style")]
        [Browsable(true)]
        public Color CheckboxTextColor
        {
            get { return suppressCheckBox.ForeColor; }
            set { suppressCheckBox.ForeColor = value; }
        }

        #endregion

        #region ### private ###

        // scale user ValueSliderControl values
        private double ValueSliderMaximum
        {
            // The slider works in hundredths of ViewScale; for example, slider value 45 sends
            // 0.45f, and ViewScale 0.3 shows as 30.
            get { return 100; }
        }

        private bool InternalWarningStat
        {
            // The 200 ms timer increments WarningCount; counts 1, 2, 3 are on and 4 is off. The
            // slider button is therefore red for 600 ms and normal for 200 ms in each 800 ms
            // cycle.
            get { return (WarningCount & 3) != 0; }

            // StopWarning is the only caller, with false. The colour is reapplied at once because
            // the stopped timer sends no further ticks to clear the red.
            set
            {
                if (value)
                    WarningCount = 1;
                else
                    WarningCount = 0;

                UpdateWarningEffect();
            }
        }

        /// <summary>
        /// Both colours use alpha 160; the black one equals the designer's ButtonColor, so the off
        /// phase restores the designer look.
        /// </summary>
        private void UpdateWarningEffect()
        {
            // A focused slider keeps its normal button colour even during a warning.
            if (InternalWarningStat && !valueSliderControl.Focused)
                valueSliderControl.ButtonColor = System.Drawing.Color.FromArgb(160, System.Drawing.Color.Red);
            else
                valueSliderControl.ButtonColor = System.Drawing.Color.FromArgb(160, 0, 0, 0);
        }

        private void StopWarning()
        {
            warnTimer.Stop();
            InternalWarningStat = false;
        }

        private void StartWarning()
        {
            warnTimer.Start();
        }

        private void SetSliderEnable(bool enable)
        {
            if (valueSliderControl.Enabled != enable)
            {
                valueSliderControl.Enabled = enable;
                // The style is reapplied only when Enabled actually changes.
                UpdateSliderEnable();
            }
        }

        private void VisibleBestStabiText(bool visible)
        {
            // The best-stabilization note and the two end captions are never visible together.
            bestStableLabel.Visible = visible;

            // update also slider texts
            if (valueSliderControl.Shapes.Count >= 2)
            {
                valueSliderControl.Shapes[0].Visible = !visible;
                valueSliderControl.Shapes[1].Visible = !visible;
            }
        }

        /// <summary>
        /// Disabled, the slider gets a flat track, a point-up button shown only on hover, no shadow
        /// and no fly-out; enabled, it returns to the raised designer style.
        /// </summary>
        private void UpdateSliderEnable()
        {
            if (valueSliderControl.Enabled)
            {
                valueSliderControl.SliderFlyOut = ValueSliderControl.FlyOutStyle.ZoomBottom;
                valueSliderControl.TrackStyle = ValueSliderControl.TrackType.Raised;
                valueSliderControl.ButtonStyle = ValueSliderControl.ButtonType.RoundButton;
                valueSliderControl.ShowButtonOnHover = false;
                valueSliderControl.TrackShadow = true;
            }
            else
            {
                valueSliderControl.SliderFlyOut = ValueSliderControl.FlyOutStyle.None;
                valueSliderControl.TrackStyle = ValueSliderControl.TrackType.Flat;
                valueSliderControl.ButtonStyle = ValueSliderControl.ButtonType.PointUp;
                valueSliderControl.ShowButtonOnHover = true;
                valueSliderControl.TrackShadow = false;
            }
        }

        private void UpdateStat()
		{
			// Setting Value and Checked below raises the control events; the raised counter keeps
			// them from writing back to the service.
			DisableNotifyCount++;

            // With no service, or with processing off, everything is disabled and the note is
            // hidden.
            if (Service == null || !Service.ProcessingEnabled)
            {
                // The slider Value and the check box state are left as they were; only the enable
                // states and the note change.
                SetSliderEnable(false);
                VisibleBestStabiText(false);
                suppressCheckBox.Enabled = false;
            }
            else
            {
                suppressCheckBox.Enabled = true;

                // Value is set before the enable state, so a disabled slider still shows the
                // service's scale, for example 30 after suppression was turned off.
                valueSliderControl.Value = ValueSliderMaximum * Service.ViewScale;
                suppressCheckBox.Checked = Service.SuppressEnabled;
                	
				// The slider is usable only when suppression is on; the note appears when it is
				// off.
				SetSliderEnable(Service.SuppressEnabled);
                
                suppressCheckBox.Checked = Service.SuppressEnabled;

                VisibleBestStabiText(suppressCheckBox.Checked == false);
            }

			// Reapplies the style on every path, because SetSliderEnable skips it when Enabled is
			// unchanged.
			UpdateSliderEnable();

			DisableNotifyCount--;
		}

		#endregion

		#region ### events ###


		private void valueSliderControl_ValueChanged(object sender, System.EventArgs e)
		{
            // Values set by UpdateStat arrive with the counter above zero and are dropped, so only
            // user moves reach the service.
            if (DisableNotifyCount == 0 && Service != null)
            {
                // Example: the slider at its maximum 80 sends 80 / 100 = 0.8f.
                float value = (float)(valueSliderControl.Value / ValueSliderMaximum);

				MedullaClr.Medulla.VerboseEvent("GroupOptionSuppressZoomControl::ViewScaleChanged " + value);
				// Held above zero during the call, so any slider or check box change raised while
				// the service updates is not sent back.
				DisableNotifyCount++;
				Service.SetViewScale(value);
				DisableNotifyCount--;
			}
		}

		private void suppressCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if(DisableNotifyCount == 0 && Service != null)
			{
				MedullaClr.Medulla.VerboseEvent("GroupOptionSuppressZoomControl::SuppressChanged " + suppressCheckBox.Checked);
				bool suppress = suppressCheckBox.Checked;
				DisableNotifyCount++;
               
                // Checking restores the profile view scale; unchecking sets a fixed 0.3 (slider
                // 30).
                if (suppress)
                    Service.SetViewScale(Service.ProfileViewScale);
                else
                    Service.SetViewScale(0.3f);

				// The scale is set before suppression, so a refresh triggered by
				// SuppressEnabledChanged reads the new scale. Once the service reports both
				// changes, unchecking shows slider 30, disabled, with the best-stabilization note.
				Service.SetSuppressEnabled(suppress);
				DisableNotifyCount--;
			}

        }
        #endregion

        private void warnTimer_Tick(object sender, System.EventArgs e)
        {
            // Counts up without reset while the timer runs; only the low two bits are read.
            WarningCount++;
            // Applied on each tick, so focusing the slider drops the red by the next tick at the
            // latest.
            UpdateWarningEffect();
        }

        /// <summary>
        /// The designer values (maximum 95, value 10 and the English texts) are replaced by the
        /// constructor afterwards. The shapes are added as less zoom, then more steady, giving the
        /// indices 0 and 1 used by the constructor and VisibleBestStabiText.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            melveLia.UI.Controls.ValueSliderShape lessZoomShape = new melveLia.UI.Controls.ValueSliderShape();
            melveLia.UI.Controls.ValueSliderShape moreSteadyShape = new melveLia.UI.Controls.ValueSliderShape();
            this.valueSliderControl = new melveLia.UI.Controls.ValueSliderControl();
            this.suppressCheckBox = new System.Windows.Forms.CheckBox();
            this.warnImageLabel = new System.Windows.Forms.Label();
            this.okImageLabel = new System.Windows.Forms.Label();
            this.warnTimer = new System.Windows.Forms.Timer(this.components);
            this.bestStableLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // valueSliderControl
            // 
            this.valueSliderControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.valueSliderControl.Animated = false;
            this.valueSliderControl.AnimationSize = 0.2F;
            this.valueSliderControl.AnimationSpeed = melveLia.UI.Controls.ValueSliderControl.AnimateSpeed.Normal;
            this.valueSliderControl.BackColor = System.Drawing.Color.Transparent;
            this.valueSliderControl.BackGroundImage = null;
            this.valueSliderControl.ButtonAccentColor = System.Drawing.Color.FromArgb(128, 64, 64, 64);
            this.valueSliderControl.ButtonBorderColor = System.Drawing.Color.Black;
            this.valueSliderControl.ButtonColor = System.Drawing.Color.FromArgb(160, 0, 0, 0);
            this.valueSliderControl.ButtonCornerRadius = ((uint)(6u));
            this.valueSliderControl.ButtonSize = new System.Drawing.Size(20, 12);
            this.valueSliderControl.ButtonStyle = melveLia.UI.Controls.ValueSliderControl.ButtonType.RoundButton;
            this.valueSliderControl.FlyOutFont = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.valueSliderControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valueSliderControl.LabelText = null;
            this.valueSliderControl.LabelTextLocation = new System.Drawing.Point(4, 0);
            this.valueSliderControl.LargeChange = 2D;
            this.valueSliderControl.Location = new System.Drawing.Point(10, 16);
            this.valueSliderControl.Value = 10D;
            this.valueSliderControl.Maximum = 95D;
            this.valueSliderControl.Minimum = 0D;
            this.valueSliderControl.Name = "valueSliderControl";
            this.valueSliderControl.Orientation = System.Windows.Forms.Orientation.Horizontal;
            lessZoomShape.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            lessZoomShape.Control = this.valueSliderControl;
            lessZoomShape.ForeColor = System.Drawing.Color.DimGray;
            lessZoomShape.Location = new System.Drawing.Point(0, 12);
            lessZoomShape.Margin = new System.Windows.Forms.Padding(2);
            lessZoomShape.Text1 = "less zoom";
            moreSteadyShape.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            moreSteadyShape.Control = this.valueSliderControl;
            moreSteadyShape.ForeColor = System.Drawing.Color.DimGray;
            moreSteadyShape.Location = new System.Drawing.Point(0, 12);
            moreSteadyShape.Margin = new System.Windows.Forms.Padding(2);
            moreSteadyShape.Text1 = "more steady";
            this.valueSliderControl.Shapes.AddRange(new melveLia.UI.Controls.ValueSliderShape[] {
            lessZoomShape,
            moreSteadyShape});
            this.valueSliderControl.ShowButtonOnHover = false;
            this.valueSliderControl.Size = new System.Drawing.Size(283, 44);
            this.valueSliderControl.SliderFlyOut = melveLia.UI.Controls.ValueSliderControl.FlyOutStyle.ZoomBottom;
            this.valueSliderControl.SmallChange = 1D;
            this.valueSliderControl.SmoothScrolling = true;
            this.valueSliderControl.TabIndex = 1;
            this.valueSliderControl.TickColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.valueSliderControl.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.valueSliderControl.TickType = melveLia.UI.Controls.ValueSliderControl.TickMode.LargeStepped;
            this.valueSliderControl.TrackBorderColor = System.Drawing.Color.FromArgb(160, 255, 255, 255);
            this.valueSliderControl.TrackDepth = 5;
            this.valueSliderControl.TrackFillColor = System.Drawing.Color.Transparent;
            this.valueSliderControl.TrackProgressColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(101)))), ((int)(((byte)(188)))));
            this.valueSliderControl.TrackShadow = true;
            this.valueSliderControl.TrackShadowColor = System.Drawing.Color.DarkGray;
            this.valueSliderControl.TrackStyle = melveLia.UI.Controls.ValueSliderControl.TrackType.Raised;
            this.valueSliderControl.ValueChanged += new melveLia.UI.Controls.ValueSliderControl.ValueChangedDelegate(this.valueSliderControl_ValueChanged);
            // 
            // suppressCheckBox
            // 
            this.suppressCheckBox.AutoSize = true;
            this.suppressCheckBox.BackColor = System.Drawing.Color.Black;
            this.suppressCheckBox.ForeColor = System.Drawing.Color.Gainsboro;
            this.suppressCheckBox.Location = new System.Drawing.Point(20, 3);
            this.suppressCheckBox.Name = "suppressCheckBox";
            this.suppressCheckBox.Size = new System.Drawing.Size(100, 17);
            this.suppressCheckBox.TabIndex = 3;
            this.suppressCheckBox.Text = "Quality Balance";
            this.suppressCheckBox.UseVisualStyleBackColor = false;
            this.suppressCheckBox.CheckedChanged += new System.EventHandler(this.suppressCheckBox_CheckedChanged);
            // 
            // warnImageLabel
            // 
            this.warnImageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.warnImageLabel.AutoSize = true;
            this.warnImageLabel.Image = melveLia.MercalliUI.Properties.Resources.WarnSmall16;
            this.warnImageLabel.Location = new System.Drawing.Point(4, 43);
            this.warnImageLabel.MinimumSize = new System.Drawing.Size(8, 16);
            this.warnImageLabel.Name = "warnImageLabel";
            this.warnImageLabel.Size = new System.Drawing.Size(8, 16);
            this.warnImageLabel.TabIndex = 6;
            // 
            // okImageLabel
            // 
            this.okImageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okImageLabel.AutoSize = true;
            this.okImageLabel.Image = melveLia.MercalliUI.Properties.Resources.OkSmall16;
            this.okImageLabel.Location = new System.Drawing.Point(290, 43);
            this.okImageLabel.MinimumSize = new System.Drawing.Size(8, 16);
            this.okImageLabel.Name = "okImageLabel";
            this.okImageLabel.Size = new System.Drawing.Size(8, 16);
            this.okImageLabel.TabIndex = 7;
            // 
            // warnTimer
            // 
            this.warnTimer.Interval = 200;
            this.warnTimer.Tick += new System.EventHandler(this.warnTimer_Tick);
            // 
            // bestStableLabel
            // 
            this.bestStableLabel.BackColor = System.Drawing.Color.Transparent;
            this.bestStableLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bestStableLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Italic);
            this.bestStableLabel.ForeColor = System.Drawing.Color.Crimson;
            this.bestStableLabel.Location = new System.Drawing.Point(2, 46);
            this.bestStableLabel.Name = "bestStableLabel";
            this.bestStableLabel.Size = new System.Drawing.Size(298, 16);
            this.bestStableLabel.TabIndex = 8;
            this.bestStableLabel.Text = "Best Stabilization";
            this.bestStableLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // GroupOptionSuppressZoomControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Controls.Add(this.bestStableLabel);
            this.Controls.Add(this.okImageLabel);
            this.Controls.Add(this.warnImageLabel);
            this.Controls.Add(this.suppressCheckBox);
            this.Controls.Add(this.valueSliderControl);
            this.Name = "GroupOptionSuppressZoomControl";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Size = new System.Drawing.Size(302, 64);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
