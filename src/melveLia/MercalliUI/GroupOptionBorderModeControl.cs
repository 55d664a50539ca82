/*
 * Hosts a border mode menu button, a video color filling checkbox and a view scale slider, and
 * keeps the slider in step with a linked media service. Setting Service moves the
 * ProcessingEnabledChanged and ViewScaleChanged subscriptions from the old service to the new one
 * and hands it to both child option controls. Service events run UpdateStat, which enables the
 * slider from ProcessingEnabled and scales ViewScale onto the slider range; user slider moves go
 * back through SetViewScale. DisableNotifyCount keeps a value set from the service from being
 * echoed back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;

namespace melveLia.MercalliUI {
  public partial class GroupOptionBorderModeControl : UserControl, ISupportInitialize
  {
    /// <summary>
    /// Nonzero while the slider value is set from code, so zoomSliderControl_ValueChanged skips
    /// writing it back to the service.
    /// </summary>
    private int DisableNotifyCount = 0;
    private MercalliMediaServiceComponent mService;
    /// <summary>
    /// False between BeginInit and EndInit, and service events are ignored during that time.
    /// </summary>
    private bool Initialized = true;

    public GroupOptionBorderModeControl()
    {
      InitializeComponent();

      SetStyle(ControlStyles.SupportsTransparentBackColor, true);
      BackColor = Color.Transparent;

      zoomSliderControl.LabelText = Localize.Status_ViewScale_D80633F2FEEA4A28A9B3A559689B9630;

      // No service is linked yet at this point, so this only disables the slider.
      UpdateStat();
    }

    /// <summary>
    /// Called from Dispose; clearing Service unsubscribes both handlers so the service stops
    /// calling into this control.
    /// </summary>
    private void PrvDispose()
    {
      Service = null;
    }

    public void BeginInit()
    {
      Initialized = false;
    }

    public void EndInit()
    {
      Initialized = true;
    }

    [System.ComponentModel.Category("Linking"), System.ComponentModel.DefaultValue(typeof(MercalliMediaServiceComponent), "null")]
    public MercalliMediaServiceComponent Service {
      get { return mService;}
      set {
        // Assigning the same service again does nothing, so handlers are never subscribed twice.
        if (mService != value) {
          if (mService != null) {
            mService.ProcessingEnabledChanged-= mService_ProcessingEnabledChanged;
            mService.ViewScaleChanged -= mService_ViewScaleChanged;
          }

          mService = value;

          if (mService != null) {
            mService.ProcessingEnabledChanged += mService_ProcessingEnabledChanged;
            mService.ViewScaleChanged += mService_ViewScaleChanged;
          }

          borderModeButton.Service = value;
          videoColorFillingCheckbox.Service = value;
        }

      }
    }

    private void mService_ViewScaleChanged(object sender, EventArgs e) {
      if (Initialized && !this.DesignMode) {
        UpdateStat();
      }
    }

    private void mService_ProcessingEnabledChanged(object sender, EventArgs e)
    {
      if (Initialized && !this.DesignMode) {
        UpdateStat();
      }
    }

    // Background Color
    [System.ComponentModel.Category("Style"), System.ComponentModel.DefaultValue(typeof(Color), "Transparent")]
    public new Color BackColor {
      get { return base.BackColor; }
      set {
        base.BackColor = value;
        zoomSliderControl.BackColor = value;
      }
    }

    // Slider Text Color
    [System.ComponentModel.Category("Style"), System.ComponentModel.DefaultValue(typeof(Color), "Silver")]
    public Color SliderTextColor {
      get { return zoomSliderControl.ForeColor; }
      set { zoomSliderControl.ForeColor = value; }
    }

    // Label Style
    [System.ComponentModel.Category("Style"), System.ComponentModel.DefaultValue(typeof(ComponentFactory.Krypton.Toolkit.LabelStyle), "NormalControl")]
    public ComponentFactory.Krypton.Toolkit.LabelStyle LabelStyle {
      get { return videoColorFillingCheckbox.LabelStyle; }
      set { videoColorFillingCheckbox.LabelStyle = value; }
    }

    private void UpdateStat()
    {
      if (Service == null) {
        zoomSliderControl.Enabled = false;
        return;
      }

      zoomSliderControl.Enabled = Service.ProcessingEnabled;

      try {
        DisableNotifyCount++;

        // The slider shows the view scale times its maximum, e.g. ViewScale 0.25 with Maximum 100
        // gives 25.
        zoomSliderControl.Value = zoomSliderControl.Maximum * Service.ViewScale;
      } finally {
        DisableNotifyCount--;
      }
    }

    private void zoomSliderControl_ValueChanged(object sender, EventArgs e)
    {
      if ((DisableNotifyCount == 0) && (Service != null)){
        // Inverse of the mapping in UpdateStat: value 25 of Maximum 100 sends 0.25.
        float zoom = (float)(zoomSliderControl.Value / zoomSliderControl.Maximum);
        MedullaClr.Medulla.VerboseEvent("GroupOptionBorderModeControl::ZoomChanged: " + zoom);

        // Any slider change raised while the service applies the new scale is not sent back to it.
        DisableNotifyCount++;
        Service.SetViewScale(zoom);
        DisableNotifyCount--;
      }
    }
  }
}
