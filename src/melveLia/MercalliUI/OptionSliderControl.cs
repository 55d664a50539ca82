/*
 * Binds one slider to one setting of a MercalliMediaServiceComponent, chosen by the Option
 * property, so the slider and the service stay in step in both directions. When Service or Option
 * changes, Deinstall drops the change-event handlers for the old setting and Install adds them for
 * the new one. Service events then call UpdateStat, which scales the service value onto the
 * slider. A user drag turns the slider position back into a fraction and writes it through
 * SetValue. DisableNotifyCount stops each direction from echoing into the other, and
 * BeginInit/EndInit hold off refreshes until setup is done.
 */
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using melveLia.MedullaClr;
using melveLia.UI.Controls;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace melveLia.MercalliUI
{
	public class OptionSliderControl : UserControl, ISupportInitialize
	{
		/// <summary>
		/// Starts true, so a control never wrapped in BeginInit/EndInit still refreshes. Between
		/// those calls it is false, and service events and SetValue do nothing.
		/// </summary>
		private bool Initialized = true;
		/// <summary>
		/// A counter rather than a flag, because the drag path raises it twice in a row (the slider
		/// handler, then SetValue). Each step undoes only its own increment. While it is nonzero,
		/// slider changes are not written to the service.
		/// </summary>
		private int DisableNotifyCount;
		/// <summary>
		/// Set by PrvDispose so that a later Option change skips UpdateStat.
		/// </summary>
		private bool Disposing;
		private EventHandler openChartHandler;
		private MercalliMediaServiceComponent mService;
		private SettingsOption mOption;
		private IContainer components;
		private ValueSliderControl valueSliderControl;
		private ComponentFactory.Krypton.Toolkit.KryptonButton openChartButton;
		public OptionSliderControl()
		{
			this.InitializeComponent();
		}
		/// <summary>
		/// Clearing Service goes through its setter, which removes every handler this control added
		/// to the service.
		/// </summary>
		private void PrvDispose()
		{
			this.Disposing = true;
			this.Service = null;
			this.openChartHandler = null;
		}
		public void BeginInit()
		{
			this.Initialized = false;
		}
		/// <summary>
		/// Refreshes once, so the slider shows whatever Service and Option were set during
		/// initialization.
		/// </summary>
		public void EndInit()
		{
			this.Initialized = true;
			this.UpdateStat();
		}
		public event EventHandler OpenChart
		{
			// Synchronized locks on the instance, so concurrent add and remove calls cannot lose a
			// handler.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.openChartHandler = (EventHandler)Delegate.Combine(this.openChartHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.openChartHandler = (EventHandler)Delegate.Remove(this.openChartHandler, value);
			}
		}
		public virtual void OnOpenChart(EventArgs e)
		{
			if (this.openChartHandler != null)
			{
				this.openChartHandler(this, e);
			}
		}
		[DefaultValue(typeof(MercalliMediaServiceComponent), "null"), Category("Linking")]
		public MercalliMediaServiceComponent Service
		{
			[DebuggerStepThrough]
			get
			{
				return this.mService;
			}
			// Deinstall must run while mService still points at the old instance, or its handlers
			// would stay attached. The setter does not call UpdateStat, so the slider keeps its
			// old position until the service raises an event, Option changes or EndInit runs.
			set
			{
				if (this.mService != value)
				{
					if (this.mService != null)
					{
						this.Deinstall();
						this.mService.ProcessingEnabledChanged -= new EventHandler(this.mService_ProcessingEnabledChanged);
					}
					this.mService = value;
					if (this.mService != null)
					{
						this.Install();
						this.mService.ProcessingEnabledChanged += new EventHandler(this.mService_ProcessingEnabledChanged);
					}
				}
			}
		}
		/// <summary>
		/// Whether processing is on is part of the slider's enabled state, so a change here needs a
		/// refresh. Refreshes are skipped during initialization and in the designer.
		/// </summary>
		private void mService_ProcessingEnabledChanged(object sender, EventArgs e)
		{
			if (this.Initialized && !base.DesignMode)
			{
				this.UpdateStat();
			}
		}
		private void Service_ValueChanged(object sender, EventArgs e)
		{
			if (this.Initialized && !base.DesignMode)
			{
				this.UpdateStat();
			}
		}
		[Category("Style"), DefaultValue(typeof(SettingsOption), "None")]
		public SettingsOption Option
		{
			[DebuggerStepThrough]
			get
			{
				return this.mOption;
			}
			// Deinstall runs before mOption is replaced because it picks which events to remove
			// from the current Option. Changing the order would leave the old setting's handlers
			// attached.
			set
			{
				if (this.mOption != value)
				{
					if (this.Service != null)
					{
						this.Deinstall();
					}
					this.mOption = value;
					if (this.Service != null)
					{
						this.Install();
					}
					if (this.Initialized && !this.Disposing)
					{
						this.UpdateStat();
					}
				}
			}
		}
		[Category("Style"), DefaultValue(typeof(Color), "Control")]
		public new Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			// The inner slider gets the same color, since it fills the whole control.
			set
			{
				base.BackColor = value;
				this.valueSliderControl.BackColor = value;
			}
		}
		[Localizable(true), Browsable(true), Category("Slider Style"), DefaultValue("")]
		public string InnerLabelText
		{
			get
			{
				return this.valueSliderControl.LabelText;
			}
			set
			{
				this.valueSliderControl.LabelText = value;
			}
		}
		[Category("Slider Style"), DefaultValue(typeof(Color), "ControlText"), Browsable(true)]
		public Color InnerLabelColor
		{
			get
			{
				return this.valueSliderControl.ForeColor;
			}
			set
			{
				this.valueSliderControl.ForeColor = value;
			}
		}
		[Category("Slider Style"), DefaultValue(typeof(Color), "64,64,64"), Browsable(true)]
		public Color TickColor
		{
			get
			{
				return this.valueSliderControl.TickColor;
			}
			set
			{
				this.valueSliderControl.TickColor = value;
			}
		}
		[Category("Style"), DefaultValue(typeof(bool), "false")]
		public bool OpenCharVisible
		{
			[DebuggerStepThrough]
			get
			{
				return this.openChartButton.Visible;
			}
			set
			{
				this.openChartButton.Visible = value;
			}
		}
		public Control OpenChartControl
		{
			[DebuggerStepThrough]
			get
			{
				return this.openChartButton;
			}
		}
		/// <summary>
		/// Must remove exactly what Install added for the same Option. The rotation and zoom
		/// options also listen to an enabled event, while the others listen to a single value
		/// event. An undefined enum value throws NotSupportedException. Both callers run it only
		/// when a service is set.
		/// </summary>
		private void Deinstall()
		{
			switch (this.Option)
			{
			case SettingsOption.None:
				return;
			case SettingsOption.RotationX:
				this.mService.XRotationSmoothingChanged -= new EventHandler(this.Service_ValueChanged);
				this.mService.XRotationSmoothingEnabledChanged -= new EventHandler(this.Service_ValueChanged);
				return;
			case SettingsOption.RotationY:
				this.mService.YRotationSmoothingChanged -= new EventHandler(this.Service_ValueChanged);
				this.mService.YRotationSmoothingEnabledChanged -= new EventHandler(this.Service_ValueChanged);
				return;
			case SettingsOption.RotationZ:
				this.mService.ZRotationSmoothingChanged -= new EventHandler(this.Service_ValueChanged);
				this.mService.ZRotationSmoothingEnabledChanged -= new EventHandler(this.Service_ValueChanged);
				return;
			case SettingsOption.Zoom:
				this.mService.ZoomSmoothingChanged -= new EventHandler(this.Service_ValueChanged);
				this.mService.ZoomSmoothingEnabledChanged -= new EventHandler(this.Service_ValueChanged);
				return;
			case SettingsOption.Translation:
				this.mService.TranslationSmoothingChanged -= new EventHandler(this.Service_ValueChanged);
				return;
			case SettingsOption.Intensity:
				this.mService.ViewScaleChanged -= new EventHandler(this.Service_ValueChanged);
				return;
			case SettingsOption.DynamicScaling:
				this.mService.DynScaleFactorChanged -= new EventHandler(this.Service_ValueChanged);
				return;
			case SettingsOption.VideoSharp:
				this.mService.VideoSharpIntensityChanged -= new EventHandler(this.Service_ValueChanged);
				return;
			default:
				throw new NotSupportedException("Option");
			}
		}
		private void Install()
		{
			// VideoSharp is the only signed setting. A service value of -0.5 shows as -50, while
			// the other options span 0 to 100. The range is set even for None.
			if (this.Option != SettingsOption.VideoSharp)
			{
				this.valueSliderControl.Maximum = 100.0;
				this.valueSliderControl.Minimum = 0.0;
			}
			else
			{
				this.valueSliderControl.Maximum = 100.0;
				this.valueSliderControl.Minimum = -100.0;
			}
			switch (this.Option)
			{
			case SettingsOption.None:
				return;
			case SettingsOption.RotationX:
				this.mService.XRotationSmoothingChanged += new EventHandler(this.Service_ValueChanged);
				this.mService.XRotationSmoothingEnabledChanged += new EventHandler(this.Service_ValueChanged);
				return;
			case SettingsOption.RotationY:
				this.mService.YRotationSmoothingChanged += new EventHandler(this.Service_ValueChanged);
				this.mService.YRotationSmoothingEnabledChanged += new EventHandler(this.Service_ValueChanged);
				return;
			case SettingsOption.RotationZ:
				this.mService.ZRotationSmoothingChanged += new EventHandler(this.Service_ValueChanged);
				this.mService.ZRotationSmoothingEnabledChanged += new EventHandler(this.Service_ValueChanged);
				return;
			case SettingsOption.Zoom:
				this.mService.ZoomSmoothingChanged += new EventHandler(this.Service_ValueChanged);
				this.mService.ZoomSmoothingEnabledChanged += new EventHandler(this.Service_ValueChanged);
				return;
			case SettingsOption.Translation:
				this.mService.TranslationSmoothingChanged += new EventHandler(this.Service_ValueChanged);
				return;
			case SettingsOption.Intensity:
				this.mService.ViewScaleChanged += new EventHandler(this.Service_ValueChanged);
				return;
			case SettingsOption.DynamicScaling:
				this.mService.DynScaleFactorChanged += new EventHandler(this.Service_ValueChanged);
				return;
			case SettingsOption.VideoSharp:
				this.mService.VideoSharpIntensityChanged += new EventHandler(this.Service_ValueChanged);
				return;
			default:
				throw new NotSupportedException("Option");
			}
		}
		/// <summary>
		/// Intensity, DynamicScaling, Translation and VideoSharp have no flag of their own, so only
		/// the service's ProcessingEnabled gates them. None always disables the slider.
		/// </summary>
		private bool GetEnabled()
		{
			switch (this.Option)
			{
			case SettingsOption.None:
				return false;
			case SettingsOption.RotationX:
				return this.mService.XRotationSmoothingEnabled;
			case SettingsOption.RotationY:
				return this.mService.YRotationSmoothingEnabled;
			case SettingsOption.RotationZ:
				return this.mService.ZRotationSmoothingEnabled;
			case SettingsOption.Zoom:
				return this.mService.ZoomSmoothingEnabled;
			case SettingsOption.Translation:
			case SettingsOption.Intensity:
			case SettingsOption.DynamicScaling:
			case SettingsOption.VideoSharp:
				return true;
			default:
				throw new NotSupportedException("Option");
			}
		}
		/// <summary>
		/// Returns the raw service value, and None gives 0. UpdateStat multiplies the result by the
		/// slider Maximum.
		/// </summary>
		private float GetValue()
		{
			switch (this.Option)
			{
			case SettingsOption.None:
				return 0f;
			case SettingsOption.RotationX:
				return this.mService.XRotationSmoothing;
			case SettingsOption.RotationY:
				return this.mService.YRotationSmoothing;
			case SettingsOption.RotationZ:
				return this.mService.ZRotationSmoothing;
			case SettingsOption.Zoom:
				return this.mService.ZoomSmoothing;
			case SettingsOption.Translation:
				return this.mService.TranslationSmoothing;
			case SettingsOption.Intensity:
				return this.mService.ViewScale;
			case SettingsOption.DynamicScaling:
				return this.mService.DynScaleFactor;
			case SettingsOption.VideoSharp:
				return this.mService.VideoSharpIntensity;
			default:
				throw new NotSupportedException("Option");
			}
		}
		/// <summary>
		/// Does nothing during initialization or in the designer. The raised counter means that if
		/// the service reports the change back at once, the resulting slider update is not written
		/// back again.
		/// </summary>
		private void SetValue(float value)
		{
			if (!this.Initialized || base.DesignMode)
			{
				return;
			}
			try
			{
				this.DisableNotifyCount++;
				switch (this.Option)
				{
				case SettingsOption.None:
					break;
				case SettingsOption.RotationX:
					this.mService.SetXRotationSmoothing(value);
					break;
				case SettingsOption.RotationY:
					this.mService.SetYRotationSmoothing(value);
					break;
				case SettingsOption.RotationZ:
					this.mService.SetZRotationSmoothing(value);
					break;
				case SettingsOption.Zoom:
					this.mService.SetZoomSmoothing(value);
					break;
				case SettingsOption.Translation:
					this.mService.SetTranslationSmoothing(value);
					break;
				case SettingsOption.Intensity:
					this.mService.SetViewScale(value);
					break;
				case SettingsOption.DynamicScaling:
					this.mService.SetDynScaleFactor(value);
					break;
				case SettingsOption.VideoSharp:
					this.mService.SetVideoSharpIntensity(value);
					break;
				default:
					throw new NotSupportedException("Option");
				}
			}
			finally
			{
				// The decrement sits in finally, so a throwing setter cannot leave the counter
				// raised and silence every later drag.
				this.DisableNotifyCount--;
			}
		}
		/// <summary>
		/// With no service, the slider is just disabled. Otherwise it is enabled only when
		/// processing is on and the option's own flag is set.
		/// </summary>
		private void UpdateStat()
		{
			if (this.Service == null)
			{
				this.valueSliderControl.Enabled = false;
				return;
			}
			this.valueSliderControl.Enabled = (this.Service.ProcessingEnabled && this.GetEnabled());
			// Setting Value below fires the slider's ValueChanged. The raised counter keeps that
			// handler from sending the same value back to the service.
			this.DisableNotifyCount++;
			// For example, a service value of 0.3 with Maximum 100 puts the slider at 30.
			this.valueSliderControl.Value = this.valueSliderControl.Maximum * this.GetValue();
			this.DisableNotifyCount--;
		}
		/// <summary>
		/// Ignores proposedSize and measures against 10×10. It always reports MinimumSize's width
		/// (80 by default), so auto-sizing fixes the width and lets the base decide the height.
		/// </summary>
		public override Size GetPreferredSize(Size proposedSize)
		{
			Size preferredSize = base.GetPreferredSize(new Size(10, 10));
			preferredSize.Width = this.MinimumSize.Width;
			return preferredSize;
		}
		private void OptionSliderControl_Load(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Runs only for user-driven changes with a service attached. It maps the position back to
		/// a fraction, for example 45/100 gives 0.45 and -50/100 gives -0.5, logs it, and writes it
		/// to the service.
		/// </summary>
		private void valueSliderControl_ValueChanged(object sender, EventArgs e)
		{
			if (this.DisableNotifyCount == 0 && this.Service != null && this.DisableNotifyCount == 0)
			{
				float fraction = (float)(this.valueSliderControl.Value / this.valueSliderControl.Maximum);
				MedullaClr.Medulla.VerboseEvent("OptionSliderControl::ValueChanged " + this.Option + " = " + fraction);
				this.DisableNotifyCount++;
				this.SetValue(fraction);
				this.DisableNotifyCount--;
			}
		}
		/// <summary>
		/// The enabled look uses a cylinder track, a sphere button, a shadow and a flyout on mouse
		/// down. The disabled look is flat with a circle button, no flyout and no shadow, and the
		/// button shows only on hover.
		/// </summary>
		private void valueSliderControl_EnabledChanged(object sender, EventArgs e)
		{
			if (this.valueSliderControl.Enabled)
			{
				this.valueSliderControl.SliderFlyOut = ValueSliderControl.FlyOutStyle.OnMouseDown;
				this.valueSliderControl.TrackStyle = ValueSliderControl.TrackType.Cylinder;
				this.valueSliderControl.ButtonStyle = ValueSliderControl.ButtonType.Sphere;
				this.valueSliderControl.ShowButtonOnHover = false;
				this.valueSliderControl.TrackShadow = true;
				return;
			}
			this.valueSliderControl.SliderFlyOut = ValueSliderControl.FlyOutStyle.None;
			this.valueSliderControl.TrackStyle = ValueSliderControl.TrackType.Flat;
			this.valueSliderControl.ButtonStyle = ValueSliderControl.ButtonType.Circle;
			this.valueSliderControl.ShowButtonOnHover = true;
			this.valueSliderControl.TrackShadow = false;
		}
		/// <summary>
		/// Clicking the chart button only raises OpenChart and does not touch the service.
		/// </summary>
		private void openChartButton_Click(object sender, EventArgs e)
		{
			this.OnOpenChart(EventArgs.Empty);
		}
		protected override void Dispose(bool disposing)
		{
			// PrvDispose runs on every explicit disposal; designer components are disposed when they exist.
			if (disposing)
			{
				this.PrvDispose();
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// The slider fills the control and starts at 0 to 100 with value 10, until Install and
		/// UpdateStat adjust it. The chart button is anchored top-right and hidden by default. It
		/// is added before the slider, so it sits above the slider in z-order.
		/// </summary>
		private void InitializeComponent()
		{
			this.valueSliderControl = new ValueSliderControl();
			this.openChartButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			base.SuspendLayout();
			this.valueSliderControl.Animated = false;
			this.valueSliderControl.AnimationSize = 0.2f;
			this.valueSliderControl.AnimationSpeed = ValueSliderControl.AnimateSpeed.Mid;
			this.valueSliderControl.AutoSize = true;
			this.valueSliderControl.BackColor = Color.Transparent;
			this.valueSliderControl.BackGroundImage = null;
			this.valueSliderControl.ButtonAccentColor = Color.FromArgb(128, 64, 64, 64);
			this.valueSliderControl.ButtonBorderColor = Color.Black;
			this.valueSliderControl.ButtonColor = Color.FromArgb(160, Color.Black);
			this.valueSliderControl.ButtonCornerRadius = 6u;
			this.valueSliderControl.ButtonSize = new Size(20, 12);
			this.valueSliderControl.ButtonStyle = ValueSliderControl.ButtonType.Sphere;
			this.valueSliderControl.Dock = DockStyle.Fill;
			this.valueSliderControl.FlyOutFont = new Font("Microsoft Sans Serif", 7f);
			this.valueSliderControl.LabelText = null;
			this.valueSliderControl.LabelTextLocation = new Point(4, 0);
			this.valueSliderControl.LargeChange = 2.0;
			this.valueSliderControl.Location = new Point(0, 0);
			this.valueSliderControl.Maximum = 100.0;
			this.valueSliderControl.Minimum = 0.0;
			this.valueSliderControl.Name = "valueSliderControl";
			this.valueSliderControl.Orientation = Orientation.Horizontal;
			this.valueSliderControl.ShowButtonOnHover = false;
			this.valueSliderControl.Size = new Size(103, 50);
			this.valueSliderControl.SliderFlyOut = ValueSliderControl.FlyOutStyle.OnMouseDown;
			this.valueSliderControl.SmallChange = 1.0;
			this.valueSliderControl.SmoothScrolling = true;
			this.valueSliderControl.TabIndex = 1;
			this.valueSliderControl.TickColor = Color.FromArgb(64, 64, 64);
			this.valueSliderControl.TickStyle = TickStyle.TopLeft;
			this.valueSliderControl.TickType = (ValueSliderControl.TickMode.HideDesc | ValueSliderControl.TickMode.HideMinMax);
			this.valueSliderControl.TrackBorderColor = Color.FromArgb(160, Color.White);
			this.valueSliderControl.TrackDepth = 5;
			this.valueSliderControl.TrackFillColor = Color.Transparent;
			this.valueSliderControl.TrackProgressColor = Color.FromArgb(5, 101, 188);
			this.valueSliderControl.TrackShadow = true;
			this.valueSliderControl.TrackShadowColor = Color.DarkGray;
			this.valueSliderControl.TrackStyle = ValueSliderControl.TrackType.Cylinder;
			this.valueSliderControl.Value = 10.0;
			this.valueSliderControl.ValueChanged += new ValueSliderControl.ValueChangedDelegate(this.valueSliderControl_ValueChanged);
			this.valueSliderControl.EnabledChanged += new EventHandler(this.valueSliderControl_EnabledChanged);
			this.openChartButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.openChartButton.AutoSize = true;
			this.openChartButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.NavigatorMini;
			this.openChartButton.CanFocus = false;
			this.openChartButton.Location = new Point(84, 0);
			this.openChartButton.Name = "openChartButton";
			this.openChartButton.Size = new Size(18, 18);
			this.openChartButton.StateCommon.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.GrayScale;
			this.openChartButton.TabIndex = 3;
			this.openChartButton.Values.Image = Properties.Resources.chart16;
			this.openChartButton.Values.Text = "";
			this.openChartButton.Visible = false;
			this.openChartButton.Click += new EventHandler(this.openChartButton_Click);
			base.AutoScaleMode = AutoScaleMode.None;
			base.AutoSize = true;
			base.BackgroundImageLayout = ImageLayout.Zoom;
			base.Controls.Add(this.openChartButton);
			base.Controls.Add(this.valueSliderControl);
			base.MinimumSize = new Size(80, 50);
			base.Name = "OptionSliderControl";
			base.Size = new Size(103, 50);
			base.Load += new EventHandler(this.OptionSliderControl_Load);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
