/*
 * A UserControl that wraps one Krypton checkbox and ties it to one boolean setting of a
 * MercalliMediaServiceComponent, with Option choosing which setting. Install and Deinstall hook
 * Service_ValueChanged to the service event that matches the current Option. When that event or
 * ProcessingEnabledChanged fires, UpdateControlStatus reads the enabled state and value back from
 * the service, pushes them into the checkbox, recolors the control and raises CheckedChanged. A
 * click on the box goes the other way, through checkBox_CheckedChanged and SetValue into the
 * service. DisableNotifyCount keeps checkbox changes made by the code from being written back, and
 * BeginInit/EndInit hold off refreshes until all designer-set properties are in place.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using melveLia;
using melveLia.MedullaClr;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;

namespace melveLia.MercalliUI {
    public partial class OptionCheckboxControl : UserControl, ISupportInitialize {

        #region Constructor/Destructor

        /// <summary>
        /// InitializeComponent creates checkBox first, because the property accessors and refresh
        /// methods all go through it.
        /// </summary>
        public OptionCheckboxControl() {
            InitializeComponent();
            PrvInit();
        }

        private void PrvInit() {
            // WinForms rejects a transparent BackColor unless SupportsTransparentBackColor is set,
            // so the style has to be enabled before the assignment below.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            base.BackColor = Color.Transparent;
        }

        /// <summary>
        /// Called from Dispose(true). Disposing is set first, so assigning null to Service below
        /// still unhooks every service event but skips UpdateControlStyle and UpdateControlStatus
        /// on a control that is being torn down. Clearing the handler drops all CheckedChanged
        /// subscribers.
        /// </summary>
        private void PrvDispose() {
            Disposing = true;
            Service = null;
            checkedChangedHandler = null;
        }

        #endregion

        #region Initialize

        /// <summary>
        /// Starts true, so a control built in code without BeginInit/EndInit refreshes at once on
        /// every property set. Designer code sets it false between BeginInit and EndInit.
        /// </summary>
        private bool Initialized = true;

        public void BeginInit() {
            Initialized = false;
        }

        /// <summary>
        /// Runs both refreshes once, after all designer properties are assigned. Unlike the
        /// property setters, it does not check DesignMode or Disposing before UpdateControlStatus.
        /// </summary>
        public void EndInit() {
            Initialized = true;
            UpdateControlStatus();
            UpdateControlStyle();
        }

        #endregion

        #region Properties

        #region Service

        private MercalliMediaServiceComponent mService = null;
        private bool mUseExtraSelectColors = false;

        /// <summary>
        /// Assigning the same instance again does nothing, so handlers are never subscribed twice.
        /// Deinstall runs while mService still points at the old service, and Install runs after
        /// the new one is stored. For example, with Option Filter, moving from service A to service
        /// B removes the SuppressEnabledChanged handler from A and adds it to B.
        /// </summary>
        [DefaultValue(typeof(MercalliMediaServiceComponent), "null")]
        [Category("Linking")]
        public MercalliMediaServiceComponent Service {
            get {
                return mService;
            }
            set {
                if (mService != value) {
                    if (mService != null) {
                        Deinstall();
                        mService.ProcessingEnabledChanged -= new EventHandler(mService_ProcessingEnabledChanged);
                    }
                    mService = value;
                    if (mService != null) {
                        Install();
                        mService.ProcessingEnabledChanged += new EventHandler(mService_ProcessingEnabledChanged);
                    }
                    // The label text is refreshed even in design mode. The enabled and checked
                    // state reads live service values, so it is refreshed only at runtime.
                    if (Initialized && !Disposing) {
                        UpdateControlStyle();
                    }
                    if (Initialized && !this.DesignMode && !Disposing) {
                        UpdateControlStatus();
                    }
                }
            }
        }

        /// <summary>
        /// ProcessingEnabled gates the Dynamic, axis, zoom and Filter options in GetEnabled, so the
        /// enabled state has to be recomputed when it changes.
        /// </summary>
        private void mService_ProcessingEnabledChanged(object sender, EventArgs e) {
            if (Initialized && !DesignMode) {
                UpdateControlStatus();
            }
        }

        /// <summary>
        /// Shared by every option-specific service event. It ignores the sender and re-reads
        /// enabled state and value through UpdateControlStatus.
        /// </summary>
        private void Service_ValueChanged(object sender, EventArgs e) {
            if (Initialized && !DesignMode) {
                UpdateControlStatus();
            }
        }

        #endregion

        #region BackColor

        /// <summary>
        /// Hides Control.BackColor. The stored color is only a choice; UpdateControlColors decides
        /// what is written to base.BackColor.
        /// </summary>
        private Color mBackColor = Color.Transparent;

        [DefaultValue(typeof(Color), "Transparent")]
        [Category("Style")]
        public Color BackColor {
            get {
                return mBackColor;
            }
            set {
                mBackColor = value;
                UpdateControlColors();
            }
        }
        #endregion

        #region BackColorSelect

        /// <summary>
        /// Applied as the real back color only when UseExtraSelectColors is true and Checked is
        /// true.
        /// </summary>
        private Color mBackColorSelect = Color.Transparent;

        [DefaultValue(typeof(Color), "Transparent")]
        [Category("Style")]
        public Color BackColorSelect {
            get {
                return mBackColorSelect;
            }
            set {
                mBackColorSelect = value;
                UpdateControlColors();
            }
        }
        #endregion

        #region Option

        /// <summary>
        /// Deinstall runs while mOption still holds the old option, so the old event is removed.
        /// Install runs after the new value is stored. For example, Filter to XSmoothness removes
        /// the SuppressEnabledChanged handler and adds XRotationSmoothingEnabledChanged. With a
        /// Service set, a value outside the handled cases throws NotSupportedException.
        /// </summary>
        private SettingsOption mOption = SettingsOption.None;

        [Category("Style")]
        [DefaultValue(typeof(SettingsOption), "None")]
        public SettingsOption Option {
            get {
                return mOption;
            }
            set {
                if (mOption != value) {
                    if (Service != null) {
                        Deinstall();
                    }
                    mOption = value;
                    if (Service != null) {
                        Install();
                    }
                    if (Initialized && !Disposing) {
                        UpdateControlStyle();
                    }
                    if (Initialized && !this.DesignMode && !Disposing) {
                        UpdateControlStatus();
                    }
                }
            }
        }

        #endregion

        #region LabelStyle

        [DefaultValue(typeof(ComponentFactory.Krypton.Toolkit.LabelStyle), "NormalControl")]
        [Category("Style")]
        public ComponentFactory.Krypton.Toolkit.LabelStyle LabelStyle {
            get {
                return checkBox.LabelStyle;
            }
            set {
                checkBox.LabelStyle = value;
            }
        }
        #endregion

        #region CheckPosition

        [Category("Style")]
        [DefaultValue(typeof(ComponentFactory.Krypton.Toolkit.VisualOrientation), "Left" )]
        public ComponentFactory.Krypton.Toolkit.VisualOrientation CheckPosition {
            get {
                return checkBox.CheckPosition;
            }
            set {
                checkBox.CheckPosition = value;
            }
        }
        #endregion

        #region Checked
		
        /// <summary>
        /// False whenever the inner checkbox is disabled, even if it is ticked. For example, with
        /// Option Dynamic and ProcessingEnabled false, GetEnabled gives false, so Checked is false
        /// whatever DynamicCameraEnabled holds.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool Checked {
            get {
                return checkBox.Enabled && checkBox.Checked;
            }
        }
        #endregion

        #region UseExtraSelectColors
		
        /// <summary>
        /// The setter only stores the flag. The colors change on the next UpdateControlColors call,
        /// which runs when BackColor or BackColorSelect is set or the status is refreshed.
        /// </summary>
        [DefaultValue(typeof(bool), "false" )]
        [Category("Style")]
        public bool UseExtraSelectColors {
            get {
                return mUseExtraSelectColors;
            }
            set {
                mUseExtraSelectColors = value;
            }
        }
        #endregion

        /// <summary>
        /// Gives callers direct access to the wrapped Krypton checkbox.
        /// </summary>
        [Browsable(false)]
        public Control InnerControl {
            get {
                return checkBox;
            }
        }

		#endregion
		
        #region Methods

        #region Install/Deinstall

        /// <summary>
        /// Must match Install case for case. Removing a newly built delegate works because
        /// delegates compare equal when their target and method match. VideoColorFilling uses two
        /// events, since both the value and its enabled flag feed the display.
        /// </summary>
        private void Deinstall() {
            switch (Option) {
                case SettingsOption.Dynamic:
                    mService.DynamicCameraEnabledChanged -= new EventHandler(Service_ValueChanged);
                    break;
                case SettingsOption.RollingShutter:
                    mService.RollingShutterCompenstationEnabledChanged -= new EventHandler(Service_ValueChanged);
                    break;
                case SettingsOption.CamSmoothness:
                    mService.CameraSmoothEnabledChanged -= new EventHandler(Service_ValueChanged);
                    break;
                case SettingsOption.Filter:
                    mService.SuppressEnabledChanged -= new EventHandler(Service_ValueChanged);
                    break;
                case SettingsOption.XSmoothness:
                    mService.XRotationSmoothingEnabledChanged -= new EventHandler(Service_ValueChanged);
                    break;
                case SettingsOption.YSmoothness:
                    mService.YRotationSmoothingEnabledChanged -= new EventHandler(Service_ValueChanged);
                    break;
                case SettingsOption.ZSmoothness:
                    mService.ZRotationSmoothingEnabledChanged -= new EventHandler(Service_ValueChanged);
                    break;
                case SettingsOption.ZoomSmoothness:
                    mService.ZoomSmoothingEnabledChanged -= new EventHandler(Service_ValueChanged);
                    break;
                case SettingsOption.VideoColorFilling:
                    mService.VideoColorFillingChanged -= new EventHandler(Service_ValueChanged);
                    mService.VideoColorFillingEnabledChanged -= new EventHandler(Service_ValueChanged);
                    break;
                case SettingsOption.None:
                    break;
                default:
                    throw new NotSupportedException("Option");
            }
        }

        /// <summary>
        /// Subscribes to the event that matches the current Option on mService. Callers make sure
        /// mService is non-null before calling it.
        /// </summary>
        private void Install() {
            switch (Option) {
                case SettingsOption.Dynamic:
                    mService.DynamicCameraEnabledChanged += new EventHandler(Service_ValueChanged);
                    break;
                case SettingsOption.RollingShutter:
                    mService.RollingShutterCompenstationEnabledChanged += new EventHandler(Service_ValueChanged);
                    break;
                case SettingsOption.CamSmoothness:
                    mService.CameraSmoothEnabledChanged += new EventHandler(Service_ValueChanged);
                    break;
                case SettingsOption.Filter:
                    mService.SuppressEnabledChanged += new EventHandler(Service_ValueChanged);
                    break;
                case SettingsOption.XSmoothness:
                    mService.XRotationSmoothingEnabledChanged += new EventHandler(Service_ValueChanged);
                    break;
                case SettingsOption.YSmoothness:
                    mService.YRotationSmoothingEnabledChanged += new EventHandler(Service_ValueChanged);
                    break;
                case SettingsOption.ZSmoothness:
                    mService.ZRotationSmoothingEnabledChanged += new EventHandler(Service_ValueChanged);
                    break;
                case SettingsOption.ZoomSmoothness:
                    mService.ZoomSmoothingEnabledChanged += new EventHandler(Service_ValueChanged);
                    break;
                case SettingsOption.VideoColorFilling:
                    mService.VideoColorFillingChanged += new EventHandler(Service_ValueChanged);
                    mService.VideoColorFillingEnabledChanged += new EventHandler(Service_ValueChanged);
                    break;
                case SettingsOption.None:
                    break;
                default:
                    throw new NotSupportedException("Option");
            }
        }
        #endregion

        #region GetEnabled/GetValue/SetValue/GetText

        /// <summary>
        /// Three rules apply. RollingShutter and CamSmoothness need only a service. Dynamic, the
        /// axis and zoom options, and Filter also need ProcessingEnabled. VideoColorFilling needs
        /// VideoColorFillingEnabled. None is always disabled, and any other value throws.
        /// </summary>
        private bool GetEnabled() {
            switch (Option) {
                case SettingsOption.None:
                    return false;
                case SettingsOption.RollingShutter:
                case SettingsOption.CamSmoothness:
                    return Service != null;
                case SettingsOption.Dynamic:
                case SettingsOption.XSmoothness:
                case SettingsOption.YSmoothness:
                case SettingsOption.ZSmoothness:
                case SettingsOption.ZoomSmoothness:
                case SettingsOption.Filter:
                    return Service != null && Service.ProcessingEnabled;
                case SettingsOption.VideoColorFilling:
                    return Service != null && Service.VideoColorFillingEnabled;
            }
            throw new NotSupportedException("Option");
        }

        /// <summary>
        /// Reads the service flag that matches Option. With no service, every option gives false.
        /// </summary>
        private bool GetValue() {
            switch (Option) {
                case SettingsOption.None:
                    return false;
                case SettingsOption.Dynamic:
                    return mService != null && mService.DynamicCameraEnabled;
                case SettingsOption.RollingShutter:
                    return mService != null && mService.RollingShutterCompenstationEnabled;
                case SettingsOption.CamSmoothness:
                    return mService != null && mService.CameraSmoothEnabled;
                case SettingsOption.Filter:
                    return mService != null && mService.SuppressEnabled;
                case SettingsOption.XSmoothness:
                    return mService != null && mService.XRotationSmoothingEnabled;
                case SettingsOption.YSmoothness:
                    return mService != null && mService.YRotationSmoothingEnabled;
                case SettingsOption.ZSmoothness:
                    return mService != null && mService.ZRotationSmoothingEnabled;
                case SettingsOption.ZoomSmoothness:
                    return mService != null && mService.ZoomSmoothingEnabled;
                case SettingsOption.VideoColorFilling:
                    return mService != null && mService.VideoColorFilling;
            }
            throw new NotSupportedException("Option");
        }

        /// <summary>
        /// Does nothing before EndInit and in the designer.
        /// </summary>
        private void SetValue(bool value) {
            if (!Initialized || DesignMode) {
                return;
            }
            try {
                // While the count is above zero, a change event that the service raises during the
                // write, and the checkbox update it causes, is not written back again. The finally
                // block restores the count even if the service call throws.
                DisableNotifyCount++;
                switch (Option) {
                    case SettingsOption.Dynamic:
                        mService.SetDynamicCameraEnabled(value);
                        break;
                    case SettingsOption.RollingShutter:
                        mService.SetRollingShutterCompenstationEnabled(value);
                        break;
                    case SettingsOption.CamSmoothness:
                        mService.SetCameraSmoothEnabled(value);
                        break;
                    case SettingsOption.Filter:
                        mService.SetSuppressEnabled(value);
                        break;
                    case SettingsOption.XSmoothness:
                        mService.SetXRotationSmoothingEnabled(value);
                        break;
                    case SettingsOption.YSmoothness:
                        mService.SetYRotationSmoothingEnabled(value);
                        break;
                    case SettingsOption.ZSmoothness:
                        mService.SetZRotationSmoothingEnabled(value);
                        break;
                    case SettingsOption.ZoomSmoothness:
                        mService.SetZoomSmoothingEnabled(value);
                        break;
                    case SettingsOption.VideoColorFilling:
                        mService.SetVideoColorFilling(value);
                        break;
                    case SettingsOption.None:
                        break;
                    default:
                        throw new NotSupportedException("Option");
                }

                // Runs after every write, including Option None.
                Service.TouchProject();
            } finally {
                DisableNotifyCount--;
            }
        }

        /// <summary>
        /// Axis and zoom labels get " - " plus a shared localized suffix, while the other options
        /// use a single string. Unlike the other switches, an unhandled option returns a text here
        /// instead of throwing.
        /// </summary>
        private string GetText() {
			string addition = " - " + Localize.Standard_MotionBalance_3A18A8D929FA42B1AC9816AD2B9517A1;
            switch (Option) {
                case SettingsOption.None:
                    return "?";
                case SettingsOption.Dynamic:
                    return Localize.Checkbox_DynamicCamera_F1D2ECF47B7C4B759A927DDCC85A26F5;
                case SettingsOption.RollingShutter:
                    return Localize.Checkbox_RollingShutterCompenstation_74388330C9674E2A99FAA16E540A5440;
                case SettingsOption.CamSmoothness:
                    return Localize.Checkbox_SmoothCameraPath_9595DC6EE02043EEA289210D4839490A;
                case SettingsOption.Filter:
                    return Localize.Checkbox_Suppress_5FBBE75C74144493830E713F7AE76575;
                case SettingsOption.XSmoothness:
                    return Localize.Standard_XAxis_FE28FB9ECC8D46438983A03A3ADB51AC + addition;
                case SettingsOption.YSmoothness:
                    return Localize.Standard_YAxis_5595A75F0C464CF984AD5299BF081A09 + addition;
                case SettingsOption.ZSmoothness:
                    return Localize.Checkbox_Roll_35A20A9A223540C5A880B24E2C8B321B + addition;
                case SettingsOption.ZoomSmoothness:
                    return Localize.Checkbox_Zoom_B5D79342C831414782D9B9017549EA85 + addition;
                case SettingsOption.VideoColorFilling:
                    return Localize.Checkbox_VideoColorFilling_5A69C87F44C4446DBE6270397B1D2B0F;
            }
            return "! Option is not supported !";  
        }
        #endregion

        #region Update Control

        /// <summary>
        /// For example, with UseExtraSelectColors true and the box enabled and ticked,
        /// base.BackColor becomes BackColorSelect. If the box is unticked or disabled,
        /// base.BackColor becomes BackColor.
        /// </summary>
        private void UpdateControlColors() {
            if (UseExtraSelectColors && Checked) {
                base.BackColor = BackColorSelect;
            } else {
                base.BackColor = BackColor;
            }
        }

        /// <summary>
        /// Only the label text depends on Option, so that is all this updates.
        /// </summary>
        private void UpdateControlStyle() {
            checkBox.Text = GetText();
        }

        /// <summary>
        /// Enabled is set before Checked because the Checked property reads checkBox.Enabled, and
        /// the color choice and subscribers below see that result. CheckedChanged is raised on
        /// every refresh, whether or not the value changed.
        /// </summary>
        private void UpdateControlStatus() {
            checkBox.Enabled = GetEnabled();
            // Suppresses checkBox_CheckedChanged, so a value just read from the service is not
            // written straight back to it.
            DisableNotifyCount++;
            checkBox.Checked = GetValue();
            DisableNotifyCount--;
            UpdateControlColors();
            OnCheckedChanged(EventArgs.Empty);
        }
        #endregion
        #endregion
        
        #region Event

        /// <summary>
        /// A counter rather than a flag, so nested suppression unwinds correctly. In SetValue it
        /// goes from 0 to 1; if the service event fires during the write, UpdateControlStatus takes
        /// it to 2 and back to 1; finally returns it to 0.
        /// </summary>
        private int DisableNotifyCount = 0;

        /// <summary>
        /// Backing delegate for CheckedChanged. It is cleared in PrvDispose.
        /// </summary>
        private EventHandler checkedChangedHandler = null;

        public event EventHandler CheckedChanged {
            // Synchronized locks the whole control instance while subscribers are added or
            // removed; raising the event reads checkedChangedHandler without taking that lock.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                checkedChangedHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                checkedChangedHandler -= value;
            }
        }

        /// <summary>
        /// Set only by PrvDispose. The Service and Option setters check it to skip refreshes during
        /// teardown.
        /// </summary>
        private bool Disposing = false;

        /// <summary>
        /// In this class it is called only from UpdateControlStatus. A click therefore reaches
        /// subscribers only after the service raises the matching change event, or on the next
        /// refresh.
        /// </summary>
        public virtual void OnCheckedChanged(EventArgs e) {
            if (checkedChangedHandler != null) {
                checkedChangedHandler(this, e);
            }
        }

        /// <summary>
        /// A nonzero count means the code itself changed the box, so only user toggles are logged
        /// and written to the service.
        /// </summary>
        private void checkBox_CheckedChanged(object sender, EventArgs e) {
            if (DisableNotifyCount == 0) {
                MedullaClr.Medulla.VerboseEvent("OptionCheckboxControl::checkBox_CheckedChanged " + Option + " = " + checkBox.Checked);
                SetValue(checkBox.Checked);
            }
        }

        #endregion
    }
}
