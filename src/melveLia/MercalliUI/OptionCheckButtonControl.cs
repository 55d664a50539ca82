/*
 * Keeps a check button in step with one on/off setting of a MercalliMediaServiceComponent, and the
 * Option property picks which setting. When Service or Option changes, Deinstall removes the
 * handler from the old service event and Install attaches it to the new one. After that the
 * caption is refreshed through UpdateControlStyle and the button state through
 * UpdateControlStatus. Service events flow into UpdateControlStatus, which copies GetEnabled and
 * GetValue onto the button, and a user click flows back through button_Click into SetValue.
 * DisableNotifyCount stops click handling while the control changes the button itself, and
 * BeginInit/EndInit hold refreshes back until designer initialization ends.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;

namespace melveLia.MercalliUI
{
    public partial class OptionCheckButtonControl : UserControl, System.ComponentModel.ISupportInitialize
    {
        /// <summary>
        /// Initialized starts as true, so a control built in code without BeginInit refreshes as
        /// soon as Service or Option is assigned.
        /// </summary>
        public OptionCheckButtonControl()
        {
            InitializeComponent();
            PrvInit();
        }

        private void PrvInit()
        {   
        }

        /// <summary>
        /// Runs from Dispose(true) before the components container is disposed. Disposing is set
        /// first, so clearing Service still detaches every event handler through Deinstall, but the
        /// setter skips UpdateControlStyle and UpdateControlStatus on a control that is being torn
        /// down.
        /// </summary>
        private void PrvDispose()
        {
            this.Disposing = true;

            this.Service = null;
        }

        /// <summary>
        /// Nesting counter that is raised while this control itself drives the button or the
        /// service. button_Click ignores clicks whenever it is nonzero, so the control's own
        /// changes are not sent back to the service as if the user had made them.
        /// </summary>
        private int DisableNotifyCount;
        /// <summary>
        /// Is false only between BeginInit and EndInit. While it is false, the property setters and
        /// event handlers skip refreshing, and SetValue does nothing.
        /// </summary>
        private bool Initialized = true;
        private bool Disposing;

        #region ISupportInitialize member

        /// <summary>
        /// Designer-generated code calls this before it assigns properties in whatever order it
        /// likes, so Service and Option can be set without partial refreshes.
        /// </summary>
        public void BeginInit()
        {
            this.Initialized = false;
        }

        /// <summary>
        /// Refreshes once after all properties are set. Unlike the setters, this calls
        /// UpdateControlStatus even in design mode.
        /// </summary>
        public void EndInit()
        {
            this.Initialized = true;

            this.UpdateControlStatus();
            this.UpdateControlStyle();
        }

        #endregion

        #region Public API

        /// <summary>
        /// Backing field for Service. Deinstall, Install, GetValue and SetValue read it directly.
        /// </summary>
        private MercalliMediaServiceComponent mService;

        [System.ComponentModel.DefaultValue(typeof(MercalliMediaServiceComponent), "null")]
        [System.ComponentModel.Category("Linking")]
        public MercalliMediaServiceComponent Service
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return this.mService;
            }

            set
            {
                // Runs only when the reference actually changes, so assigning the same service
                // again adds no second subscription.
                if (this.mService != value)
                {
                    if (this.mService != null)
                    {
                        // Must run while mService still holds the old service, because Deinstall
                        // unsubscribes from whatever mService refers to.
                        this.Deinstall();

                        this.mService.ProcessingEnabledChanged -= mService_ProcessingEnabledChanged;
                    }

                    this.mService = value;

                    if (this.mService != null)
                    {
                        // Subscribes the new service to the event that matches the current Option.
                        this.Install();

                        this.mService.ProcessingEnabledChanged += mService_ProcessingEnabledChanged;
                    }

                    // The caption is refreshed even in design mode, so the designer shows the
                    // option text, while the checked and enabled state is only read at run time.
                    if (this.Initialized && !this.Disposing)
                    {
                        this.UpdateControlStyle();
                    }

                    if (this.Initialized && !this.DesignMode && !this.Disposing)
                    {
                        this.UpdateControlStatus();
                    }
                }
            }
        }

        /// <summary>
        /// ProcessingEnabled feeds GetEnabled for six of the options, so a change refreshes both
        /// the enabled and the checked state. PrvDispose detaches this handler by setting Service
        /// to null.
        /// </summary>
        void mService_ProcessingEnabledChanged(object sender, EventArgs e)
        {
            if (this.Initialized && !this.DesignMode)
            {
                this.UpdateControlStatus();
            }
        }

        /// <summary>
        /// One shared handler for every option-specific event. Install attaches it only to the
        /// event or events that belong to the current Option.
        /// </summary>
        private void Service_ValueChanged(object sender,EventArgs e)
        {
            if (this.Initialized && !this.DesignMode)
            {
                this.UpdateControlStatus();
            }
        }

        /// <summary>
        /// Starts at the default value of the enum type.
        /// </summary>
        private SettingsOption mOption = new SettingsOption();
        [System.ComponentModel.Category("Style")]
        [System.ComponentModel.DefaultValue(typeof(SettingsOption), "None")]
        public SettingsOption Option
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return this.mOption;
            }

            set
            {
                if (this.mOption != value)
                {
                    if (this.Service != null)
                    {
                        // Deinstall switches on this.Option, so it must run before mOption is
                        // replaced, and Install must run after. For example, switching from Smooth
                        // to Suppress detaches CameraSmoothEnabledChanged and then attaches
                        // SuppressEnabledChanged.
                        this.Deinstall();
                    }

                    this.mOption = value;

                    if (this.Service != null)
                    {
                        this.Install();
                    }

                    if (this.Initialized && !this.Disposing)
                    {
                        this.UpdateControlStyle();
                    }

                    if (this.Initialized && !this.DesignMode && !this.Disposing)
                    {
                        this.UpdateControlStatus();
                    }
                }
            }
        }

        /// <summary>
        /// Read-only, hidden from the designer and not serialized. It reports false whenever the
        /// button is disabled, even if the button still shows as checked.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public bool Checked
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return this.button.Enabled && this.button.Checked;
            }
        }

        #region shadow base class properties

        /// <summary>
        /// The text is stored on the user control, not on the button. UpdateControlStyle copies it
        /// to the button, or uses GetText when the text is empty. Setting it does not refresh the
        /// button by itself; the change appears at the next EndInit or Service or Option change.
        /// </summary>
        [System.ComponentModel.Browsable(true), System.ComponentModel.Category("Style"), System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), System.ComponentModel.DefaultValue(typeof(string), "")]
        public new string Text
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return base.Text;
            }

            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// Passes straight through to the image shown on the wrapped button.
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(Image), "Null")]
        [System.ComponentModel.Category("Style")]
        public Image Image
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return this.button.Values.Image;
            }

            set
            {
                this.button.Values.Image = value;
            }
        }

        /// <summary>
        /// Passes straight through to the wrapped button's style.
        /// </summary>
        [System.ComponentModel.Category("Style"), System.ComponentModel.DefaultValue(typeof(ComponentFactory.Krypton.Toolkit.ButtonStyle), "InputControl")]
        public ComponentFactory.Krypton.Toolkit.ButtonStyle ButtonStyle
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return this.button.ButtonStyle;
            }

            set
            {
                this.button.ButtonStyle = value;
            }
        }

        /// <summary>
        /// Background colour of the button while it is checked and in its normal state;
        /// InitializeComponent sets it to Gold.
        /// </summary>
        [System.ComponentModel.Category("Style")]
        [System.ComponentModel.DefaultValue(typeof(Color), "Gold")]
        public Color CheckedNormalBackColor
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return this.button.StateCheckedNormal.Back.Color1;
            }

            set
            {
                this.button.StateCheckedNormal.Back.Color1 = value;
            }
        }

        /// <summary>
        /// Hides the user control's own padding and maps to the button's content padding instead.
        /// </summary>
        [System.ComponentModel.Category("Style")]
        [System.ComponentModel.DefaultValue(typeof(Padding), "0,0,0,0")]
        public new Padding Padding
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return this.button.StateCommon.Content.Padding;
            }

            set
            {
                this.button.StateCommon.Content.Padding = value;
            }
        }

        /// <summary>
        /// Vertical alignment of the image inside the button content.
        /// </summary>
        [System.ComponentModel.Category("Style")]
        [System.ComponentModel.DefaultValue(typeof(ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign), "Center")]
        public ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign ImageV
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return this.button.StateCommon.Content.Image.ImageV;
            }

            set
            {
                this.button.StateCommon.Content.Image.ImageV = value;
            }
        }

        #endregion

        /// <summary>
        /// Gives callers the wrapped button itself. Changes made through it bypass this control's
        /// properties and refresh logic.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Control InnerControl
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return this.button;
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Mirror image of Install, and each case must unsubscribe exactly what Install subscribed.
        /// VideoColorFilling listens to two events, one for its value and one for its enabled flag.
        /// Callers call this only when a service is set, because it uses mService without a null
        /// check. Option values not listed here throw NotSupportedException.
        /// </summary>
        void Deinstall()
        {
            switch (this.Option)
            {
                case SettingsOption.None:
                    break;

                case SettingsOption.DynamicCamera:
                    mService.DynamicCameraEnabledChanged -= Service_ValueChanged;
                    break;

                case SettingsOption.RollingShutterCompenstation:
                    mService.RollingShutterCompenstationEnabledChanged -= Service_ValueChanged;
                    break;

                case SettingsOption.Smooth:
                    mService.CameraSmoothEnabledChanged -= Service_ValueChanged;
                    break;

                case SettingsOption.Suppress:
                    mService.SuppressEnabledChanged -= Service_ValueChanged;
                    break;

                case SettingsOption.XRotationSmoothing:
                    mService.XRotationSmoothingEnabledChanged -= Service_ValueChanged;
                    break;
                    
                case SettingsOption.YRotationSmoothing:
                    mService.YRotationSmoothingEnabledChanged -= Service_ValueChanged;
                    break;

                case SettingsOption.ZRotationSmoothing:
                    mService.ZRotationSmoothingEnabledChanged -= Service_ValueChanged;
                    break;

                case SettingsOption.ZoomSmoothing:
                    mService.ZoomSmoothingEnabledChanged -= Service_ValueChanged;
                    break;

                case SettingsOption.VideoColorFilling:
                    mService.VideoColorFillingChanged -= Service_ValueChanged;
                    mService.VideoColorFillingEnabledChanged -= Service_ValueChanged;
                    break;

                default:
                    throw new NotSupportedException("Option");
            }
        }

        /// <summary>
        /// Subscribes Service_ValueChanged to the change event or events for the current Option.
        /// None subscribes to nothing.
        /// </summary>
        void Install()
        {
            switch (this.Option)
            {
                case SettingsOption.None:
                    break;

                case SettingsOption.DynamicCamera:
                    mService.DynamicCameraEnabledChanged += Service_ValueChanged;
                    break;

                case SettingsOption.RollingShutterCompenstation:
                    mService.RollingShutterCompenstationEnabledChanged += Service_ValueChanged;
                    break;

                case SettingsOption.Smooth:
                    mService.CameraSmoothEnabledChanged += Service_ValueChanged;
                    break;

                case SettingsOption.Suppress:
                    mService.SuppressEnabledChanged += Service_ValueChanged;
                    break;

                case SettingsOption.XRotationSmoothing:
                    mService.XRotationSmoothingEnabledChanged += Service_ValueChanged;
                    break;

                case SettingsOption.YRotationSmoothing:
                    mService.YRotationSmoothingEnabledChanged += Service_ValueChanged;
                    break;

                case SettingsOption.ZRotationSmoothing:
                    mService.ZRotationSmoothingEnabledChanged += Service_ValueChanged;
                    break;

                case SettingsOption.ZoomSmoothing:
                    mService.ZoomSmoothingEnabledChanged += Service_ValueChanged;
                    break;

                case SettingsOption.VideoColorFilling:
                    mService.VideoColorFillingChanged += Service_ValueChanged;
                    mService.VideoColorFillingEnabledChanged += Service_ValueChanged;
                    break;

                default:
                    throw new NotSupportedException("Option");
            }
        }

        /// <summary>
        /// There are four groups. None is always disabled. RollingShutterCompenstation and Smooth
        /// are always enabled, even with no service, in which case GetValue returns false and
        /// SetValue does nothing. Six options depend on ProcessingEnabled. VideoColorFilling
        /// depends on its own enabled flag. For example, with Option set to Suppress and
        /// ProcessingEnabled false, the button is disabled and Checked reports false.
        /// </summary>
        private bool GetEnabled()
        {
            switch (this.Option)
            {
                case SettingsOption.None:
                    return false;

                case SettingsOption.RollingShutterCompenstation:
                case SettingsOption.Smooth:
                    return true;

                case SettingsOption.DynamicCamera:
                case SettingsOption.ZoomSmoothing:
                case SettingsOption.XRotationSmoothing:
                case SettingsOption.YRotationSmoothing:
                case SettingsOption.ZRotationSmoothing:
                case SettingsOption.Suppress:
                    return this.Service != null && this.Service.ProcessingEnabled;

                case SettingsOption.VideoColorFilling:
                    return (this.Service != null) && this.Service.VideoColorFillingEnabled;

                default:
                    throw new NotSupportedException("Option");
            }
        }

        /// <summary>
        /// Reads the setting's current flag from the service and returns false when no service is
        /// set.
        /// </summary>
        private bool GetValue()
        {
            switch (this.Option)
            {
                case SettingsOption.None:
                    return false;

                case SettingsOption.DynamicCamera:
                    return this.mService != null && this.mService.DynamicCameraEnabled;

                case SettingsOption.RollingShutterCompenstation:
                    return this.mService != null && this.mService.RollingShutterCompenstationEnabled;

                case SettingsOption.Smooth:
                    return this.mService != null && this.mService.CameraSmoothEnabled;

                case SettingsOption.Suppress:
                    return this.mService != null && this.mService.SuppressEnabled;

                case SettingsOption.XRotationSmoothing:
                    return this.mService != null && this.mService.XRotationSmoothingEnabled;

                case SettingsOption.YRotationSmoothing:
                    return this.mService != null && this.mService.YRotationSmoothingEnabled;

                case SettingsOption.ZRotationSmoothing:
                    return this.mService != null && this.mService.ZRotationSmoothingEnabled;

                case SettingsOption.ZoomSmoothing:
                    return this.mService != null && this.mService.ZoomSmoothingEnabled;

                case SettingsOption.VideoColorFilling:
                    return (this.mService != null) && this.mService.VideoColorFilling;

                default:
                    throw new NotSupportedException("Option");
            }
        }

        /// <summary>
        /// Does nothing during initialization, in design mode, or without a service.
        /// </summary>
        private void SetValue(bool value)
        {
            if (!this.Initialized || this.DesignMode || this.mService == null)
            {
                return;
            }

            try
            {
                // Raised for the whole service call, so any click handling set off while the
                // service updates is ignored. The finally block lowers the count again even if the
                // service call throws.
                this.DisableNotifyCount++;

                switch (this.Option)
                {
                    case SettingsOption.None:
                        break;

                    case SettingsOption.DynamicCamera:
                        this.mService.SetDynamicCameraEnabled(value);
                        break;

                    case SettingsOption.RollingShutterCompenstation:
                        this.mService.SetRollingShutterCompenstationEnabled(value);
                        break;

                    case SettingsOption.Smooth:
                        this.mService.SetCameraSmoothEnabled(value);
                        break;

                    case SettingsOption.Suppress:
                        this.mService.SetSuppressEnabled(value);
                        break;

                    case SettingsOption.XRotationSmoothing:
                        this.mService.SetXRotationSmoothingEnabled(value);
                        break;

                    case SettingsOption.YRotationSmoothing:
                        this.mService.SetYRotationSmoothingEnabled(value);
                        break;

                    case SettingsOption.ZRotationSmoothing:
                        this.mService.SetZRotationSmoothingEnabled(value);
                        break;

                    case SettingsOption.ZoomSmoothing:
                        this.mService.SetZoomSmoothingEnabled(value);
                        break;

                    case SettingsOption.VideoColorFilling:
                        this.mService.SetVideoColorFilling(value);
                        break;

                    default:
                        throw new NotSupportedException("Option");
                }
            }
            finally
            {
                this.DisableNotifyCount--;
            }
        }

        /// <summary>
        /// Builds the default caption. The X, Y, roll and zoom options add " - " and a shared
        /// localized suffix. Unlike the other helpers, None returns "?" and unknown options return
        /// a fixed message instead of throwing.
        /// </summary>
        private string GetText()
        {
            string suffix = " - " + Localize.Standard_MotionBalance_3A18A8D929FA42B1AC9816AD2B9517A1;

            switch (this.Option)
            {
                case SettingsOption.None:
                    return "?";

                case SettingsOption.DynamicCamera:
                    return Localize.Checkbox_DynamicCamera_F1D2ECF47B7C4B759A927DDCC85A26F5;

                case SettingsOption.RollingShutterCompenstation:
                    return Localize.Checkbox_RollingShutterCompenstation_74388330C9674E2A99FAA16E540A5440;

                case SettingsOption.Smooth:
                    return Localize.Checkbox_SmoothCameraPath_9595DC6EE02043EEA289210D4839490A;

                case SettingsOption.Suppress:
                    return Localize.Checkbox_Suppress_5FBBE75C74144493830E713F7AE76575;

                case SettingsOption.XRotationSmoothing:
                    return Localize.Standard_XAxis_FE28FB9ECC8D46438983A03A3ADB51AC + suffix;

                case SettingsOption.YRotationSmoothing:
                    return Localize.Standard_YAxis_5595A75F0C464CF984AD5299BF081A09 + suffix;

                case SettingsOption.ZRotationSmoothing:
                    return Localize.Checkbox_Roll_35A20A9A223540C5A880B24E2C8B321B + suffix;

                case SettingsOption.ZoomSmoothing:
                    return Localize.Checkbox_Zoom_B5D79342C831414782D9B9017549EA85 + suffix;

                case SettingsOption.VideoColorFilling:
                    return Localize.Checkbox_VideoColorFilling_5A69C87F44C4446DBE6270397B1D2B0F;

                default:
                    return "! Option is not supported !";
            }
        }

        /// <summary>
        /// Text set explicitly takes priority; null or empty Text falls back to the option's
        /// localized caption.
        /// </summary>
        private void UpdateControlStyle()
        {
            if (String.IsNullOrEmpty(this.Text))
            {
                button.Text = this.GetText();
            }
            else
            {
                button.Text = this.Text;
            }
        }

        private void UpdateControlStatus()
        {
            // The enabled state is set before the checked state.
            this.button.Enabled = this.GetEnabled();

            // Raised around the programmatic change to Checked so it is not treated as a user
            // click and written back to the service.
            this.DisableNotifyCount++;
            this.button.Checked = GetValue();
            this.DisableNotifyCount--;
        }

        /// <summary>
        /// Runs only when the control is not updating the button itself. It writes the button's
        /// current Checked value to the service, then raises this control's own Click event so
        /// outside handlers see the user action after the service has been updated.
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            if (this.DisableNotifyCount == 0)
            {
                // Verbose trace that records the option and the checked state being sent.
                melveLia.MedullaClr.Medulla.VerboseEvent("OptionCheckButtonControl::checkBox_CheckedChanged " + Option + " = " + button.Checked);

                SetValue(button.Checked);

                this.OnClick(e);
            }
        }

        #endregion
    }
}
