/*
 * Builds a scrolling panel of keyframe editors for image adjustments (color, tone curve, split
 * toning, per-channel, denoise, layout, vignette, spotlight), each group under a collapsible
 * header. The constructor lays out the controls and collects the 38 editors into KeyframeControls,
 * which the rest of the class walks in loops. After EndInit, assigning MercalliMediaService binds
 * each editor to its matching service editor. Assigning MediaProperty hooks its time and play
 * events and hands the same property to every editor. From then on, an Application.Idle handler
 * refreshes and enables the editors, or disables them, on each idle pass. Dispose unlinks both
 * components, which clears the editor bindings, and unhooks the idle handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using melveLia;
using melveLia.Medulla;
using melveLia.MedullaClr.MediaClr.KryptonEx;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using melveLia.pSystemClr.ContainerClr;

namespace ProdrenalinApplication
{
	/// <summary>
	/// Implements ISupportInitialize so that a containing form can bracket its property assignments
	/// with BeginInit and EndInit; localisation, border items and idle polling are set up only in
	/// EndInit.
	/// </summary>
	public class EffectSettingsControl : System.Windows.Forms.UserControl, System.ComponentModel.ISupportInitialize
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;


		/// <summary>
		/// Basic-color sliders; each is bound to its own editor in the MercalliMediaService setter
		/// and listed in KeyframeControls.
		/// </summary>
		private InstantKeyframeSliderControl contrastKeyframeSlider;
		private InstantKeyframeSliderControl brightnessKeyframeSlider;
		private InstantKeyframeSliderControl saturationKeyframeSlider;
		/// <summary>
		/// The name is used as it stands; the designer labels it "Exposure".
		/// </summary>
		private InstantKeyframeSliderControl exposerKeyframeSlider;

		private InstantKeyframeSliderControl temperatureKeyframeSlider;
		private InstantKeyframeSliderControl shaprenKeyframeSlider;
		private InstantKeyframeSliderControl scaleKeyframeSlider;

		/// <summary>
		/// Each header's CollapseControlA points at the group beneath it, and its EnvCollapsedKey
		/// gives it its own key.
		/// </summary>
		private InstantParameterGroupControl colorParameterGroup;
		private InstantParameterHeaderControl basicColorParameterHeader;
		private InstantParameterGroupControl geometryParameterGroup;
		private InstantParameterHeaderControl geometryParameterHeader;
		private InstantParameterGroupControl noiseParameterGroup;
		private InstantParameterHeaderControl noiseParameterHeader;
		/// <summary>
		/// Outermost container, docked to fill the control; it holds the Color, Location, Vignette
		/// and Spotlight header/group pairs and scrolls them.
		/// </summary>
		private InstantParameterGroupControl autoScrollGroup;

		private InstantParameterHeaderControl toneParameterHeader;
		private InstantParameterGroupControl toneParameterGroup;

		/// <summary>
		/// Split-toning tones: each has a Hue element (0..360) and a Saturation element (0..100).
		/// </summary>
		private InstantKeyframeColorToneControl shadowsKeyframeColorTone;
		private InstantKeyframeColorToneControl middleKeyframeColorTone;
		private InstantKeyframeColorToneControl lightsKeyframeColorTone;

		private InstantParameterHeaderControl tuneColorParameterHeader;
		private InstantParameterGroupControl tuneColorParameterGroup;

		private InstantKeyframeColorToneControl whitePointKeyframeColorTone;
		private InstantKeyframeColorToneControl tintKeyframeColorTone;

		private InstantParameterHeaderControl toneCurveParameterHeader;
		private InstantParameterGroupControl toneCurveParameterGroup;
		/// <summary>
		/// Tone-curve sliders, range -100..100; the designer labels them Blacks, Shadows, Lights
		/// and Whites.
		/// </summary>
		private InstantKeyframeSliderControl shadowKeyframeSlider;
		private InstantKeyframeSliderControl darkKeyframeSlider;
		private InstantKeyframeSliderControl lightKeyframeSlider;
		private InstantKeyframeSliderControl highlightKeyframeSlider;
		private InstantKeyframeSliderControl colorShiftKeyframeSlider;
		private InstantParameterHeaderControl channelColorParameterHeader;
		private InstantParameterGroupControl channelColorParameterGroup;
		/// <summary>
		/// Per-channel tones with Red, Green and Blue elements; their neutral value is set to black
		/// in SetupEffectControls.
		/// </summary>
		private InstantKeyframeColorToneControl exExposureKeyframeColorTone;
		private InstantKeyframeColorToneControl exContrastKeyframeColorTone;
		private InstantKeyframeColorToneControl exSaturationKeyframeColorTone;

		private InstantParameterHeaderControl vignetteParameterHeader;
		private InstantParameterGroupControl vignetteParameterGroup;
		private InstantKeyframeSliderControl vignetteAngleKeyframeSlider;
		private InstantKeyframeVectorControl vignetteCenterKeyframeVector;

		private InstantParameterHeaderControl grpColorParameterHeader;
		private InstantParameterGroupControl grpColorParameterGroup;

		private InstantKeyframeSliderControl vignetteShapnessKeyframeSlider;
		private InstantKeyframeSliderControl vigneteParKeyframeSlider;
		/// <summary>
		/// Three-element vector (X, Y, Z); Z has a wider slider range (-360..360) than X and Y
		/// (-90..90).
		/// </summary>
		private InstantKeyframeVectorControl rotationKeyframeVector;
		private InstantKeyframeVectorControl translateKeyframeVector;
		/// <summary>
		/// Left without items by InitializeComponent; SetupBorderOptions fills it during EndInit.
		/// </summary>
		private InstantKeyframeOptionControl borderFillModeKeyframeOption;

		private InstantParameterHeaderControl spotlightParameterHeader;
		private InstantParameterGroupControl spotlightParameterGroup;
		private InstantKeyframeColorToneControl spotlightColorKeyframeColorTone;
		private InstantKeyframeVectorControl spotlightCenterKeyframeVector;
		private InstantKeyframeSliderControl spotlightParKeyframeSlider;
		private InstantKeyframeSliderControl spotlightSizeKeyframeSlider;
		private InstantKeyframeSliderControl spotlightDiffusionKeyframeSlider;
		private InstantParameterHeaderControl spotlightBasicParameterHeader;
		private InstantParameterGroupControl spotlightBasicParameterGroup;
		private InstantParameterHeaderControl spotlightTintParameterHeader;
		private InstantParameterGroupControl spotlightTintParameterGroup;
		private InstantParameterHeaderControl spotlightLocationParameterHeader;
		private InstantParameterGroupControl spotlightLocationParameterGroup;
		private InstantKeyframeSliderControl spotlightDarkeningKeyframeSlider;
		private InstantKeyframeSliderControl spotlightTintShadowsKeyframeSlider;
		private InstantKeyframeSliderControl spotlightTintMiddlesKeyframeSlider;
		private InstantKeyframeSliderControl spotlightTintLightsKeyframeSlider;
		private InstantParameterGroupControl colorEnhancerParameterGroup;
		private InstantParameterHeaderControl colorEnhancerParameterHeader;
		private InstantKeyframeSliderControl colorEnhancerContrastKeyframeSlider;
		private InstantKeyframeSliderControl colorEnhancerBrightnessTrimKeyframeSlider;

		/// <summary>
		/// Gates the media event handlers and the idle work. The constructor sets it to true,
		/// BeginInit clears it and EndInit sets it again.
		/// </summary>
		private bool Initialized = false;
		/// <summary>
		/// Holds all 38 editors, the same set that the MercalliMediaService setter binds one by
		/// one; the setters and OnEffectParamModified loop over it, and PrvDispose sets it to null
		/// last.
		/// </summary>
		private IInstantKeyframeControl[] KeyframeControls;

		/// <summary>
		/// Backing field for MercalliMediaService; read on every idle pass.
		/// </summary>
		private MercalliMediaServiceComponent mMercalliMediaService;
		/// <summary>
		/// Backing field for MediaProperty; while it is non-null this control is subscribed to its
		/// two events.
		/// </summary>
		private MediaPropertyComponent mMediaProperty;


		#region constructors

		/// <summary>
		/// Without a later EndInit, no localisation, border items or idle polling are set up,
		/// because these happen only in EndInit.
		/// </summary>
		public EffectSettingsControl()
		{
			// Set before InitializeComponent, so a control that never sees BeginInit/EndInit still
			// repaints on media events.
			this.Initialized = true;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Built after InitializeComponent because the fields are null until it creates them;
			// the order here is the order the loops visit.
			this.KeyframeControls = new IInstantKeyframeControl[]
			{
				this.contrastKeyframeSlider,
				this.brightnessKeyframeSlider,
				this.saturationKeyframeSlider,
				this.exposerKeyframeSlider,
				this.temperatureKeyframeSlider,
				this.shaprenKeyframeSlider,
				this.rotationKeyframeVector,
				this.translateKeyframeVector,
				this.scaleKeyframeSlider,
				this.shadowsKeyframeColorTone,
				this.middleKeyframeColorTone,
				this.lightsKeyframeColorTone,
				this.whitePointKeyframeColorTone,
				this.tintKeyframeColorTone,

				this.shadowKeyframeSlider,
				this.darkKeyframeSlider,
				this.lightKeyframeSlider,
				this.highlightKeyframeSlider,
				this.colorShiftKeyframeSlider,

				this.exExposureKeyframeColorTone,
				this.exContrastKeyframeColorTone,
				this.exSaturationKeyframeColorTone,

				this.vignetteAngleKeyframeSlider,
				this.vignetteCenterKeyframeVector,
				this.vignetteShapnessKeyframeSlider,
				this.vigneteParKeyframeSlider,
				this.borderFillModeKeyframeOption,

				this.spotlightCenterKeyframeVector,
				this.spotlightParKeyframeSlider,
				this.spotlightDiffusionKeyframeSlider,
				this.spotlightSizeKeyframeSlider,
				this.spotlightColorKeyframeColorTone,
				this.spotlightDarkeningKeyframeSlider,
				this.spotlightTintShadowsKeyframeSlider,
				this.spotlightTintMiddlesKeyframeSlider,
				this.spotlightTintLightsKeyframeSlider,

				this.colorEnhancerContrastKeyframeSlider,
				this.colorEnhancerBrightnessTrimKeyframeSlider,
			};
		}
		#endregion

		#region disposing

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The unlinking runs only on an explicit Dispose, not on the finaliser path, because
			// it touches other managed objects.
			if( disposing )
			{
				// Runs before the child components are disposed, so the media handlers and the
				// idle handler are gone first.
				this.PrvDispose();

				if( components != null )
					components.Dispose();
			}
			// The base call always runs, whether or not disposing is true.
			base.Dispose (disposing);
		}

		/// <summary>
		/// Unlinks through the property setters rather than the fields, so their side effects run:
		/// event unsubscription, and null passed to each editor's MediaProperty and
		/// InstantEditorService.
		/// </summary>
		private void PrvDispose()
		{
			// Outside design mode this clears InstantEditorService on every editor; if the service
			// is already null, the setter does nothing.
			this.MercalliMediaService = null;
			// Unsubscribes MediaTimeChanged and PlayingChanged from the old component and passes
			// null to every editor; this needs the array, so it comes before the next line.
			this.MediaProperty = null;
			// Cleared only after both setters above have walked it.
			this.KeyframeControls = null;

			// Removal works with a new delegate instance because delegates to the same method and
			// target compare equal; if EndInit never hooked it, the removal does nothing.
			Application.Idle -= new EventHandler(Application_Idle);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.autoScrollGroup = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterGroupControl();
            this.grpColorParameterHeader = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl();
            this.grpColorParameterGroup = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterGroupControl();
            this.colorEnhancerParameterHeader = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl();
            this.colorEnhancerParameterGroup = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterGroupControl();
            this.colorEnhancerContrastKeyframeSlider = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeSliderControl();
            this.colorEnhancerBrightnessTrimKeyframeSlider = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeSliderControl();
            this.basicColorParameterHeader = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl();
            this.colorParameterGroup = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterGroupControl();
            this.whitePointKeyframeColorTone = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl();
            this.exposerKeyframeSlider = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeSliderControl();
            this.contrastKeyframeSlider = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeSliderControl();
            this.brightnessKeyframeSlider = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeSliderControl();
            this.saturationKeyframeSlider = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeSliderControl();
            this.tuneColorParameterHeader = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl();
            this.tuneColorParameterGroup = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterGroupControl();
            this.temperatureKeyframeSlider = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeSliderControl();
            this.tintKeyframeColorTone = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl();
            this.colorShiftKeyframeSlider = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeSliderControl();
            this.toneCurveParameterHeader = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl();
            this.toneCurveParameterGroup = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterGroupControl();
            this.shadowKeyframeSlider = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeSliderControl();
            this.darkKeyframeSlider = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeSliderControl();
            this.lightKeyframeSlider = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeSliderControl();
            this.highlightKeyframeSlider = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeSliderControl();
            this.toneParameterHeader = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl();
            this.toneParameterGroup = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterGroupControl();
            this.shadowsKeyframeColorTone = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl();
            this.middleKeyframeColorTone = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl();
            this.lightsKeyframeColorTone = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl();
            this.channelColorParameterHeader = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl();
            this.channelColorParameterGroup = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterGroupControl();
            this.exExposureKeyframeColorTone = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl();
            this.exContrastKeyframeColorTone = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl();
            this.exSaturationKeyframeColorTone = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl();
            this.noiseParameterHeader = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl();
            this.noiseParameterGroup = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterGroupControl();
            this.shaprenKeyframeSlider = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeSliderControl();
            this.geometryParameterHeader = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl();
            this.geometryParameterGroup = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterGroupControl();
            this.scaleKeyframeSlider = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeSliderControl();
            this.rotationKeyframeVector = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeVectorControl();
            this.translateKeyframeVector = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeVectorControl();
            this.borderFillModeKeyframeOption = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeOptionControl();
            this.vignetteParameterHeader = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl();
            this.vignetteParameterGroup = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterGroupControl();
            this.vignetteAngleKeyframeSlider = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeSliderControl();
            this.vignetteShapnessKeyframeSlider = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeSliderControl();
            this.vigneteParKeyframeSlider = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeSliderControl();
            this.vignetteCenterKeyframeVector = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeVectorControl();
            this.spotlightParameterHeader = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl();
            this.spotlightParameterGroup = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterGroupControl();
            this.spotlightBasicParameterHeader = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl();
            this.spotlightBasicParameterGroup = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterGroupControl();
            this.spotlightColorKeyframeColorTone = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl();
            this.spotlightSizeKeyframeSlider = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeSliderControl();
            this.spotlightDiffusionKeyframeSlider = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeSliderControl();
            this.spotlightLocationParameterHeader = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl();
            this.spotlightLocationParameterGroup = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterGroupControl();
            this.spotlightCenterKeyframeVector = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeVectorControl();
            this.spotlightParKeyframeSlider = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeSliderControl();
            this.spotlightTintParameterHeader = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterHeaderControl();
            this.spotlightTintParameterGroup = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantParameterGroupControl();
            this.spotlightDarkeningKeyframeSlider = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeSliderControl();
            this.spotlightTintShadowsKeyframeSlider = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeSliderControl();
            this.spotlightTintMiddlesKeyframeSlider = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeSliderControl();
            this.spotlightTintLightsKeyframeSlider = new melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeSliderControl();
            ((System.ComponentModel.ISupportInitialize)(this.autoScrollGroup)).BeginInit();
            this.autoScrollGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpColorParameterHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpColorParameterGroup)).BeginInit();
            this.grpColorParameterGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorEnhancerParameterHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEnhancerParameterGroup)).BeginInit();
            this.colorEnhancerParameterGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorEnhancerContrastKeyframeSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEnhancerBrightnessTrimKeyframeSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.basicColorParameterHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorParameterGroup)).BeginInit();
            this.colorParameterGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.whitePointKeyframeColorTone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exposerKeyframeSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contrastKeyframeSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.brightnessKeyframeSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.saturationKeyframeSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tuneColorParameterHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tuneColorParameterGroup)).BeginInit();
            this.tuneColorParameterGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.temperatureKeyframeSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tintKeyframeColorTone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorShiftKeyframeSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toneCurveParameterHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toneCurveParameterGroup)).BeginInit();
            this.toneCurveParameterGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.shadowKeyframeSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.darkKeyframeSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lightKeyframeSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.highlightKeyframeSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toneParameterHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toneParameterGroup)).BeginInit();
            this.toneParameterGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.shadowsKeyframeColorTone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.middleKeyframeColorTone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lightsKeyframeColorTone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.channelColorParameterHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.channelColorParameterGroup)).BeginInit();
            this.channelColorParameterGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exExposureKeyframeColorTone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exContrastKeyframeColorTone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exSaturationKeyframeColorTone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.noiseParameterHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.noiseParameterGroup)).BeginInit();
            this.noiseParameterGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.shaprenKeyframeSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.geometryParameterHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.geometryParameterGroup)).BeginInit();
            this.geometryParameterGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scaleKeyframeSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rotationKeyframeVector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.translateKeyframeVector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.borderFillModeKeyframeOption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vignetteParameterHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vignetteParameterGroup)).BeginInit();
            this.vignetteParameterGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vignetteAngleKeyframeSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vignetteShapnessKeyframeSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vigneteParKeyframeSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vignetteCenterKeyframeVector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spotlightParameterHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spotlightParameterGroup)).BeginInit();
            this.spotlightParameterGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spotlightBasicParameterHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spotlightBasicParameterGroup)).BeginInit();
            this.spotlightBasicParameterGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spotlightColorKeyframeColorTone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spotlightSizeKeyframeSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spotlightDiffusionKeyframeSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spotlightLocationParameterHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spotlightLocationParameterGroup)).BeginInit();
            this.spotlightLocationParameterGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spotlightCenterKeyframeVector)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spotlightParKeyframeSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spotlightTintParameterHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spotlightTintParameterGroup)).BeginInit();
            this.spotlightTintParameterGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spotlightDarkeningKeyframeSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spotlightTintShadowsKeyframeSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spotlightTintMiddlesKeyframeSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spotlightTintLightsKeyframeSlider)).BeginInit();
            this.SuspendLayout();
            // 
            // autoScrollGroup
            // 
            this.autoScrollGroup.AutoScroll = true;
            this.autoScrollGroup.AutoScrollMinSize = new System.Drawing.Size(0, 423);
            this.autoScrollGroup.AutoSize = true;
            this.autoScrollGroup.BackColor = System.Drawing.Color.Gray;
            this.autoScrollGroup.Controls.Add(this.grpColorParameterHeader);
            this.autoScrollGroup.Controls.Add(this.grpColorParameterGroup);
            this.autoScrollGroup.Controls.Add(this.geometryParameterHeader);
            this.autoScrollGroup.Controls.Add(this.geometryParameterGroup);
            this.autoScrollGroup.Controls.Add(this.vignetteParameterHeader);
            this.autoScrollGroup.Controls.Add(this.vignetteParameterGroup);
            this.autoScrollGroup.Controls.Add(this.spotlightParameterHeader);
            this.autoScrollGroup.Controls.Add(this.spotlightParameterGroup);
            this.autoScrollGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.autoScrollGroup.Location = new System.Drawing.Point(0, 0);
            this.autoScrollGroup.Name = "autoScrollGroup";
            this.autoScrollGroup.TabIndex = 2;
            // 
            // grpColorParameterHeader
            // 
            this.grpColorParameterHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.grpColorParameterHeader.CollapseControlA = this.grpColorParameterGroup;
            this.grpColorParameterHeader.DefaultCollapse = false;
            this.grpColorParameterHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpColorParameterHeader.EnvCollapsedKey = new System.Guid("b833bec1-5a25-421a-b045-25b06186b285");
            this.grpColorParameterHeader.Location = new System.Drawing.Point(0, 0);
            this.grpColorParameterHeader.Name = "grpColorParameterHeader";
            this.grpColorParameterHeader.TabIndex = 2;
            this.grpColorParameterHeader.Text = "Color";
            // 
            // grpColorParameterGroup
            // 
            this.grpColorParameterGroup.AutoSize = true;
            this.grpColorParameterGroup.Controls.Add(this.colorEnhancerParameterHeader);
            this.grpColorParameterGroup.Controls.Add(this.colorEnhancerParameterGroup);
            this.grpColorParameterGroup.Controls.Add(this.basicColorParameterHeader);
            this.grpColorParameterGroup.Controls.Add(this.colorParameterGroup);
            this.grpColorParameterGroup.Controls.Add(this.tuneColorParameterHeader);
            this.grpColorParameterGroup.Controls.Add(this.tuneColorParameterGroup);
            this.grpColorParameterGroup.Controls.Add(this.toneCurveParameterHeader);
            this.grpColorParameterGroup.Controls.Add(this.toneCurveParameterGroup);
            this.grpColorParameterGroup.Controls.Add(this.toneParameterHeader);
            this.grpColorParameterGroup.Controls.Add(this.toneParameterGroup);
            this.grpColorParameterGroup.Controls.Add(this.channelColorParameterHeader);
            this.grpColorParameterGroup.Controls.Add(this.channelColorParameterGroup);
            this.grpColorParameterGroup.Controls.Add(this.noiseParameterHeader);
            this.grpColorParameterGroup.Controls.Add(this.noiseParameterGroup);
            this.grpColorParameterGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpColorParameterGroup.Location = new System.Drawing.Point(0, 25);
            this.grpColorParameterGroup.Name = "grpColorParameterGroup";
            this.grpColorParameterGroup.TabIndex = 3;
            // 
            // colorEnhancerParameterHeader
            // 
            this.colorEnhancerParameterHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.colorEnhancerParameterHeader.CollapseControlA = this.colorEnhancerParameterGroup;
            this.colorEnhancerParameterHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorEnhancerParameterHeader.EnvCollapsedKey = new System.Guid("1f0a3152-d55b-41a6-ae61-02cea3ed0c29");
            this.colorEnhancerParameterHeader.Location = new System.Drawing.Point(0, 0);
            this.colorEnhancerParameterHeader.MainHeader = false;
            this.colorEnhancerParameterHeader.Name = "coloeEnhancerParameterHeader";
            this.colorEnhancerParameterHeader.TabIndex = 14;
            this.colorEnhancerParameterHeader.Text = "Enhancer";
            // 
            // colorEnhancerParameterGroup
            // 
            this.colorEnhancerParameterGroup.AutoSize = true;
            this.colorEnhancerParameterGroup.Controls.Add(this.colorEnhancerContrastKeyframeSlider);
            this.colorEnhancerParameterGroup.Controls.Add(this.colorEnhancerBrightnessTrimKeyframeSlider);
            this.colorEnhancerParameterGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorEnhancerParameterGroup.Location = new System.Drawing.Point(0, 21);
            this.colorEnhancerParameterGroup.Name = "colorEnhancerParameterGroup";
            this.colorEnhancerParameterGroup.TabIndex = 13;
            // 
            // colorEnhancerContrastKeyframeSlider
            // 
            this.colorEnhancerContrastKeyframeSlider.AutoSize = true;
            this.colorEnhancerContrastKeyframeSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorEnhancerContrastKeyframeSlider.LabelText = "Dynamic";
            this.colorEnhancerContrastKeyframeSlider.Location = new System.Drawing.Point(0, 0);
            this.colorEnhancerContrastKeyframeSlider.Name = "colorEnhancerContrastKeyframeSlider";
            this.colorEnhancerContrastKeyframeSlider.NumericMaximum = 800F;
            this.colorEnhancerContrastKeyframeSlider.NumericMinimum = -100F;
            this.colorEnhancerContrastKeyframeSlider.Size = new System.Drawing.Size(229, 66);
            this.colorEnhancerContrastKeyframeSlider.SliderLargeStep = 25;
            this.colorEnhancerContrastKeyframeSlider.SliderMaximum = 100;
            this.colorEnhancerContrastKeyframeSlider.TabIndex = 0;
            // 
            // colorEnhancerBrightnessTrimKeyframeSlider
            // 
            this.colorEnhancerBrightnessTrimKeyframeSlider.AutoSize = true;
            this.colorEnhancerBrightnessTrimKeyframeSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorEnhancerBrightnessTrimKeyframeSlider.LabelText = "Brightness Trimming";
            this.colorEnhancerBrightnessTrimKeyframeSlider.Location = new System.Drawing.Point(0, 67);
            this.colorEnhancerBrightnessTrimKeyframeSlider.Name = "colorEnhancerBrightnessTrimKeyframeSlider";
            this.colorEnhancerBrightnessTrimKeyframeSlider.NumericMinimum = -100F;
            this.colorEnhancerBrightnessTrimKeyframeSlider.Size = new System.Drawing.Size(229, 66);
            this.colorEnhancerBrightnessTrimKeyframeSlider.SliderLargeStep = 25;
            this.colorEnhancerBrightnessTrimKeyframeSlider.SliderMaximum = 100;
            this.colorEnhancerBrightnessTrimKeyframeSlider.TabIndex = 1;
            // 
            // basicColorParameterHeader
            // 
            this.basicColorParameterHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.basicColorParameterHeader.CollapseControlA = this.colorParameterGroup;
            this.basicColorParameterHeader.DefaultCollapse = false;
            this.basicColorParameterHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.basicColorParameterHeader.EnvCollapsedKey = new System.Guid("a320fc29-1164-4354-9ecd-9ed4671e3f35");
            this.basicColorParameterHeader.Location = new System.Drawing.Point(0, 155);
            this.basicColorParameterHeader.MainHeader = false;
            this.basicColorParameterHeader.Name = "basicColorParameterHeader";
            this.basicColorParameterHeader.TabIndex = 0;
            this.basicColorParameterHeader.Text = "Basic Color";
            // 
            // colorParameterGroup
            // 
            this.colorParameterGroup.AutoSize = true;
            this.colorParameterGroup.Controls.Add(this.whitePointKeyframeColorTone);
            this.colorParameterGroup.Controls.Add(this.exposerKeyframeSlider);
            this.colorParameterGroup.Controls.Add(this.contrastKeyframeSlider);
            this.colorParameterGroup.Controls.Add(this.brightnessKeyframeSlider);
            this.colorParameterGroup.Controls.Add(this.saturationKeyframeSlider);
            this.colorParameterGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorParameterGroup.Location = new System.Drawing.Point(0, 176);
            this.colorParameterGroup.Name = "colorParameterGroup";
            this.colorParameterGroup.TabIndex = 1;
            // 
            // whitePointKeyframeColorTone
            // 
            this.whitePointKeyframeColorTone.AutoSize = true;
            this.whitePointKeyframeColorTone.ColorPipetteVisible = true;
            this.whitePointKeyframeColorTone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.whitePointKeyframeColorTone.LabelText = "White Balance";
            this.whitePointKeyframeColorTone.Location = new System.Drawing.Point(0, 0);
            this.whitePointKeyframeColorTone.Name = "whitePointKeyframeColorTone";
            this.whitePointKeyframeColorTone.PipetteBeginBehavior = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.ColorPipetteBeginBehavior.Single;
            this.whitePointKeyframeColorTone.ColorInterpretation_Behavior = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.ColorInterpretationBehavior.TemperatureKelvin;
            this.whitePointKeyframeColorTone.Size = new System.Drawing.Size(231, 36);
            this.whitePointKeyframeColorTone.TabIndex = 0;
            // 
            // exposerKeyframeSlider
            // 
            this.exposerKeyframeSlider.AutoSize = true;
            this.exposerKeyframeSlider.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.exposerKeyframeSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exposerKeyframeSlider.LabelImage = global::ProdrenalinApplication.Properties.Resources.lightning16;
            this.exposerKeyframeSlider.LabelText = "Exposure";
            this.exposerKeyframeSlider.Location = new System.Drawing.Point(0, 37);
            this.exposerKeyframeSlider.Name = "exposerKeyframeSlider";
            this.exposerKeyframeSlider.NumericMaximum = 200F;
            this.exposerKeyframeSlider.NumericMinimum = -100F;
            this.exposerKeyframeSlider.Size = new System.Drawing.Size(231, 68);
            this.exposerKeyframeSlider.SliderLargeStep = 50;
            this.exposerKeyframeSlider.SliderMaximum = 200;
            this.exposerKeyframeSlider.SliderMinimum = -100;
            this.exposerKeyframeSlider.TabIndex = 4;
            // 
            // contrastKeyframeSlider
            // 
            this.contrastKeyframeSlider.AutoSize = true;
            this.contrastKeyframeSlider.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.contrastKeyframeSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contrastKeyframeSlider.LabelImage = global::ProdrenalinApplication.Properties.Resources.Contrast16;
            this.contrastKeyframeSlider.LabelText = "Contrast";
            this.contrastKeyframeSlider.Location = new System.Drawing.Point(0, 106);
            this.contrastKeyframeSlider.Name = "contrastKeyframeSlider";
            this.contrastKeyframeSlider.NumericMaximum = 200F;
            this.contrastKeyframeSlider.NumericMinimum = -100F;
            this.contrastKeyframeSlider.Size = new System.Drawing.Size(231, 68);
            this.contrastKeyframeSlider.SliderLargeStep = 50;
            this.contrastKeyframeSlider.SliderMaximum = 200;
            this.contrastKeyframeSlider.SliderMinimum = -100;
            this.contrastKeyframeSlider.TabIndex = 1;
            // 
            // brightnessKeyframeSlider
            // 
            this.brightnessKeyframeSlider.AutoSize = true;
            this.brightnessKeyframeSlider.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.brightnessKeyframeSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.brightnessKeyframeSlider.LabelImage = global::ProdrenalinApplication.Properties.Resources.Brightness16;
            this.brightnessKeyframeSlider.LabelText = "Brightness";
            this.brightnessKeyframeSlider.Location = new System.Drawing.Point(0, 175);
            this.brightnessKeyframeSlider.Name = "brightnessKeyframeSlider";
            this.brightnessKeyframeSlider.NumericMaximum = 200F;
            this.brightnessKeyframeSlider.NumericMinimum = -100F;
            this.brightnessKeyframeSlider.Size = new System.Drawing.Size(231, 68);
            this.brightnessKeyframeSlider.SliderLargeStep = 50;
            this.brightnessKeyframeSlider.SliderMaximum = 200;
            this.brightnessKeyframeSlider.SliderMinimum = -100;
            this.brightnessKeyframeSlider.TabIndex = 2;
            // 
            // saturationKeyframeSlider
            // 
            this.saturationKeyframeSlider.AutoSize = true;
            this.saturationKeyframeSlider.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.saturationKeyframeSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.saturationKeyframeSlider.LabelImage = global::ProdrenalinApplication.Properties.Resources.Colors16;
            this.saturationKeyframeSlider.LabelText = "Saturation";
            this.saturationKeyframeSlider.Location = new System.Drawing.Point(0, 244);
            this.saturationKeyframeSlider.Name = "saturationKeyframeSlider";
            this.saturationKeyframeSlider.NumericMaximum = 200F;
            this.saturationKeyframeSlider.NumericMinimum = -100F;
            this.saturationKeyframeSlider.Size = new System.Drawing.Size(231, 68);
            this.saturationKeyframeSlider.SliderLargeStep = 50;
            this.saturationKeyframeSlider.SliderMaximum = 200;
            this.saturationKeyframeSlider.SliderMinimum = -100;
            this.saturationKeyframeSlider.TabIndex = 3;
            // 
            // tuneColorParameterHeader
            // 
            this.tuneColorParameterHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.tuneColorParameterHeader.CollapseControlA = this.tuneColorParameterGroup;
            this.tuneColorParameterHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tuneColorParameterHeader.EnvCollapsedKey = new System.Guid("54ff34a6-a4c0-4c79-9939-9127ae841f9d");
            this.tuneColorParameterHeader.Location = new System.Drawing.Point(0, 489);
            this.tuneColorParameterHeader.MainHeader = false;
            this.tuneColorParameterHeader.Name = "tuneColorParameterHeader";
            this.tuneColorParameterHeader.TabIndex = 2;
            this.tuneColorParameterHeader.Text = "Tune";
            // 
            // tuneColorParameterGroup
            // 
            this.tuneColorParameterGroup.AutoSize = true;
            this.tuneColorParameterGroup.Controls.Add(this.temperatureKeyframeSlider);
            this.tuneColorParameterGroup.Controls.Add(this.tintKeyframeColorTone);
            this.tuneColorParameterGroup.Controls.Add(this.colorShiftKeyframeSlider);
            this.tuneColorParameterGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tuneColorParameterGroup.Location = new System.Drawing.Point(0, 510);
            this.tuneColorParameterGroup.Name = "tuneColorParameterGroup";
            this.tuneColorParameterGroup.TabIndex = 8;
            // 
            // temperatureKeyframeSlider
            // 
            this.temperatureKeyframeSlider.AutoSize = true;
            this.temperatureKeyframeSlider.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.temperatureKeyframeSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.temperatureKeyframeSlider.LabelImage = global::ProdrenalinApplication.Properties.Resources.weather_cloudy16;
            this.temperatureKeyframeSlider.LabelText = "Cold / Warm";
            this.temperatureKeyframeSlider.Location = new System.Drawing.Point(0, 0);
            this.temperatureKeyframeSlider.Name = "temperatureKeyframeSlider";
            this.temperatureKeyframeSlider.NumericMinimum = -100F;
            this.temperatureKeyframeSlider.Size = new System.Drawing.Size(311, 68);
            this.temperatureKeyframeSlider.SliderLargeStep = 20;
            this.temperatureKeyframeSlider.SliderMaximum = 100;
            this.temperatureKeyframeSlider.SliderMinimum = -100;
            this.temperatureKeyframeSlider.TabIndex = 5;
            // 
            // tintKeyframeColorTone
            // 
            this.tintKeyframeColorTone.AutoSize = true;
            this.tintKeyframeColorTone.Brightness_Behavior = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.ElementBehavior.Linear;
            this.tintKeyframeColorTone.ColorPipetteVisible = true;
            this.tintKeyframeColorTone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tintKeyframeColorTone.Element0 = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.ElementType.Hue;
            this.tintKeyframeColorTone.Element0_NumericMaximum = 360;
            this.tintKeyframeColorTone.Element0_SliderLargeChange = 60;
            this.tintKeyframeColorTone.Element0_SliderMaximum = 360;
            this.tintKeyframeColorTone.Element0_SliderStyle = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.SliderTrackStyleType.TintHue;
            this.tintKeyframeColorTone.Element1 = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.ElementType.Saturation;
            this.tintKeyframeColorTone.Element1_SliderLargeChange = 25;
            this.tintKeyframeColorTone.Element1_SliderMaximum = 100;
            this.tintKeyframeColorTone.Element1_SliderStyle = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.SliderTrackStyleType.TintSaturation;
            this.tintKeyframeColorTone.LabelText = "Tint";
            this.tintKeyframeColorTone.Location = new System.Drawing.Point(0, 69);
            this.tintKeyframeColorTone.Name = "tintKeyframeColorTone";
            this.tintKeyframeColorTone.Size = new System.Drawing.Size(311, 96);
            this.tintKeyframeColorTone.TabIndex = 6;
            // 
            // colorShiftKeyframeSlider
            // 
            this.colorShiftKeyframeSlider.AutoSize = true;
            this.colorShiftKeyframeSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorShiftKeyframeSlider.LabelText = "Color Shift";
            this.colorShiftKeyframeSlider.Location = new System.Drawing.Point(0, 166);
            this.colorShiftKeyframeSlider.Name = "colorShiftKeyframeSlider";
            this.colorShiftKeyframeSlider.NumericMinimum = -100F;
            this.colorShiftKeyframeSlider.Size = new System.Drawing.Size(311, 66);
            this.colorShiftKeyframeSlider.SliderLargeStep = 25;
            this.colorShiftKeyframeSlider.SliderMaximum = 100;
            this.colorShiftKeyframeSlider.SliderMinimum = -100;
            this.colorShiftKeyframeSlider.TabIndex = 7;
            // 
            // toneCurveParameterHeader
            // 
            this.toneCurveParameterHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.toneCurveParameterHeader.CollapseControlA = this.toneCurveParameterGroup;
            this.toneCurveParameterHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toneCurveParameterHeader.EnvCollapsedKey = new System.Guid("15c2fa22-f952-4c01-97bb-bf156cc32585");
            this.toneCurveParameterHeader.Location = new System.Drawing.Point(0, 743);
            this.toneCurveParameterHeader.MainHeader = false;
            this.toneCurveParameterHeader.Name = "toneCurveParameterHeader";
            this.toneCurveParameterHeader.TabIndex = 9;
            this.toneCurveParameterHeader.Text = "Tone Curve";
            // 
            // toneCurveParameterGroup
            // 
            this.toneCurveParameterGroup.AutoSize = true;
            this.toneCurveParameterGroup.Controls.Add(this.shadowKeyframeSlider);
            this.toneCurveParameterGroup.Controls.Add(this.darkKeyframeSlider);
            this.toneCurveParameterGroup.Controls.Add(this.lightKeyframeSlider);
            this.toneCurveParameterGroup.Controls.Add(this.highlightKeyframeSlider);
            this.toneCurveParameterGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toneCurveParameterGroup.Location = new System.Drawing.Point(0, 764);
            this.toneCurveParameterGroup.Name = "toneCurveParameterGroup";
            this.toneCurveParameterGroup.TabIndex = 10;
            // 
            // shadowKeyframeSlider
            // 
            this.shadowKeyframeSlider.AutoSize = true;
            this.shadowKeyframeSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shadowKeyframeSlider.LabelText = "Blacks";
            this.shadowKeyframeSlider.Location = new System.Drawing.Point(0, 0);
            this.shadowKeyframeSlider.Name = "shadowKeyframeSlider";
            this.shadowKeyframeSlider.NumericMinimum = -100F;
            this.shadowKeyframeSlider.Size = new System.Drawing.Size(229, 66);
            this.shadowKeyframeSlider.SliderLargeStep = 25;
            this.shadowKeyframeSlider.SliderMaximum = 100;
            this.shadowKeyframeSlider.SliderMinimum = -100;
            this.shadowKeyframeSlider.TabIndex = 8;
            // 
            // darkKeyframeSlider
            // 
            this.darkKeyframeSlider.AutoSize = true;
            this.darkKeyframeSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.darkKeyframeSlider.LabelText = "Shadows";
            this.darkKeyframeSlider.Location = new System.Drawing.Point(0, 67);
            this.darkKeyframeSlider.Name = "darkKeyframeSlider";
            this.darkKeyframeSlider.NumericMinimum = -100F;
            this.darkKeyframeSlider.Size = new System.Drawing.Size(229, 66);
            this.darkKeyframeSlider.SliderLargeStep = 25;
            this.darkKeyframeSlider.SliderMaximum = 100;
            this.darkKeyframeSlider.SliderMinimum = -100;
            this.darkKeyframeSlider.TabIndex = 7;
            // 
            // lightKeyframeSlider
            // 
            this.lightKeyframeSlider.AutoSize = true;
            this.lightKeyframeSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lightKeyframeSlider.LabelText = "Lights";
            this.lightKeyframeSlider.Location = new System.Drawing.Point(0, 134);
            this.lightKeyframeSlider.Name = "lightKeyframeSlider";
            this.lightKeyframeSlider.NumericMinimum = -100F;
            this.lightKeyframeSlider.Size = new System.Drawing.Size(229, 66);
            this.lightKeyframeSlider.SliderLargeStep = 25;
            this.lightKeyframeSlider.SliderMaximum = 100;
            this.lightKeyframeSlider.SliderMinimum = -100;
            this.lightKeyframeSlider.TabIndex = 6;
            // 
            // highlightKeyframeSlider
            // 
            this.highlightKeyframeSlider.AutoSize = true;
            this.highlightKeyframeSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.highlightKeyframeSlider.LabelText = "Whites";
            this.highlightKeyframeSlider.Location = new System.Drawing.Point(0, 201);
            this.highlightKeyframeSlider.Name = "highlightKeyframeSlider";
            this.highlightKeyframeSlider.NumericMinimum = -100F;
            this.highlightKeyframeSlider.Size = new System.Drawing.Size(229, 66);
            this.highlightKeyframeSlider.SliderLargeStep = 25;
            this.highlightKeyframeSlider.SliderMaximum = 100;
            this.highlightKeyframeSlider.SliderMinimum = -100;
            this.highlightKeyframeSlider.TabIndex = 5;
            // 
            // toneParameterHeader
            // 
            this.toneParameterHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.toneParameterHeader.CollapseControlA = this.toneParameterGroup;
            this.toneParameterHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toneParameterHeader.EnvCollapsedKey = new System.Guid("827022b9-6708-43c7-b302-34690e9fd638");
            this.toneParameterHeader.Location = new System.Drawing.Point(0, 1032);
            this.toneParameterHeader.MainHeader = false;
            this.toneParameterHeader.Name = "toneParameterHeader";
            this.toneParameterHeader.TabIndex = 6;
            this.toneParameterHeader.Text = "Split Toning";
            // 
            // toneParameterGroup
            // 
            this.toneParameterGroup.AutoSize = true;
            this.toneParameterGroup.Controls.Add(this.shadowsKeyframeColorTone);
            this.toneParameterGroup.Controls.Add(this.middleKeyframeColorTone);
            this.toneParameterGroup.Controls.Add(this.lightsKeyframeColorTone);
            this.toneParameterGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toneParameterGroup.Location = new System.Drawing.Point(0, 1053);
            this.toneParameterGroup.Name = "toneParameterGroup";
            this.toneParameterGroup.TabIndex = 7;
            // 
            // shadowsKeyframeColorTone
            // 
            this.shadowsKeyframeColorTone.AutoSize = true;
            this.shadowsKeyframeColorTone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.shadowsKeyframeColorTone.Brightness_Behavior = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.ElementBehavior.Linear;
            this.shadowsKeyframeColorTone.ColorPipetteVisible = true;
            this.shadowsKeyframeColorTone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shadowsKeyframeColorTone.Element0 = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.ElementType.Hue;
            this.shadowsKeyframeColorTone.Element0_NumericMaximum = 360;
            this.shadowsKeyframeColorTone.Element0_SliderLargeChange = 60;
            this.shadowsKeyframeColorTone.Element0_SliderMaximum = 360;
            this.shadowsKeyframeColorTone.Element0_SliderStyle = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.SliderTrackStyleType.TintHue;
            this.shadowsKeyframeColorTone.Element1 = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.ElementType.Saturation;
            this.shadowsKeyframeColorTone.Element1_SliderLargeChange = 25;
            this.shadowsKeyframeColorTone.Element1_SliderMaximum = 100;
            this.shadowsKeyframeColorTone.Element1_SliderStyle = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.SliderTrackStyleType.TintSaturation;
            this.shadowsKeyframeColorTone.LabelText = "Shadows";
            this.shadowsKeyframeColorTone.Location = new System.Drawing.Point(0, 0);
            this.shadowsKeyframeColorTone.Name = "shadowsKeyframeColorTone";
            this.shadowsKeyframeColorTone.Size = new System.Drawing.Size(313, 98);
            this.shadowsKeyframeColorTone.TabIndex = 2;
            // 
            // middleKeyframeColorTone
            // 
            this.middleKeyframeColorTone.AutoSize = true;
            this.middleKeyframeColorTone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.middleKeyframeColorTone.Brightness_Behavior = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.ElementBehavior.Linear;
            this.middleKeyframeColorTone.ColorPipetteVisible = true;
            this.middleKeyframeColorTone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.middleKeyframeColorTone.Element0 = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.ElementType.Hue;
            this.middleKeyframeColorTone.Element0_NumericMaximum = 360;
            this.middleKeyframeColorTone.Element0_SliderLargeChange = 60;
            this.middleKeyframeColorTone.Element0_SliderMaximum = 360;
            this.middleKeyframeColorTone.Element0_SliderStyle = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.SliderTrackStyleType.TintHue;
            this.middleKeyframeColorTone.Element1 = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.ElementType.Saturation;
            this.middleKeyframeColorTone.Element1_SliderLargeChange = 25;
            this.middleKeyframeColorTone.Element1_SliderMaximum = 100;
            this.middleKeyframeColorTone.Element1_SliderStyle = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.SliderTrackStyleType.TintSaturation;
            this.middleKeyframeColorTone.LabelText = "Middle";
            this.middleKeyframeColorTone.Location = new System.Drawing.Point(0, 99);
            this.middleKeyframeColorTone.Name = "middleKeyframeColorTone";
            this.middleKeyframeColorTone.Size = new System.Drawing.Size(313, 98);
            this.middleKeyframeColorTone.TabIndex = 1;
            // 
            // lightsKeyframeColorTone
            // 
            this.lightsKeyframeColorTone.AutoSize = true;
            this.lightsKeyframeColorTone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lightsKeyframeColorTone.Brightness_Behavior = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.ElementBehavior.Linear;
            this.lightsKeyframeColorTone.ColorPipetteVisible = true;
            this.lightsKeyframeColorTone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lightsKeyframeColorTone.Element0 = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.ElementType.Hue;
            this.lightsKeyframeColorTone.Element0_NumericMaximum = 360;
            this.lightsKeyframeColorTone.Element0_SliderLargeChange = 60;
            this.lightsKeyframeColorTone.Element0_SliderMaximum = 360;
            this.lightsKeyframeColorTone.Element0_SliderStyle = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.SliderTrackStyleType.TintHue;
            this.lightsKeyframeColorTone.Element1 = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.ElementType.Saturation;
            this.lightsKeyframeColorTone.Element1_SliderLargeChange = 25;
            this.lightsKeyframeColorTone.Element1_SliderMaximum = 100;
            this.lightsKeyframeColorTone.Element1_SliderStyle = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.SliderTrackStyleType.TintSaturation;
            this.lightsKeyframeColorTone.LabelText = "Lights";
            this.lightsKeyframeColorTone.Location = new System.Drawing.Point(0, 198);
            this.lightsKeyframeColorTone.Name = "lightsKeyframeColorTone";
            this.lightsKeyframeColorTone.Size = new System.Drawing.Size(313, 98);
            this.lightsKeyframeColorTone.TabIndex = 0;
            // 
            // channelColorParameterHeader
            // 
            this.channelColorParameterHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.channelColorParameterHeader.CollapseControlA = this.channelColorParameterGroup;
            this.channelColorParameterHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.channelColorParameterHeader.EnvCollapsedKey = new System.Guid("196071f9-91d7-4172-8b06-7a708e5393e7");
            this.channelColorParameterHeader.Location = new System.Drawing.Point(0, 1350);
            this.channelColorParameterHeader.MainHeader = false;
            this.channelColorParameterHeader.Name = "channelColorParameterHeader";
            this.channelColorParameterHeader.TabIndex = 11;
            this.channelColorParameterHeader.Text = "Channel";
            // 
            // channelColorParameterGroup
            // 
            this.channelColorParameterGroup.AutoSize = true;
            this.channelColorParameterGroup.Controls.Add(this.exExposureKeyframeColorTone);
            this.channelColorParameterGroup.Controls.Add(this.exContrastKeyframeColorTone);
            this.channelColorParameterGroup.Controls.Add(this.exSaturationKeyframeColorTone);
            this.channelColorParameterGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.channelColorParameterGroup.Location = new System.Drawing.Point(0, 1371);
            this.channelColorParameterGroup.Name = "channelColorParameterGroup";
            this.channelColorParameterGroup.TabIndex = 12;
            // 
            // exExposureKeyframeColorTone
            // 
            this.exExposureKeyframeColorTone.AutoSize = true;
            this.exExposureKeyframeColorTone.ColorPickerVisible = false;
            this.exExposureKeyframeColorTone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exExposureKeyframeColorTone.Element0 = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.ElementType.Red;
            this.exExposureKeyframeColorTone.Element0_NumericMaximum = 1000;
            this.exExposureKeyframeColorTone.Element0_NumericMinimum = -1000;
            this.exExposureKeyframeColorTone.Element0_SliderLargeChange = 25;
            this.exExposureKeyframeColorTone.Element0_SliderMaximum = 100;
            this.exExposureKeyframeColorTone.Element0_SliderMinimum = -100;
            this.exExposureKeyframeColorTone.Element0_SliderStyle = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.SliderTrackStyleType.Red;
            this.exExposureKeyframeColorTone.Element1 = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.ElementType.Green;
            this.exExposureKeyframeColorTone.Element1_NumericMaximum = 1000;
            this.exExposureKeyframeColorTone.Element1_NumericMinimum = -1000;
            this.exExposureKeyframeColorTone.Element1_SliderLargeChange = 25;
            this.exExposureKeyframeColorTone.Element1_SliderMaximum = 100;
            this.exExposureKeyframeColorTone.Element1_SliderMinimum = -100;
            this.exExposureKeyframeColorTone.Element1_SliderStyle = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.SliderTrackStyleType.Green;
            this.exExposureKeyframeColorTone.Element2 = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.ElementType.Blue;
            this.exExposureKeyframeColorTone.Element2_NumericMaximum = 1000;
            this.exExposureKeyframeColorTone.Element2_NumericMinimum = -1000;
            this.exExposureKeyframeColorTone.Element2_SliderLargeChange = 25;
            this.exExposureKeyframeColorTone.Element2_SliderMaximum = 100;
            this.exExposureKeyframeColorTone.Element2_SliderMinimum = -100;
            this.exExposureKeyframeColorTone.Element2_SliderStyle = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.SliderTrackStyleType.Blue;
            this.exExposureKeyframeColorTone.LabelText = "Exposure";
            this.exExposureKeyframeColorTone.Location = new System.Drawing.Point(0, 0);
            this.exExposureKeyframeColorTone.Name = "exExposureKeyframeColorTone";
            this.exExposureKeyframeColorTone.Size = new System.Drawing.Size(289, 126);
            this.exExposureKeyframeColorTone.TabIndex = 0;
            // 
            // exContrastKeyframeColorTone
            // 
            this.exContrastKeyframeColorTone.AutoSize = true;
            this.exContrastKeyframeColorTone.ColorPickerVisible = false;
            this.exContrastKeyframeColorTone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exContrastKeyframeColorTone.Element0 = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.ElementType.Red;
            this.exContrastKeyframeColorTone.Element0_NumericMaximum = 1000;
            this.exContrastKeyframeColorTone.Element0_NumericMinimum = -1000;
            this.exContrastKeyframeColorTone.Element0_SliderLargeChange = 25;
            this.exContrastKeyframeColorTone.Element0_SliderMaximum = 100;
            this.exContrastKeyframeColorTone.Element0_SliderMinimum = -100;
            this.exContrastKeyframeColorTone.Element0_SliderStyle = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.SliderTrackStyleType.Trilight100_A;
            this.exContrastKeyframeColorTone.Element1 = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.ElementType.Green;
            this.exContrastKeyframeColorTone.Element1_NumericMaximum = 1000;
            this.exContrastKeyframeColorTone.Element1_NumericMinimum = -1000;
            this.exContrastKeyframeColorTone.Element1_SliderLargeChange = 25;
            this.exContrastKeyframeColorTone.Element1_SliderMaximum = 100;
            this.exContrastKeyframeColorTone.Element1_SliderMinimum = -100;
            this.exContrastKeyframeColorTone.Element1_SliderStyle = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.SliderTrackStyleType.Trilight100_B;
            this.exContrastKeyframeColorTone.Element2 = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.ElementType.Blue;
            this.exContrastKeyframeColorTone.Element2_NumericMaximum = 1000;
            this.exContrastKeyframeColorTone.Element2_NumericMinimum = -1000;
            this.exContrastKeyframeColorTone.Element2_SliderLargeChange = 25;
            this.exContrastKeyframeColorTone.Element2_SliderMaximum = 100;
            this.exContrastKeyframeColorTone.Element2_SliderMinimum = -100;
            this.exContrastKeyframeColorTone.Element2_SliderStyle = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.SliderTrackStyleType.Trilight100_C;
            this.exContrastKeyframeColorTone.LabelText = "Contrast";
            this.exContrastKeyframeColorTone.Location = new System.Drawing.Point(0, 127);
            this.exContrastKeyframeColorTone.Name = "exContrastKeyframeColorTone";
            this.exContrastKeyframeColorTone.Size = new System.Drawing.Size(289, 126);
            this.exContrastKeyframeColorTone.TabIndex = 1;
            // 
            // exSaturationKeyframeColorTone
            // 
            this.exSaturationKeyframeColorTone.AutoSize = true;
            this.exSaturationKeyframeColorTone.ColorPickerVisible = false;
            this.exSaturationKeyframeColorTone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exSaturationKeyframeColorTone.Element0 = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.ElementType.Red;
            this.exSaturationKeyframeColorTone.Element0_NumericMaximum = 1000;
            this.exSaturationKeyframeColorTone.Element0_NumericMinimum = -1000;
            this.exSaturationKeyframeColorTone.Element0_SliderLargeChange = 50;
            this.exSaturationKeyframeColorTone.Element0_SliderMaximum = 200;
            this.exSaturationKeyframeColorTone.Element0_SliderMinimum = -100;
            this.exSaturationKeyframeColorTone.Element0_SliderStyle = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.SliderTrackStyleType.Trinary200_A;
            this.exSaturationKeyframeColorTone.Element1 = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.ElementType.Green;
            this.exSaturationKeyframeColorTone.Element1_NumericMaximum = 1000;
            this.exSaturationKeyframeColorTone.Element1_NumericMinimum = -1000;
            this.exSaturationKeyframeColorTone.Element1_SliderLargeChange = 50;
            this.exSaturationKeyframeColorTone.Element1_SliderMaximum = 200;
            this.exSaturationKeyframeColorTone.Element1_SliderMinimum = -100;
            this.exSaturationKeyframeColorTone.Element1_SliderStyle = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.SliderTrackStyleType.Trinary200_B;
            this.exSaturationKeyframeColorTone.Element2 = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.ElementType.Blue;
            this.exSaturationKeyframeColorTone.Element2_NumericMaximum = 1000;
            this.exSaturationKeyframeColorTone.Element2_NumericMinimum = -1000;
            this.exSaturationKeyframeColorTone.Element2_SliderLargeChange = 50;
            this.exSaturationKeyframeColorTone.Element2_SliderMaximum = 200;
            this.exSaturationKeyframeColorTone.Element2_SliderMinimum = -100;
            this.exSaturationKeyframeColorTone.Element2_SliderStyle = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.SliderTrackStyleType.Trinary200_C;
            this.exSaturationKeyframeColorTone.LabelText = "Saturation";
            this.exSaturationKeyframeColorTone.Location = new System.Drawing.Point(0, 254);
            this.exSaturationKeyframeColorTone.Name = "exSaturationKeyframeColorTone";
            this.exSaturationKeyframeColorTone.Size = new System.Drawing.Size(289, 126);
            this.exSaturationKeyframeColorTone.TabIndex = 2;
            // 
            // noiseParameterHeader
            // 
            this.noiseParameterHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.noiseParameterHeader.CollapseControlA = this.noiseParameterGroup;
            this.noiseParameterHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.noiseParameterHeader.EnvCollapsedKey = new System.Guid("c66f0ee0-cac9-4d74-a58e-c5b7e1c6ff90");
            this.noiseParameterHeader.Location = new System.Drawing.Point(0, 1752);
            this.noiseParameterHeader.MainHeader = false;
            this.noiseParameterHeader.Name = "noiseParameterHeader";
            this.noiseParameterHeader.TabIndex = 2;
            this.noiseParameterHeader.Text = "Noise";
            // 
            // noiseParameterGroup
            // 
            this.noiseParameterGroup.AutoSize = true;
            this.noiseParameterGroup.Controls.Add(this.shaprenKeyframeSlider);
            this.noiseParameterGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.noiseParameterGroup.Location = new System.Drawing.Point(0, 1773);
            this.noiseParameterGroup.Name = "noiseParameterGroup";
            this.noiseParameterGroup.TabIndex = 3;
            // 
            // shaprenKeyframeSlider
            // 
            this.shaprenKeyframeSlider.AutoSize = true;
            this.shaprenKeyframeSlider.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.shaprenKeyframeSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shaprenKeyframeSlider.LabelImage = global::ProdrenalinApplication.Properties.Resources.image_sharpen16;
            this.shaprenKeyframeSlider.LabelText = "Denoise / Sharpen";
            this.shaprenKeyframeSlider.Location = new System.Drawing.Point(0, 0);
            this.shaprenKeyframeSlider.Name = "shaprenKeyframeSlider";
            this.shaprenKeyframeSlider.NumericMinimum = -100F;
            this.shaprenKeyframeSlider.Size = new System.Drawing.Size(231, 68);
            this.shaprenKeyframeSlider.SliderLargeStep = 25;
            this.shaprenKeyframeSlider.SliderMaximum = 100;
            this.shaprenKeyframeSlider.SliderMinimum = -100;
            this.shaprenKeyframeSlider.TabIndex = 7;
            // 
            // geometryParameterHeader
            // 
            this.geometryParameterHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(90)))), ((int)(((byte)(0)))));
            this.geometryParameterHeader.CollapseControlA = this.geometryParameterGroup;
            this.geometryParameterHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.geometryParameterHeader.EnvCollapsedKey = new System.Guid("36583cfa-7a82-476c-a121-2c20ab1f0b97");
            this.geometryParameterHeader.Location = new System.Drawing.Point(0, 1867);
            this.geometryParameterHeader.Name = "geometryParameterHeader";
            this.geometryParameterHeader.TabIndex = 4;
            this.geometryParameterHeader.Text = "Location";
            // 
            // geometryParameterGroup
            // 
            this.geometryParameterGroup.AutoSize = true;
            this.geometryParameterGroup.Controls.Add(this.scaleKeyframeSlider);
            this.geometryParameterGroup.Controls.Add(this.rotationKeyframeVector);
            this.geometryParameterGroup.Controls.Add(this.translateKeyframeVector);
            this.geometryParameterGroup.Controls.Add(this.borderFillModeKeyframeOption);
            this.geometryParameterGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.geometryParameterGroup.Location = new System.Drawing.Point(0, 1892);
            this.geometryParameterGroup.Name = "geometryParameterGroup";
            this.geometryParameterGroup.TabIndex = 5;
            // 
            // scaleKeyframeSlider
            // 
            this.scaleKeyframeSlider.AutoSize = true;
            this.scaleKeyframeSlider.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.scaleKeyframeSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scaleKeyframeSlider.LabelImage = global::ProdrenalinApplication.Properties.Resources.image_resize16;
            this.scaleKeyframeSlider.LabelText = "Scale";
            this.scaleKeyframeSlider.Location = new System.Drawing.Point(0, 0);
            this.scaleKeyframeSlider.Name = "scaleKeyframeSlider";
            this.scaleKeyframeSlider.NeutralValue = 100F;
            this.scaleKeyframeSlider.NumericMaximum = 1000F;
            this.scaleKeyframeSlider.NumericMinimum = 1F;
            this.scaleKeyframeSlider.Size = new System.Drawing.Size(265, 68);
            this.scaleKeyframeSlider.SliderLargeStep = 25;
            this.scaleKeyframeSlider.SliderMaximum = 400;
            this.scaleKeyframeSlider.SliderMinimum = 1;
            this.scaleKeyframeSlider.TabIndex = 10;
            // 
            // rotationKeyframeVector
            // 
            this.rotationKeyframeVector.AutoSize = true;
            this.rotationKeyframeVector.DisplayScale_X = 57.3F;
            this.rotationKeyframeVector.DisplayScale_Y = 57.3F;
            this.rotationKeyframeVector.DisplayScale_Z = 57.3F;
            this.rotationKeyframeVector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rotationKeyframeVector.Element0 = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeVectorControl.ElementType.X;
            this.rotationKeyframeVector.Element0_NumericMaximum = 3600;
            this.rotationKeyframeVector.Element0_NumericMinimum = -3600;
            this.rotationKeyframeVector.Element0_SliderLargeChange = 45;
            this.rotationKeyframeVector.Element0_SliderMaximum = 90;
            this.rotationKeyframeVector.Element0_SliderMinimum = -90;
            this.rotationKeyframeVector.Element1 = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeVectorControl.ElementType.Y;
            this.rotationKeyframeVector.Element1_NumericMaximum = 3600;
            this.rotationKeyframeVector.Element1_NumericMinimum = -3600;
            this.rotationKeyframeVector.Element1_SliderLargeChange = 45;
            this.rotationKeyframeVector.Element1_SliderMaximum = 90;
            this.rotationKeyframeVector.Element1_SliderMinimum = -90;
            this.rotationKeyframeVector.Element2 = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeVectorControl.ElementType.Z;
            this.rotationKeyframeVector.Element2_NumericMaximum = 3600;
            this.rotationKeyframeVector.Element2_NumericMinimum = -3600;
            this.rotationKeyframeVector.Element2_SliderLargeChange = 90;
            this.rotationKeyframeVector.Element2_SliderMaximum = 360;
            this.rotationKeyframeVector.Element2_SliderMinimum = -360;
            this.rotationKeyframeVector.LabelImage = global::ProdrenalinApplication.Properties.Resources.arrow_circle_315_left16;
            this.rotationKeyframeVector.LabelText = "Rotation";
            this.rotationKeyframeVector.Location = new System.Drawing.Point(0, 69);
            this.rotationKeyframeVector.Name = "rotationKeyframeVector";
            this.rotationKeyframeVector.Size = new System.Drawing.Size(265, 126);
            this.rotationKeyframeVector.TabIndex = 11;
            // 
            // translateKeyframeVector
            // 
            this.translateKeyframeVector.AutoSize = true;
            this.translateKeyframeVector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.translateKeyframeVector.Element0 = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeVectorControl.ElementType.X;
            this.translateKeyframeVector.Element0_NumericMaximum = 200;
            this.translateKeyframeVector.Element0_NumericMinimum = -200;
            this.translateKeyframeVector.Element0_SliderLargeChange = 50;
            this.translateKeyframeVector.Element0_SliderMaximum = 200;
            this.translateKeyframeVector.Element0_SliderMinimum = -200;
            this.translateKeyframeVector.Element1 = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeVectorControl.ElementType.Y;
            this.translateKeyframeVector.Element1_NumericMaximum = 200;
            this.translateKeyframeVector.Element1_NumericMinimum = -200;
            this.translateKeyframeVector.Element1_SliderLargeChange = 50;
            this.translateKeyframeVector.Element1_SliderMaximum = 200;
            this.translateKeyframeVector.Element1_SliderMinimum = -200;
            this.translateKeyframeVector.LabelText = "Translate";
            this.translateKeyframeVector.Location = new System.Drawing.Point(0, 196);
            this.translateKeyframeVector.Name = "translateKeyframeVector";
            this.translateKeyframeVector.Size = new System.Drawing.Size(265, 96);
            this.translateKeyframeVector.TabIndex = 12;
            // 
            // borderFillModeKeyframeOption
            // 
            this.borderFillModeKeyframeOption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.borderFillModeKeyframeOption.LabelText = "Border";
            this.borderFillModeKeyframeOption.Location = new System.Drawing.Point(0, 293);
            this.borderFillModeKeyframeOption.Name = "borderFillModeKeyframeOption";
            this.borderFillModeKeyframeOption.Size = new System.Drawing.Size(265, 65);
            this.borderFillModeKeyframeOption.TabIndex = 13;
            // 
            // vignetteParameterHeader
            // 
            this.vignetteParameterHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(80)))), ((int)(((byte)(0)))));
            this.vignetteParameterHeader.CollapseControlA = this.vignetteParameterGroup;
            this.vignetteParameterHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vignetteParameterHeader.EnvCollapsedKey = new System.Guid("c6a86782-d7f0-4997-b1e9-8600cb3d8fb1");
            this.vignetteParameterHeader.Location = new System.Drawing.Point(0, 2251);
            this.vignetteParameterHeader.Name = "vignetteParameterHeader";
            this.vignetteParameterHeader.TabIndex = 13;
            this.vignetteParameterHeader.Text = "Vignette";
            // 
            // vignetteParameterGroup
            // 
            this.vignetteParameterGroup.AutoSize = true;
            this.vignetteParameterGroup.Controls.Add(this.vignetteAngleKeyframeSlider);
            this.vignetteParameterGroup.Controls.Add(this.vignetteShapnessKeyframeSlider);
            this.vignetteParameterGroup.Controls.Add(this.vigneteParKeyframeSlider);
            this.vignetteParameterGroup.Controls.Add(this.vignetteCenterKeyframeVector);
            this.vignetteParameterGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vignetteParameterGroup.Location = new System.Drawing.Point(0, 2276);
            this.vignetteParameterGroup.Name = "vignetteParameterGroup";
            this.vignetteParameterGroup.TabIndex = 14;
            // 
            // vignetteAngleKeyframeSlider
            // 
            this.vignetteAngleKeyframeSlider.AutoSize = true;
            this.vignetteAngleKeyframeSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vignetteAngleKeyframeSlider.LabelText = "Angle";
            this.vignetteAngleKeyframeSlider.Location = new System.Drawing.Point(0, 0);
            this.vignetteAngleKeyframeSlider.Name = "vignetteAngleKeyframeSlider";
            this.vignetteAngleKeyframeSlider.NumericMaximum = 400F;
            this.vignetteAngleKeyframeSlider.NumericMinimum = -400F;
            this.vignetteAngleKeyframeSlider.Size = new System.Drawing.Size(265, 66);
            this.vignetteAngleKeyframeSlider.SliderLargeStep = 25;
            this.vignetteAngleKeyframeSlider.SliderMaximum = 180;
            this.vignetteAngleKeyframeSlider.SliderMinimum = -180;
            this.vignetteAngleKeyframeSlider.TabIndex = 0;
            // 
            // vignetteShapnessKeyframeSlider
            // 
            this.vignetteShapnessKeyframeSlider.AutoSize = true;
            this.vignetteShapnessKeyframeSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vignetteShapnessKeyframeSlider.LabelText = "Shapness";
            this.vignetteShapnessKeyframeSlider.Location = new System.Drawing.Point(0, 67);
            this.vignetteShapnessKeyframeSlider.Name = "vignetteShapnessKeyframeSlider";
            this.vignetteShapnessKeyframeSlider.NumericMaximum = 500F;
            this.vignetteShapnessKeyframeSlider.NumericMinimum = -100F;
            this.vignetteShapnessKeyframeSlider.Size = new System.Drawing.Size(265, 66);
            this.vignetteShapnessKeyframeSlider.SliderLargeStep = 50;
            this.vignetteShapnessKeyframeSlider.SliderMaximum = 500;
            this.vignetteShapnessKeyframeSlider.TabIndex = 2;
            // 
            // vigneteParKeyframeSlider
            // 
            this.vigneteParKeyframeSlider.AutoSize = true;
            this.vigneteParKeyframeSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vigneteParKeyframeSlider.LabelText = "Aspect Ratio";
            this.vigneteParKeyframeSlider.Location = new System.Drawing.Point(0, 134);
            this.vigneteParKeyframeSlider.Name = "vigneteParKeyframeSlider";
            this.vigneteParKeyframeSlider.NeutralValue = 100F;
            this.vigneteParKeyframeSlider.NumericMaximum = 200F;
            this.vigneteParKeyframeSlider.NumericMinimum = -100F;
            this.vigneteParKeyframeSlider.Size = new System.Drawing.Size(265, 66);
            this.vigneteParKeyframeSlider.SliderLargeStep = 100;
            this.vigneteParKeyframeSlider.SliderMaximum = 200;
            this.vigneteParKeyframeSlider.TabIndex = 3;
            // 
            // vignetteCenterKeyframeVector
            // 
            this.vignetteCenterKeyframeVector.AutoSize = true;
            this.vignetteCenterKeyframeVector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vignetteCenterKeyframeVector.Element0 = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeVectorControl.ElementType.X;
            this.vignetteCenterKeyframeVector.Element0_NumericMinimum = -100;
            this.vignetteCenterKeyframeVector.Element0_SliderLargeChange = 25;
            this.vignetteCenterKeyframeVector.Element0_SliderMaximum = 100;
            this.vignetteCenterKeyframeVector.Element0_SliderMinimum = -100;
            this.vignetteCenterKeyframeVector.Element1 = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeVectorControl.ElementType.Y;
            this.vignetteCenterKeyframeVector.Element1_NumericMinimum = -100;
            this.vignetteCenterKeyframeVector.Element1_SliderLargeChange = 25;
            this.vignetteCenterKeyframeVector.Element1_SliderMaximum = 100;
            this.vignetteCenterKeyframeVector.Element1_SliderMinimum = -100;
            this.vignetteCenterKeyframeVector.LabelText = "Center";
            this.vignetteCenterKeyframeVector.Location = new System.Drawing.Point(0, 201);
            this.vignetteCenterKeyframeVector.Name = "vignetteCenterKeyframeVector";
            this.vignetteCenterKeyframeVector.Size = new System.Drawing.Size(265, 96);
            this.vignetteCenterKeyframeVector.TabIndex = 1;
            this.vignetteCenterKeyframeVector.Z_Behavior = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeVectorControl.ElementBehavior.Linear;
            // 
            // spotlightParameterHeader
            // 
            this.spotlightParameterHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.spotlightParameterHeader.CollapseControlA = this.spotlightParameterGroup;
            this.spotlightParameterHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spotlightParameterHeader.EnvCollapsedKey = new System.Guid("3a437aa4-f2d2-4245-97df-27a6819d2c22");
            this.spotlightParameterHeader.Location = new System.Drawing.Point(0, 2574);
            this.spotlightParameterHeader.Name = "spotlightParameterHeader";
            this.spotlightParameterHeader.TabIndex = 16;
            this.spotlightParameterHeader.Text = "Spotlight";
            // 
            // spotlightParameterGroup
            // 
            this.spotlightParameterGroup.AutoSize = true;
            this.spotlightParameterGroup.Controls.Add(this.spotlightBasicParameterHeader);
            this.spotlightParameterGroup.Controls.Add(this.spotlightBasicParameterGroup);
            this.spotlightParameterGroup.Controls.Add(this.spotlightLocationParameterHeader);
            this.spotlightParameterGroup.Controls.Add(this.spotlightLocationParameterGroup);
            this.spotlightParameterGroup.Controls.Add(this.spotlightTintParameterHeader);
            this.spotlightParameterGroup.Controls.Add(this.spotlightTintParameterGroup);
            this.spotlightParameterGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spotlightParameterGroup.Location = new System.Drawing.Point(0, 2599);
            this.spotlightParameterGroup.Name = "spotlightParameterGroup";
            this.spotlightParameterGroup.TabIndex = 15;
            // 
            // spotlightBasicParameterHeader
            // 
            this.spotlightBasicParameterHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.spotlightBasicParameterHeader.CollapseControlA = this.spotlightBasicParameterGroup;
            this.spotlightBasicParameterHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spotlightBasicParameterHeader.EnvCollapsedKey = new System.Guid("821b2efe-cdf4-40da-8617-3fd538551fe4");
            this.spotlightBasicParameterHeader.Location = new System.Drawing.Point(0, 0);
            this.spotlightBasicParameterHeader.MainHeader = false;
            this.spotlightBasicParameterHeader.Name = "spotlightBasicParameterHeader";
            this.spotlightBasicParameterHeader.TabIndex = 0;
            this.spotlightBasicParameterHeader.Text = "Basic";
            // 
            // spotlightBasicParameterGroup
            // 
            this.spotlightBasicParameterGroup.AutoSize = true;
            this.spotlightBasicParameterGroup.Controls.Add(this.spotlightColorKeyframeColorTone);
            this.spotlightBasicParameterGroup.Controls.Add(this.spotlightSizeKeyframeSlider);
            this.spotlightBasicParameterGroup.Controls.Add(this.spotlightDiffusionKeyframeSlider);
            this.spotlightBasicParameterGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spotlightBasicParameterGroup.Location = new System.Drawing.Point(0, 21);
            this.spotlightBasicParameterGroup.Name = "spotlightBasicParameterGroup";
            this.spotlightBasicParameterGroup.TabIndex = 1;
            // 
            // spotlightColorKeyframeColorTone
            // 
            this.spotlightColorKeyframeColorTone.AutoSize = true;
            this.spotlightColorKeyframeColorTone.ColorPipetteVisible = true;
            this.spotlightColorKeyframeColorTone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spotlightColorKeyframeColorTone.Element0 = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.ElementType.Brightness;
            this.spotlightColorKeyframeColorTone.Element0_NumericMaximum = 10000;
            this.spotlightColorKeyframeColorTone.Element0_SliderLargeChange = 25;
            this.spotlightColorKeyframeColorTone.Element0_SliderMaximum = 150;
            this.spotlightColorKeyframeColorTone.Element1 = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.ElementType.Saturation;
            this.spotlightColorKeyframeColorTone.Element1_SliderLargeChange = 25;
            this.spotlightColorKeyframeColorTone.Element1_SliderMaximum = 100;
            this.spotlightColorKeyframeColorTone.Element1_SliderStyle = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.SliderTrackStyleType.TintSaturation;
            this.spotlightColorKeyframeColorTone.Element2 = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.ElementType.Hue;
            this.spotlightColorKeyframeColorTone.Element2_NumericMaximum = 360;
            this.spotlightColorKeyframeColorTone.Element2_SliderLargeChange = 30;
            this.spotlightColorKeyframeColorTone.Element2_SliderMaximum = 360;
            this.spotlightColorKeyframeColorTone.Element2_SliderStyle = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeColorToneControl.SliderTrackStyleType.TintHue;
            this.spotlightColorKeyframeColorTone.LabelText = "Color";
            this.spotlightColorKeyframeColorTone.Location = new System.Drawing.Point(0, 0);
            this.spotlightColorKeyframeColorTone.Name = "spotlightColorKeyframeColorTone";
            this.spotlightColorKeyframeColorTone.NeutralColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.spotlightColorKeyframeColorTone.Size = new System.Drawing.Size(314, 126);
            this.spotlightColorKeyframeColorTone.TabIndex = 0;
            // 
            // spotlightSizeKeyframeSlider
            // 
            this.spotlightSizeKeyframeSlider.AutoSize = true;
            this.spotlightSizeKeyframeSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spotlightSizeKeyframeSlider.LabelText = "Spot Size";
            this.spotlightSizeKeyframeSlider.Location = new System.Drawing.Point(0, 127);
            this.spotlightSizeKeyframeSlider.Name = "spotlightSizeKeyframeSlider";
            this.spotlightSizeKeyframeSlider.NeutralValue = 100F;
            this.spotlightSizeKeyframeSlider.NumericMaximum = 1000F;
            this.spotlightSizeKeyframeSlider.NumericMinimum = -100F;
            this.spotlightSizeKeyframeSlider.Size = new System.Drawing.Size(314, 66);
            this.spotlightSizeKeyframeSlider.SliderLargeStep = 25;
            this.spotlightSizeKeyframeSlider.SliderMaximum = 500;
            this.spotlightSizeKeyframeSlider.TabIndex = 1;
            // 
            // spotlightDiffusionKeyframeSlider
            // 
            this.spotlightDiffusionKeyframeSlider.AutoSize = true;
            this.spotlightDiffusionKeyframeSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spotlightDiffusionKeyframeSlider.LabelText = "Diffusion";
            this.spotlightDiffusionKeyframeSlider.Location = new System.Drawing.Point(0, 194);
            this.spotlightDiffusionKeyframeSlider.Name = "spotlightDiffusionKeyframeSlider";
            this.spotlightDiffusionKeyframeSlider.NumericMaximum = 200F;
            this.spotlightDiffusionKeyframeSlider.NumericMinimum = -100F;
            this.spotlightDiffusionKeyframeSlider.Size = new System.Drawing.Size(314, 66);
            this.spotlightDiffusionKeyframeSlider.SliderLargeStep = 50;
            this.spotlightDiffusionKeyframeSlider.SliderMaximum = 200;
            this.spotlightDiffusionKeyframeSlider.TabIndex = 2;
            // 
            // spotlightLocationParameterHeader
            // 
            this.spotlightLocationParameterHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.spotlightLocationParameterHeader.CollapseControlA = this.spotlightLocationParameterGroup;
            this.spotlightLocationParameterHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spotlightLocationParameterHeader.EnvCollapsedKey = new System.Guid("781e37fa-a0e0-4bf1-895a-b57233051c85");
            this.spotlightLocationParameterHeader.Location = new System.Drawing.Point(0, 282);
            this.spotlightLocationParameterHeader.MainHeader = false;
            this.spotlightLocationParameterHeader.Name = "spotlightLocationParameterHeader";
            this.spotlightLocationParameterHeader.TabIndex = 8;
            this.spotlightLocationParameterHeader.Text = "Location";
            // 
            // spotlightLocationParameterGroup
            // 
            this.spotlightLocationParameterGroup.AutoSize = true;
            this.spotlightLocationParameterGroup.Controls.Add(this.spotlightCenterKeyframeVector);
            this.spotlightLocationParameterGroup.Controls.Add(this.spotlightParKeyframeSlider);
            this.spotlightLocationParameterGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spotlightLocationParameterGroup.Location = new System.Drawing.Point(0, 303);
            this.spotlightLocationParameterGroup.Name = "spotlightLocationParameterGroup";
            this.spotlightLocationParameterGroup.TabIndex = 9;
            // 
            // spotlightCenterKeyframeVector
            // 
            this.spotlightCenterKeyframeVector.AutoSize = true;
            this.spotlightCenterKeyframeVector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spotlightCenterKeyframeVector.Element0 = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeVectorControl.ElementType.X;
            this.spotlightCenterKeyframeVector.Element0_NumericMaximum = 500;
            this.spotlightCenterKeyframeVector.Element0_NumericMinimum = -500;
            this.spotlightCenterKeyframeVector.Element0_SliderLargeChange = 50;
            this.spotlightCenterKeyframeVector.Element0_SliderMaximum = 150;
            this.spotlightCenterKeyframeVector.Element0_SliderMinimum = -150;
            this.spotlightCenterKeyframeVector.Element1 = melveLia.MedullaClr.MediaClr.KryptonEx.InstantKeyframeVectorControl.ElementType.Y;
            this.spotlightCenterKeyframeVector.Element1_NumericMaximum = 500;
            this.spotlightCenterKeyframeVector.Element1_NumericMinimum = -500;
            this.spotlightCenterKeyframeVector.Element1_SliderLargeChange = 50;
            this.spotlightCenterKeyframeVector.Element1_SliderMaximum = 200;
            this.spotlightCenterKeyframeVector.Element1_SliderMinimum = -200;
            this.spotlightCenterKeyframeVector.LabelText = "Center";
            this.spotlightCenterKeyframeVector.Location = new System.Drawing.Point(0, 0);
            this.spotlightCenterKeyframeVector.Name = "spotlightCenterKeyframeVector";
            this.spotlightCenterKeyframeVector.Size = new System.Drawing.Size(265, 96);
            this.spotlightCenterKeyframeVector.TabIndex = 4;
            // 
            // spotlightParKeyframeSlider
            // 
            this.spotlightParKeyframeSlider.AutoSize = true;
            this.spotlightParKeyframeSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spotlightParKeyframeSlider.LabelText = "Aspect Ratio";
            this.spotlightParKeyframeSlider.Location = new System.Drawing.Point(0, 97);
            this.spotlightParKeyframeSlider.Name = "spotlightParKeyframeSlider";
            this.spotlightParKeyframeSlider.NeutralValue = 100F;
            this.spotlightParKeyframeSlider.NumericMaximum = 200F;
            this.spotlightParKeyframeSlider.NumericMinimum = -100F;
            this.spotlightParKeyframeSlider.Size = new System.Drawing.Size(265, 66);
            this.spotlightParKeyframeSlider.SliderLargeStep = 100;
            this.spotlightParKeyframeSlider.SliderMaximum = 200;
            this.spotlightParKeyframeSlider.TabIndex = 5;
            // 
            // spotlightTintParameterHeader
            // 
            this.spotlightTintParameterHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.spotlightTintParameterHeader.CollapseControlA = this.spotlightTintParameterGroup;
            this.spotlightTintParameterHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spotlightTintParameterHeader.EnvCollapsedKey = new System.Guid("4ba3fcac-af72-4966-a0e5-5efa8a6891a4");
            this.spotlightTintParameterHeader.Location = new System.Drawing.Point(0, 467);
            this.spotlightTintParameterHeader.MainHeader = false;
            this.spotlightTintParameterHeader.Name = "spotlightTintParameterHeader";
            this.spotlightTintParameterHeader.TabIndex = 6;
            this.spotlightTintParameterHeader.Text = "Tint";
            // 
            // spotlightTintParameterGroup
            // 
            this.spotlightTintParameterGroup.AutoSize = true;
            this.spotlightTintParameterGroup.Controls.Add(this.spotlightDarkeningKeyframeSlider);
            this.spotlightTintParameterGroup.Controls.Add(this.spotlightTintShadowsKeyframeSlider);
            this.spotlightTintParameterGroup.Controls.Add(this.spotlightTintMiddlesKeyframeSlider);
            this.spotlightTintParameterGroup.Controls.Add(this.spotlightTintLightsKeyframeSlider);
            this.spotlightTintParameterGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spotlightTintParameterGroup.Location = new System.Drawing.Point(0, 488);
            this.spotlightTintParameterGroup.Name = "spotlightTintParameterGroup";
            this.spotlightTintParameterGroup.TabIndex = 7;
            // 
            // spotlightDarkeningKeyframeSlider
            // 
            this.spotlightDarkeningKeyframeSlider.AutoSize = true;
            this.spotlightDarkeningKeyframeSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spotlightDarkeningKeyframeSlider.LabelText = "Darkening";
            this.spotlightDarkeningKeyframeSlider.Location = new System.Drawing.Point(0, 0);
            this.spotlightDarkeningKeyframeSlider.Name = "spotlightDarkeningKeyframeSlider";
            this.spotlightDarkeningKeyframeSlider.NumericMinimum = -100F;
            this.spotlightDarkeningKeyframeSlider.Size = new System.Drawing.Size(229, 66);
            this.spotlightDarkeningKeyframeSlider.SliderLargeStep = 25;
            this.spotlightDarkeningKeyframeSlider.SliderMaximum = 100;
            this.spotlightDarkeningKeyframeSlider.TabIndex = 0;
            // 
            // spotlightTintShadowsKeyframeSlider
            // 
            this.spotlightTintShadowsKeyframeSlider.AutoSize = true;
            this.spotlightTintShadowsKeyframeSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spotlightTintShadowsKeyframeSlider.LabelText = "Shadows";
            this.spotlightTintShadowsKeyframeSlider.Location = new System.Drawing.Point(0, 67);
            this.spotlightTintShadowsKeyframeSlider.Name = "spotlightTintShadowsKeyframeSlider";
            this.spotlightTintShadowsKeyframeSlider.NeutralValue = 100F;
            this.spotlightTintShadowsKeyframeSlider.NumericMaximum = 200F;
            this.spotlightTintShadowsKeyframeSlider.NumericMinimum = -100F;
            this.spotlightTintShadowsKeyframeSlider.Size = new System.Drawing.Size(229, 66);
            this.spotlightTintShadowsKeyframeSlider.SliderLargeStep = 25;
            this.spotlightTintShadowsKeyframeSlider.SliderMaximum = 200;
            this.spotlightTintShadowsKeyframeSlider.TabIndex = 1;
            // 
            // spotlightTintMiddlesKeyframeSlider
            // 
            this.spotlightTintMiddlesKeyframeSlider.AutoSize = true;
            this.spotlightTintMiddlesKeyframeSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spotlightTintMiddlesKeyframeSlider.LabelText = "Middles";
            this.spotlightTintMiddlesKeyframeSlider.Location = new System.Drawing.Point(0, 134);
            this.spotlightTintMiddlesKeyframeSlider.Name = "spotlightTintMiddlesKeyframeSlider";
            this.spotlightTintMiddlesKeyframeSlider.NeutralValue = 100F;
            this.spotlightTintMiddlesKeyframeSlider.NumericMaximum = 200F;
            this.spotlightTintMiddlesKeyframeSlider.NumericMinimum = -100F;
            this.spotlightTintMiddlesKeyframeSlider.Size = new System.Drawing.Size(229, 66);
            this.spotlightTintMiddlesKeyframeSlider.SliderLargeStep = 25;
            this.spotlightTintMiddlesKeyframeSlider.SliderMaximum = 200;
            this.spotlightTintMiddlesKeyframeSlider.TabIndex = 2;
            // 
            // spotlightTintLightsKeyframeSlider
            // 
            this.spotlightTintLightsKeyframeSlider.AutoSize = true;
            this.spotlightTintLightsKeyframeSlider.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spotlightTintLightsKeyframeSlider.LabelText = "Lights";
            this.spotlightTintLightsKeyframeSlider.Location = new System.Drawing.Point(0, 201);
            this.spotlightTintLightsKeyframeSlider.Name = "spotlightTintLightsKeyframeSlider";
            this.spotlightTintLightsKeyframeSlider.NeutralValue = 100F;
            this.spotlightTintLightsKeyframeSlider.NumericMaximum = 200F;
            this.spotlightTintLightsKeyframeSlider.NumericMinimum = -100F;
            this.spotlightTintLightsKeyframeSlider.Size = new System.Drawing.Size(229, 66);
            this.spotlightTintLightsKeyframeSlider.SliderLargeStep = 25;
            this.spotlightTintLightsKeyframeSlider.SliderMaximum = 200;
            this.spotlightTintLightsKeyframeSlider.TabIndex = 3;
            // 
            // EffectSettingsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.autoScrollGroup);
            this.Name = "EffectSettingsControl";
            this.Size = new System.Drawing.Size(344, 918);
            ((System.ComponentModel.ISupportInitialize)(this.autoScrollGroup)).EndInit();
            this.autoScrollGroup.ResumeLayout(false);
            this.autoScrollGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpColorParameterHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpColorParameterGroup)).EndInit();
            this.grpColorParameterGroup.ResumeLayout(false);
            this.grpColorParameterGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorEnhancerParameterHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEnhancerParameterGroup)).EndInit();
            this.colorEnhancerParameterGroup.ResumeLayout(false);
            this.colorEnhancerParameterGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorEnhancerContrastKeyframeSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEnhancerBrightnessTrimKeyframeSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.basicColorParameterHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorParameterGroup)).EndInit();
            this.colorParameterGroup.ResumeLayout(false);
            this.colorParameterGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.whitePointKeyframeColorTone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exposerKeyframeSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contrastKeyframeSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.brightnessKeyframeSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.saturationKeyframeSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tuneColorParameterHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tuneColorParameterGroup)).EndInit();
            this.tuneColorParameterGroup.ResumeLayout(false);
            this.tuneColorParameterGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.temperatureKeyframeSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tintKeyframeColorTone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorShiftKeyframeSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toneCurveParameterHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toneCurveParameterGroup)).EndInit();
            this.toneCurveParameterGroup.ResumeLayout(false);
            this.toneCurveParameterGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.shadowKeyframeSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.darkKeyframeSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lightKeyframeSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.highlightKeyframeSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toneParameterHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toneParameterGroup)).EndInit();
            this.toneParameterGroup.ResumeLayout(false);
            this.toneParameterGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.shadowsKeyframeColorTone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.middleKeyframeColorTone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lightsKeyframeColorTone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.channelColorParameterHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.channelColorParameterGroup)).EndInit();
            this.channelColorParameterGroup.ResumeLayout(false);
            this.channelColorParameterGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exExposureKeyframeColorTone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exContrastKeyframeColorTone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exSaturationKeyframeColorTone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.noiseParameterHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.noiseParameterGroup)).EndInit();
            this.noiseParameterGroup.ResumeLayout(false);
            this.noiseParameterGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.shaprenKeyframeSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.geometryParameterHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.geometryParameterGroup)).EndInit();
            this.geometryParameterGroup.ResumeLayout(false);
            this.geometryParameterGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scaleKeyframeSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rotationKeyframeVector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.translateKeyframeVector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.borderFillModeKeyframeOption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vignetteParameterHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vignetteParameterGroup)).EndInit();
            this.vignetteParameterGroup.ResumeLayout(false);
            this.vignetteParameterGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vignetteAngleKeyframeSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vignetteShapnessKeyframeSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vigneteParKeyframeSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vignetteCenterKeyframeVector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spotlightParameterHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spotlightParameterGroup)).EndInit();
            this.spotlightParameterGroup.ResumeLayout(false);
            this.spotlightParameterGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spotlightBasicParameterHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spotlightBasicParameterGroup)).EndInit();
            this.spotlightBasicParameterGroup.ResumeLayout(false);
            this.spotlightBasicParameterGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spotlightColorKeyframeColorTone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spotlightSizeKeyframeSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spotlightDiffusionKeyframeSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spotlightLocationParameterHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spotlightLocationParameterGroup)).EndInit();
            this.spotlightLocationParameterGroup.ResumeLayout(false);
            this.spotlightLocationParameterGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spotlightCenterKeyframeVector)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spotlightParKeyframeSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spotlightTintParameterHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spotlightTintParameterGroup)).EndInit();
            this.spotlightTintParameterGroup.ResumeLayout(false);
            this.spotlightTintParameterGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spotlightDarkeningKeyframeSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spotlightTintShadowsKeyframeSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spotlightTintMiddlesKeyframeSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spotlightTintLightsKeyframeSlider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region ISupportInitialize

		/// <summary>
		/// The first half of the ISupportInitialize bracket.
		/// </summary>
		public void BeginInit()
		{
			// Initialized stays false between BeginInit and EndInit, so a MediaProperty event
			// during that window does not repaint a half-initialised panel.
			this.Initialized = false;

		}

		/// <summary>
		/// The second half of the bracket; this is the one place where the runtime setup for this
		/// control happens.
		/// </summary>
		public void EndInit()
		{
			// Set before the setup and the idle hook, so the first idle pass after this already
			// does its work.
			this.Initialized = true;

			// In design mode neither localisation nor the border items are applied, so the
			// designer shows the texts written in InitializeComponent.
			if (!this.DesignMode)
			{
				// Localisation runs here rather than in the constructor, so the localised strings
				// replace the designer label texts after all designer properties have been
				// applied.
				this.OnLocalize();
				// The border options and neutral values are set up once per EndInit. A second
				// EndInit would add the three border items again and subscribe Application_Idle a
				// second time.
				this.SetupEffectControls();

				// Application.Idle is a static event, so it keeps this control alive until
				// PrvDispose removes the handler. It is hooked only here, outside design mode, so
				// the designer surface never runs the idle polling.
				Application.Idle += new EventHandler(Application_Idle);
			}
		}
		#endregion

		#region properties

		/// <summary>
		/// The Category attribute lists this property under "Linking" in the property grid.
		/// </summary>
		[Category("Linking")]
		public MercalliMediaServiceComponent MercalliMediaService
		{
			// The debugger steps over this getter.
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Returns the field directly; null until a service is assigned.
				return this.mMercalliMediaService;
			}
			// The field is always stored. Editor binding is skipped in design mode.
			set
			{
				// Reassigning the same service does nothing, so the editors are not rewired on
				// repeated assignment.
				if (this.mMercalliMediaService != value)
				{
					// Stored before the design-mode check, so the designer still keeps the link it
					// assigns.
					this.mMercalliMediaService = value;

					// In design mode the editors stay unbound; only the field changes.
					if (!this.DesignMode)
					{
						// A null service detaches the editor from every control in
						// KeyframeControls.
						if (this.mMercalliMediaService == null)
						{
							// Every control in the array has its editor cleared, including those
							// whose editor was never set.
							foreach (IInstantKeyframeControl control in this.KeyframeControls)
							{
								// Clears each binding.
								control.InstantEditorService = null;
							}
						}
						else
						{
							// A non-null service binds each control to its matching editor on the
							// service. Any control added here should also be added to
							// KeyframeControls, so that the null branch releases it.
							this.contrastKeyframeSlider.InstantEditorService				= this.mMercalliMediaService.ImageContrast_Editor;
							// Each binding pairs one editor with one service property; a swapped
							// pair would make that editor control a different parameter.
							this.brightnessKeyframeSlider.InstantEditorService				= this.mMercalliMediaService.ImageBrightness_Editor;
							this.saturationKeyframeSlider.InstantEditorService				= this.mMercalliMediaService.ImageSaturation_Editor;

							this.exposerKeyframeSlider.InstantEditorService					= this.mMercalliMediaService.ImageExposure_Editor;
							// The temperature slider is bound to ImageTemperatureV1_Editor.
							this.temperatureKeyframeSlider.InstantEditorService				= this.mMercalliMediaService.ImageTemperatureV1_Editor;

							// The denoise/sharpen slider is bound to VideoSharp_Editor, which is
							// the only editor here whose name starts with Video rather than Image.
							this.shaprenKeyframeSlider.InstantEditorService					= this.mMercalliMediaService.VideoSharp_Editor;

							this.rotationKeyframeVector.InstantEditorService					= this.mMercalliMediaService.ImageRotation_Editor;
							this.translateKeyframeVector.InstantEditorService				= this.mMercalliMediaService.ImageTranslate_Editor;
							this.scaleKeyframeSlider.InstantEditorService					= this.mMercalliMediaService.ImageScale_Editor;

							this.shadowsKeyframeColorTone.InstantEditorService				= this.mMercalliMediaService.ImageShadowTone_Editor;
							this.middleKeyframeColorTone.InstantEditorService				= this.mMercalliMediaService.ImageMiddleTone_Editor;
							this.lightsKeyframeColorTone.InstantEditorService				= this.mMercalliMediaService.ImageLightTone_Editor;

							// This white-balance tone is set up in the designer with a Kelvin
							// color interpretation and a single-shot pipette.
							this.whitePointKeyframeColorTone.InstantEditorService			= this.mMercalliMediaService.ImageWhitePoint_Editor;
							this.tintKeyframeColorTone.InstantEditorService					= this.mMercalliMediaService.ImageTintColor_Editor;

							this.shadowKeyframeSlider.InstantEditorService					= this.mMercalliMediaService.ImageMasterShadow_Editor;
							this.darkKeyframeSlider.InstantEditorService						= this.mMercalliMediaService.ImageMasterDark_Editor;
							this.lightKeyframeSlider.InstantEditorService					= this.mMercalliMediaService.ImageMasterLight_Editor;
							this.highlightKeyframeSlider.InstantEditorService				= this.mMercalliMediaService.ImageMasterHighlight_Editor;

							this.colorShiftKeyframeSlider.InstantEditorService				= this.mMercalliMediaService.ImageColorShift_Editor;

							// The three per-channel tones are bound to the editors whose names end
							// in Comp.
							this.exExposureKeyframeColorTone.InstantEditorService			= this.mMercalliMediaService.ImageExposureComp_Editor;
							this.exContrastKeyframeColorTone.InstantEditorService			= this.mMercalliMediaService.ImageContrastComp_Editor;
							this.exSaturationKeyframeColorTone.InstantEditorService			= this.mMercalliMediaService.ImageSaturationComp_Editor;

							this.vignetteAngleKeyframeSlider.InstantEditorService			= this.mMercalliMediaService.ImageVigneteAngle_Editor;
							this.vignetteCenterKeyframeVector.InstantEditorService			= this.mMercalliMediaService.ImageVigneteCenter_Editor;
							this.vignetteShapnessKeyframeSlider.InstantEditorService			= this.mMercalliMediaService.ImageVigneteShapness_Editor;
							this.vigneteParKeyframeSlider.InstantEditorService				= this.mMercalliMediaService.ImageVignetePar_Editor;
							// The option control is bound in the same way as the sliders; its
							// items come from SetupBorderOptions.
							this.borderFillModeKeyframeOption.InstantEditorService			= this.mMercalliMediaService.ImageBorderFillMode_Editor;

							// The nine spotlight editors are bound in the same order as they
							// appear in KeyframeControls.
							this.spotlightCenterKeyframeVector.InstantEditorService			= this.mMercalliMediaService.SpotlightCenter_Editor;
							this.spotlightParKeyframeSlider.InstantEditorService				= this.mMercalliMediaService.SpotlightPar_Editor;
							this.spotlightDiffusionKeyframeSlider.InstantEditorService		= this.mMercalliMediaService.SpotlightDiffusion_Editor;
							this.spotlightSizeKeyframeSlider.InstantEditorService			= this.mMercalliMediaService.SpotlightSize_Editor;
							this.spotlightColorKeyframeColorTone.InstantEditorService		= this.mMercalliMediaService.SpotlightColor_Editor;
							this.spotlightDarkeningKeyframeSlider.InstantEditorService		= this.mMercalliMediaService.SpotlightDarkening_Editor;
							this.spotlightTintShadowsKeyframeSlider.InstantEditorService		= this.mMercalliMediaService.SpotlightTintShadows_Editor;
							this.spotlightTintMiddlesKeyframeSlider.InstantEditorService		= this.mMercalliMediaService.SpotlightTintMiddles_Editor;
							this.spotlightTintLightsKeyframeSlider.InstantEditorService		= this.mMercalliMediaService.SpotlightTintLights_Editor;

							this.colorEnhancerContrastKeyframeSlider.InstantEditorService	= this.mMercalliMediaService.EnhancerContrast_Editor;
							// This completes the 38 bindings, one for each entry in
							// KeyframeControls.
							this.colorEnhancerBrightnessTrimKeyframeSlider.InstantEditorService = this.mMercalliMediaService.EnhancerBrightness_Editor;
						}
					}
				}
			}
		}

		/// <summary>
		/// Supplies media time and play state to this panel and to every editor.
		/// </summary>
		[Category("Linking")]
		public MediaPropertyComponent MediaProperty
		{
			// The debugger steps over this getter.
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Returns the linked component or null.
				return this.mMediaProperty;
			}
			// Unlike the MercalliMediaService setter, this setter subscribes to events even in
			// design mode; only the step that pushes the value to the editors is skipped there.
			set
			{
				// The setter acts only on a real change. This keeps the event handlers from being
				// subscribed twice to the same component.
				if (this.mMediaProperty != value)
				{
					// The handlers are removed from the old component before the field is
					// replaced. Otherwise the old component would keep calling into this control.
					if (this.mMediaProperty != null)
					{
						// Removal works with a new delegate instance because delegate equality
						// compares method and target.
						this.mMediaProperty.MediaTimeChanged -= new EventHandler(mMediaProperty_MediaTimeChanged);
						// Both handlers are removed, to match the two that were added.
						this.mMediaProperty.PlayingChanged -= new EventHandler(mMediaProperty_PlayingChanged);
					}

					// Replaced only after the old component is unhooked.
					this.mMediaProperty = value;

					// Null detaches the control; nothing is subscribed in that case.
					if (this.mMediaProperty != null)
					{
						// Each change of media time may trigger a repaint through
						// mMediaProperty_MediaTimeChanged.
						this.mMediaProperty.MediaTimeChanged += new EventHandler(mMediaProperty_MediaTimeChanged);
						// Each start or stop of playback may trigger a repaint through
						// mMediaProperty_PlayingChanged.
						this.mMediaProperty.PlayingChanged += new EventHandler(mMediaProperty_PlayingChanged);
					}

					// The new value, including null, is passed to every keyframe control, so they
					// all follow the same media time source.
					if (!this.DesignMode)
					{
						// Walks KeyframeControls, so the array must be non-null at this point.
						foreach (IInstantKeyframeControl control in this.KeyframeControls)
						{
							// Every editor gets the same reference, or null.
							control.MediaProperty = value;
						}
					}
				}
			}
		}

		/// <summary>
		/// Does nothing while Initialized is false, that is, between BeginInit and EndInit.
		/// </summary>
		private void mMediaProperty_PlayingChanged(object sender, EventArgs e)
		{
			// A change of play state always repaints, whether playback has started or stopped.
			if (this.Initialized)
				this.Update();
		}
		/// <summary>
		/// Reads Playing from the linked MediaProperty, which is non-null while this handler is
		/// subscribed.
		/// </summary>
		private void mMediaProperty_MediaTimeChanged(object sender, EventArgs e)
		{
			// A time change repaints only while playback is paused. This avoids a synchronous
			// repaint on every frame during playback. Update here is Control.Update, which paints
			// the pending invalidated region.
			if (this.Initialized && !this.MediaProperty.Playing)
				this.Update();
		}
		#endregion

		// Localization

		#region Localization

		private void OnLocalize()
		{
			// Overwrites the designer texts with Localize strings; for headers it sets Text, for
			// editors LabelText.
			this.grpColorParameterHeader.Text							= Localize.ParamTitle_Color_54C504824DCE441AA9B90A0411635189;


			// The Enhancer contrast slider gets the Dynamics text, in line with its designer label
			// "Dynamic".
			this.colorEnhancerContrastKeyframeSlider.LabelText			= Localize.Standard_Dynamics_AE36253D2CB34F70AC5ED661EBF61E0F;
			// Called from EndInit, so it runs after InitializeComponent has set every designer
			// text.
			this.colorEnhancerParameterHeader.Text						= Localize.ParamTitle_Enhancer_45D24A5D5E9545E3BEDA75E3742152DC;
			// The brightness-trim slider gets the BrightnessBalancing text.
			this.colorEnhancerBrightnessTrimKeyframeSlider.LabelText	= Localize.Param_BrightnessBalancing_E18CAA23448A40BD9E375EF4E367C2B8;

			// The header above colorParameterGroup.
			this.basicColorParameterHeader.Text						= Localize.ParamTitle_BasicColors_B3DAEEB6B1DC44E1A934421BF700E321;
			// The white-balance pipette tooltip is set at the end of this method.
			this.whitePointKeyframeColorTone.LabelText				= Localize.Param_WhiteBalance_4953A976CD22459E9444D0ADB3A3448B;
			// The exposure slider's label.
			this.exposerKeyframeSlider.LabelText						= Localize.Param_Exposure_3F528B7952504406A8D10FF55431AE7B;
			// The contrast slider's label.
			this.contrastKeyframeSlider.LabelText						= Localize.Param_Contrast_BC1632530A2A4A61AB2E19DD41E810A9;
			// The brightness slider's label.
			this.brightnessKeyframeSlider.LabelText					= Localize.Param_Brightness_9DBB18AF87124D46B79BBBA25EF5A84D;
			// The saturation slider's label.
			this.saturationKeyframeSlider.LabelText					= Localize.Param_Saturation_1F3ABEAD78224E679DC1BD6CAC2B1240;

			// The header above tuneColorParameterGroup.
			this.tuneColorParameterHeader.Text							= Localize.ParamTitle_Tune_F230B12685B544B39BF616E60FC12330;
			// The label is composed from two localised words with " / " between them, matching the
			// designer text "Cold / Warm".
			this.temperatureKeyframeSlider.LabelText					= Localize.Title_LooksCold_2FA2B119B10E4353A0EBB2F67B945FF4+" / "+Localize.Title_LooksWarm_A044758B04964CCA9E0062519812D0C5;
			// The same tint title is used again for the spotlight Tint header below.
			this.tintKeyframeColorTone.LabelText						= Localize.ParamTitle_Tint_24FDA80BF8C04835B450C4456D874896;
			// The color-shift slider's label.
			this.colorShiftKeyframeSlider.LabelText					= Localize.Param_ColorShift_67C643A7DF7D4F02B271877089093661;

			// The header above the four tone-curve sliders.
			this.toneCurveParameterHeader.Text							= Localize.ParamTitle_ToneCurve_7AB31A4B6FB44F97A9C1A0BAEF860015;

			// The shadow slider gets the Black text and the highlight slider gets the White text,
			// matching their designer labels Blacks and Whites.
			this.shadowKeyframeSlider.LabelText						= Localize.Param_Black_3940C8262B5B4482A7092C63B3C9D2BD;
			// The dark slider gets the Shadows text.
			this.darkKeyframeSlider.LabelText							= Localize.Param_Shadows_50857D6553584A2AB3ADA4B70D297F01;
			// The light slider gets the Lights text.
			this.lightKeyframeSlider.LabelText							= Localize.Param_Lights_9E2AAC31BDC445B398C03C8F55D354A0;
			// The highlight slider gets the White text.
			this.highlightKeyframeSlider.LabelText						= Localize.Param_White_5E271685FF134AD7B9867C20A69813D3;

			// The header above the three split-toning tones.
			this.toneParameterHeader.Text								= Localize.ParamTitle_SplitToning_BE2F651EF18844A6B626C6C2054308F5;
			// Param_Shadows, Param_Midtone and Param_Lights are each used both here and in the
			// spotlight tint sliders.
			this.shadowsKeyframeColorTone.LabelText					= Localize.Param_Shadows_50857D6553584A2AB3ADA4B70D297F01;
			// The middle tone gets the Midtone text.
			this.middleKeyframeColorTone.LabelText						= Localize.Param_Midtone_64F707D0501341D48473D0C999131F59;
			// The lights tone gets the Lights text.
			this.lightsKeyframeColorTone.LabelText						= Localize.Param_Lights_9E2AAC31BDC445B398C03C8F55D354A0;

			// The header above the three per-channel tones.
			this.channelColorParameterHeader.Text						= Localize.ParamTitle_Channel_F8ECAB6E71194D9DA96FBBEC5575E0D9;

			// The per-channel tones reuse the exposure, contrast and saturation texts of the basic
			// sliders.
			this.exExposureKeyframeColorTone.LabelText					= Localize.Param_Exposure_3F528B7952504406A8D10FF55431AE7B;
			// Reuses the contrast text.
			this.exContrastKeyframeColorTone.LabelText					= Localize.Param_Contrast_BC1632530A2A4A61AB2E19DD41E810A9;
			// Reuses the saturation text.
			this.exSaturationKeyframeColorTone.LabelText				= Localize.Param_Saturation_1F3ABEAD78224E679DC1BD6CAC2B1240;

			// The header above the single denoise/sharpen slider.
			this.noiseParameterHeader.Text								= Localize.ParamTitle_DenoiseSharpen_2F16B44324904222A77DFE1608522782;
			// The group header and the slider share the same localised text, because the group
			// holds only this one slider.
			this.shaprenKeyframeSlider.LabelText						= Localize.ParamTitle_DenoiseSharpen_2F16B44324904222A77DFE1608522782;

			// The geometry header gets the Layout text, although its designer text is "Location".
			this.geometryParameterHeader.Text							= Localize.ParamTitle_Layout_9871325A666B4BAF8EB6763D57808FF1;
			// The scale slider's label.
			this.scaleKeyframeSlider.LabelText							= Localize.Param_Scale_FF8B1F6A07D54D0E9C48CA7D0F3EBB14;
			// The rotation vector's label.
			this.rotationKeyframeVector.LabelText						= Localize.Param_Rotation_ADBA798267784DB386E41BA2977D8180;
			// The translate vector gets the Shift text.
			this.translateKeyframeVector.LabelText						= Localize.Param_Shift_E208841256BA4CAFBA54135653665B68;
			// The border option gets the Border text.
			this.borderFillModeKeyframeOption.LabelText				= Localize.Param_Border_1306EFF8092F4437AC320A1D1D8AC178;

			// The header above the four vignette editors.
			this.vignetteParameterHeader.Text							= Localize.ParamTitle_Vignette_4433389B16CC4B21B1DED4EA9E3130A8;
			// The vignette angle slider's label.
			this.vignetteAngleKeyframeSlider.LabelText				= Localize.Param_Angle_415C963E6D8147D28BA9527A7C42E799;
			// The shapness slider gets the Sharpness text.
			this.vignetteShapnessKeyframeSlider.LabelText				= Localize.Param_Sharpness_6565F4E1F626472E847841AC02FB4B19;
			// Both aspect-ratio sliders, vignette and spotlight, use Param_AspectRatio.
			this.vigneteParKeyframeSlider.LabelText					= Localize.Param_AspectRatio_93AB1FB57A694BB98A037F172C03E411;
			// The vignette center vector gets the Center text.
			this.vignetteCenterKeyframeVector.LabelText				= Localize.Param_Center_22E7366F8A6A43AB90773E2D6E8EDEAD;

			// The outer spotlight header.
			this.spotlightParameterHeader.Text							= Localize.ParamTitle_Spotlight_82D829E9F92D475C82EA9EDB301D2FBB;
			// The spotlight basic header gets the BasicValues text.
			this.spotlightBasicParameterHeader.Text					= Localize.ParamTitle_BasicValues_15C34ABBEA1F4B63845AD08933459618;
			// The spotlight color tone's label.
			this.spotlightColorKeyframeColorTone.LabelText				= Localize.Param_Color_1A5D03B6616D4F28AC04828841F4A00A;
			// The spot size slider's label.
			this.spotlightSizeKeyframeSlider.LabelText					= Localize.Param_SpotSize_D909E09CA84E480B8F8B991EE7974D4A;
			// The diffusion slider's label.
			this.spotlightDiffusionKeyframeSlider.LabelText			= Localize.Param_Diffusion_32C1C9E888E34C47B1A0A15074E2BF2B;

			// The spotlight location header gets the Location text.
			this.spotlightLocationParameterHeader.Text					= Localize.ParamTitle_Location_0E0893D5CEFA4B7DBA542F33E1E5B4FE;
			// Shares Param_Center with the vignette center vector.
			this.spotlightCenterKeyframeVector.LabelText				= Localize.Param_Center_22E7366F8A6A43AB90773E2D6E8EDEAD;
			// Shares Param_AspectRatio with the vignette aspect-ratio slider.
			this.spotlightParKeyframeSlider.LabelText					= Localize.Param_AspectRatio_93AB1FB57A694BB98A037F172C03E411;

			// Shares the tint title with tintKeyframeColorTone above.
			this.spotlightTintParameterHeader.Text						= Localize.ParamTitle_Tint_24FDA80BF8C04835B450C4456D874896;
			// The darkening slider's label.
			this.spotlightDarkeningKeyframeSlider.LabelText			= Localize.Param_Darkening_C0B958BB00334D9E9280BFFC25D84ED3;
			// The spotlight shadows slider reuses Param_Shadows.
			this.spotlightTintShadowsKeyframeSlider.LabelText			= Localize.Param_Shadows_50857D6553584A2AB3ADA4B70D297F01;
			// The spotlight middles slider reuses Param_Midtone.
			this.spotlightTintMiddlesKeyframeSlider.LabelText			= Localize.Param_Midtone_64F707D0501341D48473D0C999131F59;
			// The spotlight lights slider reuses Param_Lights.
			this.spotlightTintLightsKeyframeSlider.LabelText			= Localize.Param_Lights_9E2AAC31BDC445B398C03C8F55D354A0;

			// tooltips

			this.whitePointKeyframeColorTone.SetPipetteTooltipText(Localize.ToolTip_WhiteBalancePipette_87C22F466769437F89409AC7CB30C477);
		}
        #endregion

		// Effect Setup

		#region Effect Setup

		private void SetupEffectControls()
		{
			// Adds the border items with localised captions; like this whole method it runs once
			// for each EndInit outside design mode.
			this.SetupBorderOptions();

			// Black serves as the neutral value for the three per-channel controls. For these
			// controls, zero on each of red, green and blue counts as the unchanged setting.
			this.exExposureKeyframeColorTone.NeutralRGBAValue	= RGBA32f.Black;
			// The same black value is used for all three per-channel tones.
			this.exContrastKeyframeColorTone.NeutralRGBAValue	= RGBA32f.Black;
			// The third of the three per-channel tones.
			this.exSaturationKeyframeColorTone.NeutralRGBAValue	= RGBA32f.Black;
		}

		/// <summary>
		/// Runs on every idle pass. While the service exists and ProcessingEnabled is true, every
		/// control is refreshed and enabled. Otherwise every control is disabled, so the panel
		/// follows the processing switch without a dedicated event.
		/// </summary>
		private void OnEffectParamModified()
		{
			// The && short-circuits, so ProcessingEnabled is read only when a service is linked.
			if (this.MercalliMediaService != null && this.MercalliMediaService.ProcessingEnabled)
			{
				// Update is the editor's own refresh, called once per editor on every idle pass
				// while processing is enabled.
				foreach (IInstantKeyframeControl control in this.KeyframeControls)
				{
					// The refresh comes before enabling, so a control never becomes editable while
					// it still shows stale values.
					control.Update();
					// Enabled is set again on every pass, even when it is already true.
					control.Enabled = true;
				}
			}
			else
			{
				// Covers both a missing service and processing switched off.
				foreach (IInstantKeyframeControl control in this.KeyframeControls)
				{
					// Disabled editors are not refreshed, so they keep the values from their last
					// update.
					control.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Each item pairs a localised caption with a MercalliParam border-fill value.
		/// </summary>
		private void SetupBorderOptions()
		{
			// The third constructor argument is null for all three items.
			CommonItem itemSolid	= new CommonItem(Localize.Combobox_Solid_8D8650BDBA644688A6DE9E6B52DBB250,		MercalliParam.BorderFill_Off,		null);
			// Reflect maps to MercalliParam.BorderFill_Reflect.
			CommonItem itemReflect	= new CommonItem(Localize.Combobox_Reflect_F5996D432D684876BA2470DE22CFD2F4,	MercalliParam.BorderFill_Reflect,	null);
			// Replicate maps to MercalliParam.BorderFill_Replicate.
			CommonItem itemReplica	= new CommonItem(Localize.Combobox_Replicate_8A92CCB4AEB54B5092A3753160B35BF9,	MercalliParam.BorderFill_Replicate,	null);

			// The neutral value is BorderFill_Off, which is the value behind the "Solid" item.
			this.borderFillModeKeyframeOption.NeutralValue	= MercalliParam.BorderFill_Off;
			// The items are shown in the order Solid, Replicate, Reflect. This differs from the
			// order they are built in above. Each item carries its own MercalliParam value, so
			// selection depends on that value rather than on the list position.
			this.borderFillModeKeyframeOption.Items.AddRange(new CommonItem[]
				{
					itemSolid,
					itemReplica,
					itemReflect,
				});
		}
        #endregion

		// Event Handling

		#region Event Handling

		private void Application_Idle(object sender, EventArgs e)
		{
			// Idle work is skipped while between BeginInit and EndInit. It is also skipped until a
			// MediaProperty is linked, so controls keep their current enabled state until a media
			// source exists.
			if (this.Initialized)
			{
				// OnEffectParamModified itself checks MercalliMediaService for null, so only
				// MediaProperty is checked here.
				if (this.MediaProperty != null)
				{
					// With MediaProperty linked but no MercalliMediaService, OnEffectParamModified
					// disables every keyframe control.
					this.OnEffectParamModified();
				}
			}
		}
		#endregion
	}
}
