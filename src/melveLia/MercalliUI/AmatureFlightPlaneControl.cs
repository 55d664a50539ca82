using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;

namespace melveLia.MercalliUI {

/// <summary>
/// Presents the camera's shift or tilt movements as an amature.
/// </summary>
public class AmatureFlightPlaneControl : UserControl, ISupportInitialize
{
    VideoStreamInfo VideoStreamInf;
    MercalliMediaServiceComponent mService;
    int mMode;

    /// <summary>
    /// Creates a new instance of the <see cref="AmatureFlightPlaneControl"/> class.
    /// </summary>
    public AmatureFlightPlaneControl() {
        InitializeComponent();
    }/*AmatureFlightPlaneControl*/

    /// <summary>
    /// Disposes the object.
    /// </summary>
    void PrvDispose() {
        Service = null;
    }/*PrvDispose*/

    #region ISupportInitialize Members

    /// <summary>
    /// This starts true so a control built without BeginInit/EndInit reacts to service events at
    /// once. Between BeginInit and EndInit, all service events are ignored.
    /// </summary>
    bool Initialized = true;

    void ISupportInitialize.BeginInit() {
        Initialized = false;
    }/*ISupportInitialize.BeginInit*/

    void ISupportInitialize.EndInit() {
        Initialized = true;
        // Mode 1 selects tilt, and any other value keeps the shift setup from InitializeComponent.
        // The label and amature type are set only here, once Mode has been assigned. UpdateAmature
        // then catches up on the events that were ignored during initialization.
        if(!this.DesignMode) {
            switch(Mode) {
            case 1:
                flighAmatureControl.LabelText = Localize.Title_Tilt_ABCD67947D974589B8D685CE67E629C2;
                flighAmatureControl.AmatureType = FlighAmatureType.Tilt;
                break;
            default:
                flighAmatureControl.LabelText = Localize.Title_Shift_9BCC6B86A2934C9EBA524EF184349BDF;
                break;
            }
            UpdateAmature();
        }
    }/*ISupportInitialize.EndInit*/

    #endregion

    /// <summary>
    /// Gets or sets the Mercalli media service to work with.
    /// </summary>
    [DefaultValue(typeof(MercalliMediaServiceComponent),"null"),Category("Linking")]
    public MercalliMediaServiceComponent Service {
        [System.Diagnostics.DebuggerStepThrough]
        get {
            return mService;
        }
        set {
            // Assigning the same service again does nothing, so handlers are never attached twice.
            // The old service is unhooked before the new one is hooked.
            if(!ReferenceEquals(mService,value)) {
                if(mService != null) {
                    mService.MediaChanged -= new EventHandler(mService_MediaChanged);
                    mService.TimePositionChanged -= new EventHandler(mService_TimePositionChanged);
                    mService.PathologyChanged -= new EventHandler(mService_PathologyChanged);
                }
                mService = value;
                if(mService != null) {
                    mService.MediaChanged += new EventHandler(mService_MediaChanged);
                    mService.TimePositionChanged += new EventHandler(mService_TimePositionChanged);
                    mService.PathologyChanged += new EventHandler(mService_PathologyChanged);
                }
            }
        }
    }/*Service*/

    /// <summary>
    /// Handles the PathologyChanged event of the mService control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void mService_PathologyChanged(object sender,EventArgs e) {
        if(Initialized && !this.DesignMode) {
            UpdateAmature();
        }
    }/*mService_PathologyChanged*/

    /// <summary>
    /// Handles the TimePositionChanged event of the mService control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void mService_TimePositionChanged(object sender,EventArgs e) {
        if(Initialized && !this.DesignMode) {
            UpdateAmature();
        }
    }/*mService_TimePositionChanged*/

    /// <summary>
    /// Handles the MediaChanged event of the mService control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void mService_MediaChanged(object sender,EventArgs e) {
        if(Initialized && !this.DesignMode) {
            if((Service != null) && (Service.Media != null)) {
                // The stream info is cached because shift values are scaled by the frame width and
                // height.
                VideoStreamInf = Service.Media.VideoStreamInf;
            }
            UpdateAmature();
        }
    }/*mService_MediaChanged*/

    /// <summary>
    /// Gets or sets the mode of operation.
    /// </summary>
    /// <value>The mode.</value>
    [DefaultValue(0),Category("Edit")]
    public int Mode {
        [System.Diagnostics.DebuggerStepThrough]
        get {
            return mMode;
        }
        set {
            if(mMode != value) {
                mMode = value;
                if(Initialized) {
                    Invalidate();
                }
            }
        }
    }/*Mode*/

    /// <summary>
    /// Toggles the tilt.
    /// </summary>
    void ToggleTilt() {
        // Smoothing counts as on if either axis has it on, and both axes then get the same new
        // value. For example, X on and Y off turns both off.
        bool smoothingEnabled = Service.XRotationSmoothingEnabled || Service.YRotationSmoothingEnabled;

        Service.SetXRotationSmoothingEnabled(!smoothingEnabled);
        Service.SetYRotationSmoothingEnabled(!smoothingEnabled);
    }/*ToggleTilt*/

    /// <summary>
    /// Handles the <see cref="E:System.Windows.Forms.UserControl.Click"/> event.
    /// </summary>
    /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
    protected override void OnClick(EventArgs e) {
        MedullaClr.Medulla.VerboseEvent("AmatureFlightPlaneControl::OnClick");
        // Tilt smoothing toggles only in mode 1 with a service attached. base.OnClick runs after
        // the toggle, so Click subscribers see the new state.
        if((Service != null) && (Mode == 1)) {
            ToggleTilt();
        }
        base.OnClick(e);
    }/*OnClick*/

    /// <summary>
    /// Called when amature got clicked.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void flighAmatureControl_Click(object sender,EventArgs e) {
        MedullaClr.Medulla.VerboseEvent("AmatureFlightPlaneControls::flighAmatureControl_Click");
        // The child amature fills the whole control, so clicks on it arrive here rather than in
        // OnClick.
        if((Service != null) && (Mode == 1)) {
            ToggleTilt();
        }
    }/*flighAmatureControl_Click*/

    /// <summary>
    /// Updates the view of the amature.
    /// </summary>
    void UpdateAmature() {
        if(Service == null) return;

        DeshakeFrameInfo frameInfo = Service.GetCurrentDeshakeFrameInfo();
        if(Service.Media != null) {
            VideoStreamInf = Service.Media.VideoStreamInf;
        }

        // Missing frame info or stream info zeroes the amature. An empty frame size is also
        // rejected before the shift values are divided by it.
        if((frameInfo == null) || (VideoStreamInf == null) || (VideoStreamInf.Size == Size.Empty)) {
            flighAmatureControl.TranslateXParam = 0;
            flighAmatureControl.TranslateYParam = 0;
            flighAmatureControl.TranslateZParam = 0;
        }
        else {
            switch(Mode) {
            case 1:
                // Tilt passes the rotations through unscaled.
                flighAmatureControl.TranslateXParam = frameInfo.XRotation;
                flighAmatureControl.TranslateYParam = frameInfo.YRotation;
                flighAmatureControl.TranslateZParam = frameInfo.ZRotation;
                break;
            default:
                // Shift is divided by the frame size and compressed logarithmically, keeping its
                // sign. For example, 96 px on a 1920 px wide frame gives 0.05, and ln(1 + 5 *
                // 0.05) = ln 1.25 ≈ 0.22. A shift of a full frame width gives ln 6 ≈ 1.79, and
                // zero shift gives 0.
                flighAmatureControl.TranslateXParam = Math.Sign(frameInfo.XTranslate) * (float)Math.Log(1f + 5f * Math.Abs(frameInfo.XTranslate / VideoStreamInf.Size.Width));
                flighAmatureControl.TranslateYParam = Math.Sign(frameInfo.YTranslate) * (float)Math.Log(1f + 5f * Math.Abs(frameInfo.YTranslate / VideoStreamInf.Size.Height));
                break;
            }
        }
        if(Mode == 1) {
            // In tilt mode the amature appears disabled while smoothing is off on both axes,
            // matching the state a click toggles.
            flighAmatureControl.Enabled = Service.XRotationSmoothingEnabled || Service.YRotationSmoothingEnabled;
        }
    }/*UpdateAmature*/

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        // PrvDispose runs whenever disposing is true, and the components container is disposed when non-null.
        // Clearing Service detaches the three service handlers.
        if(disposing) {
            PrvDispose();
            if(components != null) {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AmatureFlightPlaneControl));
        this.flighAmatureControl = new FlighAmatureControl();
        this.SuspendLayout();
        //
        // flighAmatureControl
        //
        this.flighAmatureControl.AmatureType = FlighAmatureType.PlaneTranslation;
        this.flighAmatureControl.BackColor = System.Drawing.Color.Transparent;
        this.flighAmatureControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.flighAmatureControl.GlassGlossBounds = new System.Drawing.Rectangle(0,-90,900,800);
        this.flighAmatureControl.LabelText = "Shift";
        this.flighAmatureControl.Location = new System.Drawing.Point(0,0);
        this.flighAmatureControl.Name = "flighAmatureControl";
        this.flighAmatureControl.Param1D = new float[] {
            0F,
            0F,
            0F,
            0F,
            0F};
        this.flighAmatureControl.Param2D = new System.Drawing.PointF[] {
            ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D"))),
            ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D1"))),
            ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D2"))),
            ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D3"))),
            ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D4")))};
        this.flighAmatureControl.Size = new System.Drawing.Size(150,150);
        this.flighAmatureControl.SymbolFillColor = System.Drawing.Color.Red;
        this.flighAmatureControl.SymbolHairLineColor = System.Drawing.Color.Navy;
        this.flighAmatureControl.Symmetric = false;
        this.flighAmatureControl.TabIndex = 0;
        this.flighAmatureControl.Click += new System.EventHandler(this.flighAmatureControl_Click);
        //
        // AmatureFlightPlaneControl
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F,13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.Transparent;
        this.Controls.Add(this.flighAmatureControl);
        this.Name = "AmatureFlightPlaneControl";
        this.ResumeLayout(false);
    }
    #endregion

    FlighAmatureControl flighAmatureControl;
    private System.ComponentModel.IContainer components;

}/*AmatureFlightPlaneControl*/

}/*melveLia.MercalliUI*/
