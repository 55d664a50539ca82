namespace melveLia.MercalliUI {
  partial class GroupOptionBorderModeControl
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        PrvDispose();
        if (components != null)
          components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupOptionBorderModeControl));
      this.zoomSliderControl = new melveLia.UI.Controls.ValueSliderControl();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.borderModeButton = new melveLia.MercalliUI.OptionMenuButtonControl();
      this.videoColorFillingCheckbox = new melveLia.MercalliUI.OptionCheckboxControl();
      this.tableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.borderModeButton)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.videoColorFillingCheckbox)).BeginInit();
      this.SuspendLayout();
      // 
      // zoomSliderControl
      // 
      resources.ApplyResources(this.zoomSliderControl, "zoomSliderControl");
      this.zoomSliderControl.Animated = false;
      this.zoomSliderControl.AnimationSize = 0.2F;
      this.zoomSliderControl.AnimationSpeed = melveLia.UI.Controls.ValueSliderControl.AnimateSpeed.Medium;
      this.zoomSliderControl.BackColor = System.Drawing.Color.DimGray;
      this.zoomSliderControl.BackGroundImage = null;
      this.zoomSliderControl.ButtonAccentColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      this.zoomSliderControl.ButtonBorderColor = System.Drawing.Color.Black;
      this.zoomSliderControl.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.zoomSliderControl.ButtonCornerRadius = ((uint)(2u));
      this.zoomSliderControl.ButtonSize = new System.Drawing.Size(12, 12);
      this.zoomSliderControl.ButtonStyle = melveLia.UI.Controls.ValueSliderControl.ButtonType.Diamond;
      this.tableLayoutPanel1.SetColumnSpan(this.zoomSliderControl, 2);
      this.zoomSliderControl.FlyOutFont = new System.Drawing.Font("Microsoft Sans Serif", 7.5F);
      this.zoomSliderControl.ForeColor = System.Drawing.Color.Silver;
      this.zoomSliderControl.LabelText = "View Scale";
      this.zoomSliderControl.LabelTextLocation = new System.Drawing.Point(4, 0);
      this.zoomSliderControl.LargeChange = 2D;
      this.zoomSliderControl.Maximum = 100D;
      this.zoomSliderControl.Minimum = 0D;
      this.zoomSliderControl.Name = "zoomSliderControl";
      this.zoomSliderControl.Orientation = System.Windows.Forms.Orientation.Horizontal;
      this.zoomSliderControl.ShowButtonOnHover = false;
      this.zoomSliderControl.SliderFlyOut = melveLia.UI.Controls.ValueSliderControl.FlyOutStyle.Hover;
      this.zoomSliderControl.SmallChange = 1D;
      this.zoomSliderControl.SmoothScrolling = true;
      this.zoomSliderControl.TickColor = System.Drawing.Color.Gray;
      this.zoomSliderControl.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
      this.zoomSliderControl.TickType = melveLia.UI.Controls.ValueSliderControl.TickMode.Both;
      this.zoomSliderControl.TrackBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.zoomSliderControl.TrackDepth = 4;
      this.zoomSliderControl.TrackFillColor = System.Drawing.Color.Transparent;
      this.zoomSliderControl.TrackProgressColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(101)))), ((int)(((byte)(188)))));
      this.zoomSliderControl.TrackShadow = false;
      this.zoomSliderControl.TrackShadowColor = System.Drawing.Color.DarkGray;
      this.zoomSliderControl.TrackStyle = melveLia.UI.Controls.ValueSliderControl.TrackType.Default;
      this.zoomSliderControl.Value = 10D;
      this.zoomSliderControl.ValueChanged += new melveLia.UI.Controls.ValueSliderControl.ValueChangedDelegate(this.zoomSliderControl_ValueChanged);
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
      this.tableLayoutPanel1.Controls.Add(this.borderModeButton, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.videoColorFillingCheckbox, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.zoomSliderControl, 0, 2);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // borderModeButton
      // 
      resources.ApplyResources(this.borderModeButton, "borderModeButton");
      this.tableLayoutPanel1.SetColumnSpan(this.borderModeButton, 2);
      this.borderModeButton.Name = "borderModeButton";
      this.borderModeButton.Option = melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.SettingsOption.BorderMode;
      // 
      // videoColorFillingCheckbox
      // 
      resources.ApplyResources(this.videoColorFillingCheckbox, "videoColorFillingCheckbox");
      this.tableLayoutPanel1.SetColumnSpan(this.videoColorFillingCheckbox, 2);
      this.videoColorFillingCheckbox.Name = "videoColorFillingCheckbox";
      this.videoColorFillingCheckbox.Option = melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.SettingsOption.VideoColorFilling;
      // 
      // GroupOptionBorderModeControl
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.tableLayoutPanel1);
      this.Name = "GroupOptionBorderModeControl";
      resources.ApplyResources(this, "$this");
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.borderModeButton)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.videoColorFillingCheckbox)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private melveLia.UI.Controls.ValueSliderControl zoomSliderControl;
    private OptionMenuButtonControl borderModeButton;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private OptionCheckboxControl videoColorFillingCheckbox;
  }
}
