/*
 * Binds one numeric value of a keyframe editor service to a label, a number box, a slider and a
 * reset button. Each value exists in three scales: the stored value in the editor, the display
 * value (stored times ValueDisplayScale) in the number box, and the slider value (display times
 * ValueSliderScale). Update reads from the editor when its modify count changes. The two
 * ValueChanged handlers write user edits back through ApplyValue, and Reset writes NeutralValue.
 * DisableNotifyCount silences the handlers while the code sets control values itself, and
 * Initialized holds off media-driven refreshes between BeginInit and EndInit.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using melveLia;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;

using melveLia.pSystemClr;

using melveLia.UI.Controls;
using ComponentFactory.Krypton.Toolkit;

namespace melveLia.MedullaClr.MediaClr.KryptonEx 
{
	/// <summary>
	/// A numeric track bar control with label and gadget as one stand-alone component
	/// </summary>
	public partial class InstantKeyframeSliderControl : UserControl, ISupportInitialize, IInstantKeyframeControl, IInstantKeyframeElement
	{
		/// <summary>
		/// Routes the interface's Enabled to the control's own Enabled, so OnEnabledChanged also
		/// restyles the slider buttons.
		/// </summary>
		Boolean IInstantKeyframeControl.Enabled
		{
			get
			{
				return Enabled;
			}
			set
			{
				Enabled = value;
			}
		}

		// ---private part

		private int DisableNotifyCount = 0;
		
		/// <summary>
		/// The registered manager or null if there is no manager.
		/// </summary>
		private IInstantManager RegisteredManager = null;


		// --- variable declaration

		private IMediaKeyframeInstantEditorService mInstantEditorService;
		/// <summary>
		/// Setting the service also hands it to the gadget, so both edit through the same instance.
		/// </summary>
		[DefaultValue(typeof(IMediaKeyframeInstantEditorService), "null")]
		[Category("Linking")]
		/// <summary>
		/// gets/sets an <see cref="IMediaKeyframeInstantEditorService"/> instance used to edit the property
		/// </summary>
		public IMediaKeyframeInstantEditorService InstantEditorService {
			[System.Diagnostics.DebuggerStepThrough()]
			get { return this.mInstantEditorService; }
			set {
				mInstantEditorService = value;
				instantKeyframeGadget.InstantEditorService = value;
			}
		}

		/// <summary>
		/// True by default so a control never put through BeginInit reacts to media events at once;
		/// BeginInit clears it until EndInit.
		/// </summary>
		private bool Initialized = true;
		
		/// <summary>
		/// Starts at uint.MaxValue so the first Update normally sees a changed count and reads the
		/// editor.
		/// </summary>
		private uint LastModifyCount = uint.MaxValue;

		private MediaPropertyComponent mMediaProperty;
		/// <summary>
		/// The setter detaches both handlers from the old property before subscribing to the new
		/// one, and the equality check keeps a repeated assignment from subscribing twice; setting
		/// null, as PrvDispose does, leaves no handlers attached.
		/// </summary>
		[DefaultValue(typeof(MediaPropertyComponent), "null")]
		[Category("Linking")]
		/// <summary>
		/// links the gadget runtime instance to this <see cref="MediaPropertyComponent"/>.
		/// </summary>
		public MediaPropertyComponent MediaProperty {
			[System.Diagnostics.DebuggerStepThrough()]
			get { return this.mMediaProperty; }
			set {
				if (mMediaProperty != value) {
					if (mMediaProperty != null) {
						mMediaProperty.MediaTimeChanged -= new EventHandler(this.mMediaProperty_MediaTimeChanged);
						mMediaProperty.PlayingChanged -= new EventHandler(this.mMediaProperty_PlayingChanged);
					}
					mMediaProperty = value;
					instantKeyframeGadget.MediaProperty = value;
					if (mMediaProperty != null) {
						mMediaProperty.MediaTimeChanged += new EventHandler(this.mMediaProperty_MediaTimeChanged);
						mMediaProperty.PlayingChanged += new EventHandler(this.mMediaProperty_PlayingChanged);
					}
				}
			}
		}
		
		/// <summary>
		/// Any change in playing state refreshes, whether playback starts or stops.
		/// </summary>
		private void mMediaProperty_PlayingChanged(object sender, EventArgs e) {
			if (Initialized) {
				Update();
			}
		}
		
		/// <summary>
		/// Time changes refresh only while stopped and online, so during playback the shown value
		/// is left alone.
		/// </summary>
		private void mMediaProperty_MediaTimeChanged(object sender, EventArgs e) {
			if (Initialized) {
				if (!MediaProperty.Playing && MediaProperty.Online) {
					Update();
				}
			}
		}
		
		[DefaultValue("Text")]
		[Category("Conf")]
		public String LabelText {
			[System.Diagnostics.DebuggerStepThrough()]
			get { return titleLabel.Text; }
			set { titleLabel.Text = value; }
		}

		[Category("Conf")]
		[DefaultValue(typeof(Image), "null")]
		public Image LabelImage {
			[System.Diagnostics.DebuggerStepThrough()]
			get { return titleLabel.Values.Image; }
			set { titleLabel.Values.Image = value; }
		}

		[Category("Conf")]
		[DefaultValue(0)]
		[Description("as Display-Value")]
		public int SliderMinimum {
			[System.Diagnostics.DebuggerStepThrough()]
			get { return (int)valueSlider.Minimum; }
			set { valueSlider.Minimum = value; }
		}
		
		[Category("Conf")]
		[DefaultValue(10)]
		[Description("as Display-Value")]
		public int SliderMaximum {
			[System.Diagnostics.DebuggerStepThrough()]
			get { return (int)valueSlider.Maximum; }
			set { valueSlider.Maximum = value; }
		}

		[Category("Conf")]
		[DefaultValue(2)]
		public int SliderLargeStep {
			[System.Diagnostics.DebuggerStepThrough()]
			get { return (int)valueSlider.LargeChange; }
			set { valueSlider.LargeChange = value; }
		}

		[Category("Conf")]
		[DefaultValue(0f)]
		[Description("as Display-Value")]
		public float NumericMinimum {
			[System.Diagnostics.DebuggerStepThrough()]
			get { return (float)numericUpDown.Minimum; }
			set { numericUpDown.Minimum = (decimal)value; }
		}
		
		[Category("Conf")]
		[DefaultValue(100f)]
		[Description("as Display-Value")]
		public float NumericMaximum {
			[System.Diagnostics.DebuggerStepThrough()]
			get { return (float)numericUpDown.Maximum; }
			set { numericUpDown.Maximum = (decimal)value; }
		}

		[Category("Conf")]
		[DefaultValue(0)]
		public int NumericDecimalPlaces {
			[System.Diagnostics.DebuggerStepThrough()]
			get { return numericUpDown.DecimalPlaces; }
			set { numericUpDown.DecimalPlaces = value; }
		}

		[Category("Conf")]
		[DefaultValue(1f)]
		public float NumericIncrement {
			[System.Diagnostics.DebuggerStepThrough()]
			get { return (float)numericUpDown.Increment; }
			set { numericUpDown.Increment = (decimal)value; }
		}

		/// <summary>
		/// Both scale setters clamp to at least 0.000001, so the divisions in the ValueChanged
		/// handlers and Reset never divide by zero or flip the sign.
		/// </summary>
		private float mValueDisplayScale = 100f;
		[Category("Conf")]
		[DefaultValue(100f)]
		public float ValueDisplayScale {
			[System.Diagnostics.DebuggerStepThrough()]
			get { return this.mValueDisplayScale; }
			set { this.mValueDisplayScale = Math.Max(0.000001f, value); }
		}

		private float mValueSliderScale = 1f;
		[Category("Conf")]
		[DefaultValue(1f)]
		public float ValueSliderScale {
			[System.Diagnostics.DebuggerStepThrough()]
			get { return this.mValueSliderScale; }
			set { this.mValueSliderScale = Math.Max(0.000001f, value); }
		}

		/// <summary>
		/// Compared against display values, not stored ones; with ValueDisplayScale 100, Reset
		/// stores a NeutralValue of 50 as 0.5.
		/// </summary>
		private float mNeutralValue;
		[Category("Conf")]
		[DefaultValue(0.0f)]
		[Description("as Display-Value")]
		public float NeutralValue {
			[System.Diagnostics.DebuggerStepThrough()]
			get { return this.mNeutralValue; }
			set { this.mNeutralValue = value; }
		}

		private TripleBoolean mNeutralized;
		[Browsable(false)]
		public TripleBoolean Neutralized {
			[System.Diagnostics.DebuggerStepThrough()]
			get { return this.mNeutralized; }
			// Acts only on a change: it hides the reset button image when True, shows it
			// otherwise, and notifies a registered manager through TouchState.
			private set {
				if (mNeutralized != value) {
					mNeutralized = value;
					resetButton.Values.Image = (value == TripleBoolean.True) ? null : Properties.Resources.cross_small_circle16;
					if (RegisteredManager != null) {
						RegisteredManager.TouchState();
					}
				}
			}
		}

		[DefaultValue(typeof(Padding), "0,0,0,1")]
		[Browsable(true)]
		public new Padding Margin {
			get { return base.Margin; }
			set { base.Margin = value; }
		}
		
		[DefaultValue(typeof(Color), "DimGray")]
		[Browsable(true)]
		public new Color BackColor {
			get { return base.BackColor; }
			set { base.BackColor = value; }
		}

		/// <summary>
		/// Hidden from the designer because ReplaceAutoSize, called from EndInit, sets these sizes
		/// at run time.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Size MinimumSize {
			get { return base.MinimumSize; }
			set { base.MinimumSize = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public new Size MaximumSize {
			get { return base.MaximumSize; }
			set { base.MaximumSize = value; }
		}

		#region construction & destruction

		public InstantKeyframeSliderControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clearing both links through their setters detaches the media event handlers and the
		/// gadget's references before disposal.
		/// </summary>
		private void PrvDispose() {
			InstantEditorService = null;
			MediaProperty = null;
		}

		#endregion

		#region Implementation of ISupportInitialize

		public void BeginInit()
		{
			Initialized = false;
		}

		/// <summary>
		/// Outside the designer it fixes the height, then shows NeutralValue in the number box; if
		/// BeginInit ran, Initialized is still false here, so numericUpDown_ValueChanged returns
		/// early and the editor is not written.
		/// </summary>
		public void EndInit()
		{
			if (!this.DesignMode && !Medulla.IsInDesigner) {
				ReplaceAutoSize();
				numericUpDown.Value = (decimal)NeutralValue;
				UpdateNeutralState(NeutralValue);
			};
			Initialized = true;
		}

		#endregion

		#region Implementation of IInstantKeyframeElement

		public void Register(IInstantManager manager)
		{
			RegisteredManager = manager;
		}

		public void Unregister(IInstantManager manager)
		{
			RegisteredManager = null;
		}

		#endregion

		#region Implementation of IInstantKeyframeElemeent

		/// <summary>
		/// Refreshes the gadget, then this control only if the editor's modify count changed since
		/// the last read or write.
		/// </summary>
		public void Update() {

			// --- propagate to gadget

			this.instantKeyframeGadget.Update();

			// --- and to additional stuff

			this.Update(false);
		}

		/// <summary>
		/// force rereads the editor even when its modify count is unchanged; nothing happens unless
		/// the service is a ValueEditor.
		/// </summary>
		public void Update(Boolean force)
		{
			if(InstantEditorService == null) {
				return;
			}

			ValueEditor vEditor = InstantEditorService as ValueEditor;
			if (vEditor == null) {
				return;
			}
			
			uint newModifyCount = ((InstantEditorService == null) ? 0 : InstantEditorService.ModifyCount);
			if (LastModifyCount != newModifyCount || force) {
				LastModifyCount = newModifyCount;
				try {
					// Raised so the ValueChanged handlers fired by the assignments below do not
					// write the value back to the editor; the finally block lowers it even if a
					// read throws.
					DisableNotifyCount++;
					
					// Stays 0 if the editor holds neither a 32-bit nor a 64-bit float.
					float value = 0.0f;
					if (vEditor.ContainsFLOAT32()) {
						value = vEditor.GetFLOAT32();
					} else if (vEditor.ContainsFLOAT64()) {
						value = (float)vEditor.GetFLOAT64();
					}

					// Example: stored 0.25 with ValueDisplayScale 100 gives 25; with
					// ValueSliderScale 1 and a slider maximum of 10, the box shows 25 while the
					// slider shows 10. Each result is clamped to its own control's range before
					// assignment.
					float displayValue = value * ValueDisplayScale;
					displayValue = Math.Min((float)this.numericUpDown.Maximum, displayValue);
					displayValue = Math.Max((float)this.numericUpDown.Minimum, displayValue);
					
					float sliderValue = displayValue * ValueSliderScale;
					sliderValue = Math.Min((float)this.valueSlider.Maximum, sliderValue);
					sliderValue = Math.Max((float)this.valueSlider.Minimum, sliderValue);

					numericUpDown.Value = (decimal)displayValue;
					valueSlider.Value = sliderValue;
					
					// Judged on the clamped display value, so a stored value beyond the box range
					// is compared in its clamped form.
					UpdateNeutralState(displayValue);
				}
				finally {
					DisableNotifyCount--;
				}
			}
		}
		
		private void UpdateNeutralState(float displayValue) {
			// Values within 0.0000001 of NeutralValue count as neutral and get the greyed look;
			// anything further off switches the label and number box to their highlighted look.
			// Example: NeutralValue 0 and display 0.00000005 count as neutral.
			bool differsFromNeutral = Math.Abs(displayValue - NeutralValue) > 0.0000001f;
			Neutralized = differsFromNeutral ? TripleBoolean.NotNot : TripleBoolean.True;
			titleLabel.StateNormal.Image.Effect = differsFromNeutral ? PaletteImageEffect.Inherit : PaletteImageEffect.GrayScaleGreen;
			titleLabel.StateNormal.ShortText.Color1 = differsFromNeutral ? Color.White : Color.Silver;
			numericUpDown.StateCommon.Back.Color1 = differsFromNeutral ? Color.DarkGray : Color.DimGray;
			numericUpDown.StateCommon.Border.Draw = differsFromNeutral ? InheritBool.True : InheritBool.False;
		}
		
		/// <summary>
		/// Writes in the format the editor already holds, and writes nothing if it holds neither.
		/// Recording the modify count afterwards keeps the next Update from reading back the value
		/// just written.
		/// </summary>
		private void ApplyValue(float value) {
			var vEditor = InstantEditorService as ValueEditor;
			if (vEditor != null) {
				if (vEditor.ContainsFLOAT32()) {
					vEditor.SetFLOAT32(value);
				} else if (vEditor.ContainsFLOAT64()) {
					vEditor.SetFLOAT64(value);
				};
				LastModifyCount = InstantEditorService.ModifyCount;
			}
		}
				
		/// <summary>
		/// Sets TimeInvariant on the editor before writing, shows NeutralValue in the box, clamps
		/// the slider to its range, and stores NeutralValue divided by ValueDisplayScale, e.g. 50 /
		/// 100 = 0.5.
		/// </summary>
		public void Reset() {
			float neutralDisplayValue = NeutralValue;
			if (InstantEditorService != null) {
				InstantEditorService.TimeInvariant = true;
			}
			numericUpDown.Value = (decimal)neutralDisplayValue;
			double sliderValue = (double)(neutralDisplayValue * ValueSliderScale);
			sliderValue = Math.Min(valueSlider.Maximum, sliderValue);
			sliderValue = Math.Max(valueSlider.Minimum, sliderValue);
			valueSlider.Value = sliderValue;
			ApplyValue(neutralDisplayValue / ValueDisplayScale);
			UpdateNeutralState(neutralDisplayValue);
		}
		
		#endregion
		
		#region Internal members
		
		/// <summary>
		/// Freezes the current preferred height as both minimum and maximum; a width of 0 leaves
		/// the width unconstrained. Turning AutoSize off afterwards stops further height changes.
		/// </summary>
		private void ReplaceAutoSize() {
			if (AutoSize) {
				Size newSize = PreferredSize;
				MinimumSize = MaximumSize = new Size(0, newSize.Height);
				AutoSize = false;
			}
		}

		protected override void OnEnabledChanged(EventArgs e) {
			base.OnEnabledChanged(e);
			valueSlider.ButtonStyle = Enabled ? ValueSliderControl.ButtonType.Default : ValueSliderControl.ButtonType.Disabled;
		}
		
		#endregion

		private void numericUpDown_ValueChanged(object sender, EventArgs e)
		{
			if (Initialized && DisableNotifyCount == 0 && ! DesignMode) {
				// Number box value to stored value. For example, 25 with ValueDisplayScale 100
				// stores 0.25. displayValue multiplies back, giving the display value for the
				// slider and the neutral check.
				float storedValue = (float)this.numericUpDown.Value / ValueDisplayScale;
				float displayValue = storedValue * ValueDisplayScale;
				try {
					// The slider is clamped to its own range, which may be narrower than the
					// box's; the stored value is not limited by it.
					double sliderValue = (double)(displayValue * ValueSliderScale);
					DisableNotifyCount++;
					sliderValue = Math.Min(valueSlider.Maximum, sliderValue);
					sliderValue = Math.Max(valueSlider.Minimum, sliderValue);
					valueSlider.Value = sliderValue;
					ApplyValue(storedValue);
					UpdateNeutralState(displayValue);
				}
				finally {
					DisableNotifyCount--;
				}
			}
		}

		private void valueSlider_ValueChanged(object sender, EventArgs e)
		{
			if (Initialized && DisableNotifyCount == 0 && ! DesignMode) {
				// Slider value back to stored value. Example: slider 10 with ValueDisplayScale 100
				// and ValueSliderScale 0.5 gives 10 / 50 = 0.2 stored and 20 displayed.
				float storedValue = (float)this.valueSlider.Value / (ValueDisplayScale * ValueSliderScale);
				float displayValue = storedValue * ValueDisplayScale;
				try {
					decimal numericValue = (decimal)displayValue;
					DisableNotifyCount++;
					// Clamped to the box range before assignment; the stored value written below
					// is not clamped.
					numericValue = Math.Min(numericUpDown.Maximum, numericValue);
					numericValue = Math.Max(numericUpDown.Minimum, numericValue);
					numericUpDown.Value = numericValue;
					ApplyValue(storedValue);
					UpdateNeutralState(displayValue);
				}
				finally {
					DisableNotifyCount--;
				}
			}
		}
		
		private void resetSpecAny_Click(Object sender, EventArgs e) {
			if (Initialized && DisableNotifyCount == 0 && ! DesignMode) {
				try {
					DisableNotifyCount++;
					Reset();
				}
				finally {
					DisableNotifyCount--;
				}
			}
		}

		/// <summary>
		/// Raises DisableNotifyCount around Reset so its control assignments do not trigger the
		/// ValueChanged handlers, which would otherwise write the editor a second time.
		/// </summary>
		private void resetButton_Click(object sender, EventArgs e)
		{
			try {
				DisableNotifyCount++;
				Reset();
			}
			finally {
				DisableNotifyCount--;
			}
		}
		
	}
}
