/*
 * Shows the camera motion found by a running Mercalli analysis as six live curves, all hosted in
 * one MagnitudeChartControl. Assigning Service subscribes the control to four service events.
 * Changes to the analyzing flag or the analysis level re-evaluate whether the charts should be
 * fed, and a media change stops feeding. Progress events pull every raw motion frame not yet shown
 * and append its six components to the matching charts. All events are ignored while
 * ISupportInitialize initialization is open or in design mode.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;

namespace melveLia.MercalliUI {
  /// <summary>
  /// Visualisiert den Bewegungsverlauf der Analyse anhand von Kurven.
  /// </summary>
  public class AnalyzeMagnitudeChartControl : UserControl, System.ComponentModel.ISupportInitialize {

    #region Construction and Destruction

    public AnalyzeMagnitudeChartControl() {
      InitializeComponent();
      // The localized headlines replace the fixed English ones set in InitializeComponent, which
      // must run first so the chart objects exist.
      hrzTranslationChart.Headline = Localize.Title_HorizontalShift_EE21410EBDBC4E399BBF55FBD3FF651C;
      vrtTranslationChart.Headline = Localize.Title_VerticalShift_BC5A4552696E44C4BFA5DA1F274A42DE;
      zRotationChart.Headline = Localize.Title_Roll_04CA2A0569324DE1AF728DEFAEC6DE05;
      hrzTiltChart.Headline = Localize.Title_Pan_E1C7A92965364421A463C01EC3C25A79;
      vrtTiltChart.Headline = Localize.Title_Tilt_ABCD67947D974589B8D685CE67E629C2;
      zoomChart.Headline = Localize.Title_Zoom_7A594752595D4339B835D362727EC3A7;
    }
    #endregion

    #region ISupportInitialize Members

    void System.ComponentModel.ISupportInitialize.BeginInit() {
      // The flag makes all four service handlers return early while the designer is still setting
      // properties.
      IsInitializing = true;
    }

    void System.ComponentModel.ISupportInitialize.EndInit() {
      IsInitializing = false;
      // Ending initialization only repaints. The connection state is not evaluated here, so
      // feeding starts with the next analyzing or level event.
      Invalidate();
    }
    #endregion

    #region Properties

    /// <summary>
    /// Ruft den Mercalli-Service ab, an den die Steuerung gebunden ist, bzw legt diesen fest.
    /// </summary>
    [System.ComponentModel.DefaultValue(typeof(MercalliMediaServiceComponent), "null")]
    [System.ComponentModel.Category("Linking")]
    public MercalliMediaServiceComponent Service {
      [System.Diagnostics.DebuggerStepThrough]
      get {
        return mService;
      }
      set {
        // Assigning the same service again does nothing, so its handlers are never subscribed
        // twice.
        if (mService != value) {
          if (mService != null) {
            // Removal works with new delegate instances because delegates with the same target and
            // method compare equal.
            mService.MediaChanged -= new EventHandler(mService_MediaChanged);
            mService.AnalyzingChanged -= new EventHandler(mService_AnalyzingChanged);
            mService.AnalyzingProgressChanged -= new EventHandler(mService_AnalyzingProgressChanged);
            mService.AnalyzingLevelChanged -= new EventHandler(mService_AnalyzingLevelChanged);
          }
          mService = value;
          if (mService != null) {
            mService.MediaChanged += new EventHandler(mService_MediaChanged);
            mService.AnalyzingChanged += new EventHandler(mService_AnalyzingChanged);
            mService.AnalyzingProgressChanged += new EventHandler(mService_AnalyzingProgressChanged);
            mService.AnalyzingLevelChanged += new EventHandler(mService_AnalyzingLevelChanged);
          }
        }
      }
    }

    /// <summary>
    /// Only the Raw analysis level feeds the charts, so a level change must re-check the
    /// connection.
    /// </summary>
    void mService_AnalyzingLevelChanged(object sender, EventArgs e) {
      if (IsInitializing || DesignMode) {
        return;
      }
      UpdateConnection();
    }

    void mService_AnalyzingProgressChanged(object sender, EventArgs e) {
      if (IsInitializing || DesignMode) {
        return;
      }
      AddValues();
    }

    void mService_AnalyzingChanged(object sender, EventArgs e) {
      if (IsInitializing || DesignMode) {
        return;
      }
      UpdateConnection();
    }

    /// <summary>
    /// A media change only stops feeding. Reconnecting waits for an analyzing or level event, and
    /// Connect then clears the old curves.
    /// </summary>
    void mService_MediaChanged(object sender, EventArgs e) {
      if (IsInitializing || DesignMode) {
        return;
      }
      Disconnect();
    }

    /// <summary>
    /// Ruft das Diagram für den Horizontalenverlauf ab.
    /// </summary>
    public MagnitudeChart HrzTranslationChart {
      get {
        return hrzTranslationChart;
      }
    }

    /// <summary>
    /// Ruft das Diagram für den vertikalen Verlauf ab..
    /// </summary>
    public MagnitudeChart VrtTranslationChart {
      get {
        return vrtTranslationChart;
      }
    }

    /// <summary>
    /// Ruft das Diagram für den Rollverlauf ab.
    /// </summary>
    public MagnitudeChart ZRotationChart {
      get {
        return zRotationChart;
      }
    }

    /// <summary>
    /// Ruft das Diagram für den Zoomverlauf ab.
    /// </summary>
    public MagnitudeChart ZoomChart {
      get {
        return zoomChart;
      }
    }

    /// <summary>
    /// Ruft das Diagram für den Schwenkverlauf ab.
    /// </summary>
    public MagnitudeChart HrzTiltChart {
      get {
        return hrzTiltChart;
      }
    }

    /// <summary>
    /// Ruft das Diagram für den Nickverlauf ab.
    /// </summary>
    public MagnitudeChart VrtTiltChart {
      get {
        return vrtTiltChart;
      }
    }
    #endregion

    #region Methods

    /// <summary>
    /// Setzt überprüft ob angebunden werden kann und bindet bzw entbindet.
    /// </summary>
    private void UpdateConnection() {
      // All four conditions must hold to connect. For example, with media loaded and analysis
      // running at a level other than Raw, the control disconnects.
      if (Service != null && Service.Media != null && Service.Analyzing &&
        Service.AnalyzeLevel == MercalliAnalyzeLevel.MercalliAnalyzeLevel_Raw) {
        Connect();
      } else {
        Disconnect();
      }
    }

    /// <summary>
    /// Meldet die Anzeige an der Service-Komponente an.
    /// </summary>
    private void Connect() {
      Connected = true;
      // Reading restarts at frame 0, so the new analysis is charted from its beginning.
      LastProcessedFrame = 0;
      // The previous curves are dropped before the new run's values arrive.
      magnitudeChartControl.ClearValues();
    }

    /// <summary>
    /// Meldet die Anzeige an der Usercomponente wieder ab.
    /// </summary>
    private void Disconnect() {
      // Disconnecting keeps the curves on screen and only makes AddValues return early.
      Connected = false;
    }

    /// <summary>
    /// Fügt den Diagrammen alle neu analysierten Werte hinzu.
    /// </summary>
    private void AddValues() {
      // Progress events that arrive while disconnected add nothing and leave LastProcessedFrame
      // unchanged.
      if (Service == null || !Connected) {
        return;
      }
      // The count is read once, so frames analyzed during this loop are picked up by the next
      // progress event.
      int FieldCount = Service.GetAnalyzedFieldCount();
      // Example: with LastProcessedFrame at 5 and FieldCount at 8, frames 5, 6 and 7 are appended
      // and the counter ends at 8. If the count is not above the counter, nothing is added.
      while (LastProcessedFrame < FieldCount) {
        AnalyzeFrameInfo Info = Service.GetAnalyzedRawMotionFrameInfo(LastProcessedFrame);
        hrzTranslationChart.AddValue(Info.XTranslate);
        vrtTranslationChart.AddValue(Info.YTranslate);
        // Z translation feeds the zoom chart. Y rotation feeds the horizontal tilt chart and X
        // rotation the vertical one, as assigned below.
        zoomChart.AddValue(Info.ZTranslate);
        zRotationChart.AddValue(Info.ZRotation);
        hrzTiltChart.AddValue(Info.YRotation);
        vrtTiltChart.AddValue(Info.XRotation);
        LastProcessedFrame++;
      }
      // The time offset is set to the analyzed field count on every call that passes the guard,
      // even when no new frame was added.
      magnitudeChartControl.TimeOffset = FieldCount;
    }
    #endregion

    #region Privates

    private System.ComponentModel.IContainer components;
    /// <summary>
    /// The host control holds the six charts in its Charts collection and fills this user control.
    /// </summary>
    private MagnitudeChartControl magnitudeChartControl;
    private MagnitudeChart hrzTranslationChart;
    private MagnitudeChart vrtTranslationChart;
    private MagnitudeChart zRotationChart;
    private MagnitudeChart zoomChart;
    private MagnitudeChart hrzTiltChart;
    private MagnitudeChart vrtTiltChart;

    /// <summary>
    /// The components container is disposed only on explicit disposal. The base call then disposes
    /// the child controls.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Initialisiert die Komponenten der Benutzersteuerung.
    /// </summary>
    private void InitializeComponent() {
      this.magnitudeChartControl = new MagnitudeChartControl();
      this.hrzTranslationChart = new MagnitudeChart();
      this.vrtTranslationChart = new MagnitudeChart();
      this.zRotationChart = new MagnitudeChart();
      this.zoomChart = new MagnitudeChart();
      this.hrzTiltChart = new MagnitudeChart();
      this.vrtTiltChart = new MagnitudeChart();
      ((System.ComponentModel.ISupportInitialize)(this.magnitudeChartControl)).BeginInit();
      this.SuspendLayout();
      // 
      // magnitudeChartControl
      // 
      this.magnitudeChartControl.BackColor = Color.Transparent;
      this.magnitudeChartControl.Charts.Add(this.hrzTranslationChart);
      this.magnitudeChartControl.Charts.Add(this.vrtTranslationChart);
      this.magnitudeChartControl.Charts.Add(this.zRotationChart);
      this.magnitudeChartControl.Charts.Add(this.zoomChart);
      this.magnitudeChartControl.Charts.Add(this.hrzTiltChart);
      this.magnitudeChartControl.Charts.Add(this.vrtTiltChart);
      this.magnitudeChartControl.Dock = DockStyle.Fill;
      this.magnitudeChartControl.Location = new System.Drawing.Point(0, 0);
      this.magnitudeChartControl.Name = "magnitudeChartControl";
      this.magnitudeChartControl.Size = new System.Drawing.Size(349, 263);
      this.magnitudeChartControl.TabIndex = 0;
      // 
      // hrzTranslationChart
      // 
      this.hrzTranslationChart.AreaAColor = Color.Lime;
      this.hrzTranslationChart.AreaAOpacity = 0.25F;
      this.hrzTranslationChart.DotAColor = Color.ForestGreen;
      this.hrzTranslationChart.DotASize = 2F;
      this.hrzTranslationChart.DotASmoothing = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
      this.hrzTranslationChart.Headline = "Horizontal Pan";
      this.hrzTranslationChart.MagnitudeScale = 0.65F;
      this.hrzTranslationChart.Padding = new Padding(4);
      // 
      // vrtTranslationChart
      // 
      this.vrtTranslationChart.AreaAColor = Color.SteelBlue;
      this.vrtTranslationChart.AreaAOpacity = 0.4F;
      this.vrtTranslationChart.DotAColor = Color.DeepSkyBlue;
      this.vrtTranslationChart.DotASize = 2F;
      this.vrtTranslationChart.DotASmoothing = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
      this.vrtTranslationChart.Headline = "Vertical Pan";
      this.vrtTranslationChart.MagnitudeScale = 0.65F;
      this.vrtTranslationChart.Padding = new Padding(4);
      // 
      // zRotationChart
      // 
      this.zRotationChart.AreaAColor = Color.Magenta;
      this.zRotationChart.DotAColor = Color.DarkMagenta;
      this.zRotationChart.DotASize = 2F;
      this.zRotationChart.DotASmoothing = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
      this.zRotationChart.Headline = "Roll";
      this.zRotationChart.MagnitudeScale = 100F;
      // 
      // zoomChart
      // 
      this.zoomChart.AreaAColor = Color.Peru;
      this.zoomChart.DotAColor = Color.Sienna;
      this.zoomChart.DotASize = 2F;
      this.zoomChart.DotASmoothing = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
      this.zoomChart.Headline = "Zoom";
      this.zoomChart.MagnitudeScale = 0.8F;
      // 
      // hrzTiltChart
      // 
      this.hrzTiltChart.AreaAColor = Color.Cyan;
      this.hrzTiltChart.DotAColor = Color.DarkCyan;
      this.hrzTiltChart.DotASize = 2F;
      this.hrzTiltChart.DotASmoothing = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
      this.hrzTiltChart.Headline = "Horizontal Tilt";
      this.hrzTiltChart.MagnitudeScale = 100F;
      // 
      // vrtTiltChart
      // 
      this.vrtTiltChart.AreaAColor = Color.Violet;
      this.vrtTiltChart.DotAColor = Color.DarkViolet;
      this.vrtTiltChart.DotASize = 2F;
      this.vrtTiltChart.DotASmoothing = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;
      this.vrtTiltChart.Headline = "Vertical Tilt";
      this.vrtTiltChart.MagnitudeScale = 100F;
      // 
      // AnalyzeMagnitudeChartControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = Color.Transparent;
      this.Controls.Add(this.magnitudeChartControl);
      this.Name = "AnalyzeMagnitudeChartControl";
      this.Size = new System.Drawing.Size(349, 263);
      ((System.ComponentModel.ISupportInitialize)(this.magnitudeChartControl)).EndInit();
      this.ResumeLayout(false);

    }

    /// <summary>
    /// der zuletzt verarbeitete Index.
    /// </summary>
    private int LastProcessedFrame;

    /// <summary>
    /// verbunden oder nicht.
    /// </summary>
    private bool Connected;

    /// <summary>
    /// wird initialisiert.
    /// </summary>
    private bool IsInitializing;

    /// <summary>
    /// Service, an den die Steuerung gebunden ist.
    /// </summary>
    private MercalliMediaServiceComponent mService;
    #endregion

  }
}
