/*
 * Edits one RGBA colour of a keyframe through up to six rows, each a label, slider and number
 * field bound to one colour element, alongside a colour picker, a screen pipette and a reset
 * button. An edit passes through SetCurrentRGBA or SetCurrentHSVA, is written to the keyframe
 * through the service cast to ValueEditor, then refreshes the other rows, the swatch and the
 * neutral styling. Update reads the keyframe back when its ModifyCount moves, and the media
 * property's time and playing events call it. DisableNotifyCount, raised around each programmatic
 * refresh, stops the rows' change events from coming back as edits.
 */
using System;
using System.Windows.Forms;
using melveLia.UI.Controls;
using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr;
using System.Drawing;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.MediaClr.Krypton;
using System.Drawing.Imaging;
using System.Drawing.Design;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using melveLia.pSystemClr;

namespace melveLia.MedullaClr.MediaClr.KryptonEx
{
    /// <summary>
    /// Implements ISupportInitialize so designer code can bracket its property assignments with
    /// BeginInit and EndInit. The members in the IInstantKeyframeControl region (Enabled, Register,
    /// Unregister and both Update overloads) serve the keyframe interfaces.
    /// </summary>
    public class InstantKeyframeColorToneControl : 
        System.Windows.Forms.UserControl, System.ComponentModel.ISupportInitialize, 
        IInstantKeyframeControl, IInstantKeyframeElement
    {
        /// <summary>
        /// True outside a BeginInit/EndInit pair. While false, element setters skip rebuilding and
        /// event handlers ignore input, so designer code can assign properties in any order.
        /// </summary>
        private bool Initialized = true;

        /// <summary>
        /// Nesting counter. While above zero, the ValueChanged and SelectedColorChanged handlers
        /// ignore events. This keeps the control from writing its own programmatic updates back to
        /// the keyframe.
        /// </summary>
        private int DisableNotifyCount;
        /// <summary>
        /// Starts at the largest uint so the first Update sees a change and reads the keyframe,
        /// whatever ModifyCount the service reports.
        /// </summary>
        private uint LastModifyCount = uint.MaxValue;

        // Common
        private IInstantManager RegisteredManager;
        /// <summary>
        /// Parallel arrays. Index i of ElementTypes, SliderTrackStyles, NumericUpDownCtrls,
        /// SliderCtrls and LabelCtrls all describe row i of the value table. All five must stay the
        /// same length (six).
        /// </summary>
        private ElementType[] ElementTypes;
        /// <summary>
        /// Per-row gradient choice, read by valueSlider_AskTrackInnerBrush through
        /// GetSliderTrackStyle. It is independent of ElementTypes, so a row can draw a hue track
        /// while it edits red.
        /// </summary>
        private SliderTrackStyleType[] SliderTrackStyles;
        /// <summary>
        /// Number fields hold display units (degrees for hue, percent otherwise). Their
        /// ValueChanged events all go to colorValueNumericUpDown_ValueChanged, which finds the
        /// row's element from the field's Tag.
        /// </summary>
        private KryptonNumericUpDown[] NumericUpDownCtrls;
        /// <summary>
        /// Every slider raises the same colorValueValueSlider_ValueChanged and
        /// valueSlider_AskTrackInnerBrush handlers, which tell rows apart only by Tag and by
        /// position in this array.
        /// </summary>
        private ValueSliderControl[] SliderCtrls;
        /// <summary>
        /// Label texts set by the designer are overwritten by BuildElementControls with
        /// GetLabelText for the row's element type.
        /// </summary>
        private KryptonLabel[] LabelCtrls;

        /// <summary>
        /// Exists only while the pipette runs. OpenColorToolTip creates it, CloseColorToolTip
        /// disposes it and sets it back to null, and UpdateColorToolTip does nothing while it is
        /// null.
        /// </summary>
        private ToolTip ColorToolTip;

        /// <summary>
        /// Desktop snapshot that the pipette samples. It is created or refreshed when sampling
        /// starts and disposed when sampling ends or the control is disposed.
        /// </summary>
        private DesktopBitmap PipetteBitmap;        

        // Value
        private bool NeutralState;
        /// <summary>
        /// RGBA and HSVA hold the same colour in two forms. Change them only through SetCurrentRGBA
        /// or SetCurrentHSVA so the two stay in step and NeutralState is recomputed.
        /// </summary>
        private RGBA32f RGBA;
        /// <summary>
        /// Components are in 0..1. The display multiplies H by 360 and S and V by 100, and
        /// CombineColorValue divides by the same factors on the way back.
        /// </summary>
        private HSVA32f HSVA;

        // Public properties

        private IMediaKeyframeInstantEditorService mInstantEditorService;
        /// <summary>
        /// Changed only through MediaProperty, whose setter moves the event subscriptions along
        /// with the field.
        /// </summary>
        private MediaPropertyComponent mMediaProperty;

        /// <summary>
        /// The colour treated as "no change". EndInit and Reset load it as the current colour, and
        /// AfterCurrentColorChanged compares against it to set NeutralState.
        /// </summary>
        private RGBA32f mNeutralRGBAValue = RGBA32f.White;

        /// <summary>
        /// Maximal pins HSV value to 1 in AfterCurrentColorChanged. Standard and Linear leave the
        /// colour as edited.
        /// </summary>
        private ElementBehavior mBrightness_Behavior = ElementBehavior.Standard;
        /// <summary>
        /// Reset writes the neutral colour to the keyframe while sampling and writes RGBA back on
        /// abort. The other values change nothing when sampling starts.
        /// </summary>
        private ColorPipetteBeginBehavior mPipetteBeginBehavior = ColorPipetteBeginBehavior.Standard;
        /// <summary>
        /// UseDefaultIfNoSaturation makes a grey pipette sample fall back to NeutralColor. The
        /// other values use the sample as it is.
        /// </summary>
        private ColorInterpretationBehavior mColorInterpretation_Behavior = ColorInterpretationBehavior.Standard;

        /// <summary>
        /// Written only through the private Neutralized setter, which UpdateValueCtrlState calls.
        /// </summary>
        private TripleBoolean mNeutralized;
        /// <summary>
        /// When true, UpdateViewControls shows a neutral colour as the Transparent hatch swatch
        /// rather than as the neutral colour.
        /// </summary>
        private bool mHideNeutralColorButton = true;

        // Other Properties

        private Color PipetteColor;
        /// <summary>
        /// Offset added to the mouse's screen position before sampling or hit testing. It moves the
        /// sample point from the cursor position to the pipette tip.
        /// </summary>
        private Point PickerHotSpot;
        /// <summary>
        /// Set to Standard at each pipette start and switched by pipetteTimer_Tick while Alt is
        /// held. It is applied to the sample through EditColor for preview, cursor and commit.
        /// </summary>
        private ColorEditBehavior PipetteColorBehavior;

        /// <summary>
        /// InitializeComponent must run first, since it creates the child controls collected into
        /// the arrays below. All six rows start as Unknown with no track style. Initialized starts
        /// true, so properties set without a BeginInit/EndInit pair rebuild the rows at once.
        /// </summary>
        public InstantKeyframeColorToneControl()
        {
            InitializeComponent();

            // Placeholder colour (opaque yellow) until EndInit replaces it with the neutral value.
            RGBA.A = 1;
            RGBA.R = RGBA.G = 1;
            RGBA.B = 0;
            // HSVA is derived directly here rather than through SetCurrentRGBA. NeutralState
            // therefore stays false and Brightness_Behavior is not applied to this placeholder.
            HSVA = RGBA.ToHSVA32f();

            // Six entries fix the row count. Every loop over the rows uses ElementTypes.Length as
            // its bound for the other arrays as well.
            ElementTypes = new ElementType[] {
                ElementType.Unknown,
                ElementType.Unknown,
                ElementType.Unknown,
                ElementType.Unknown,
                ElementType.Unknown,
                ElementType.Unknown,
            };
            SliderTrackStyles = new SliderTrackStyleType[] {
                SliderTrackStyleType.None,
                SliderTrackStyleType.None,
                SliderTrackStyleType.None,
                SliderTrackStyleType.None,
                SliderTrackStyleType.None,
                SliderTrackStyleType.None,
            };

            // These arrays can only be built after InitializeComponent, because the designer
            // fields are null before it runs.
            NumericUpDownCtrls = new KryptonNumericUpDown[] {
                e0NumericUpDown,
                e1NumericUpDown,
                e2NumericUpDown,
                e3NumericUpDown,
                e4NumericUpDown,
                e5NumericUpDown
            };

            SliderCtrls = new ValueSliderControl[] {
                e0ValueSlider,
                e1ValueSlider,
                e2ValueSlider,
                e3ValueSlider,
                e4ValueSlider,
                e5ValueSlider
            };

            // Index order matches the table rows that InitializeComponent places e0 to e5 in.
            LabelCtrls = new KryptonLabel[] {
                e0Label,
                e1Label,
                e2Label,
                e3Label,
                e4Label,
                e5Label
            };
        }

        #region Initialization / Disposing

        /// <summary>
        /// Called from Dispose(true). Setting InstantEditorService and MediaProperty to null runs
        /// their setters, which clear the gadget's links and unsubscribe the media events. With
        /// SliderCtrls null, OnEnabledChanged skips its loop afterwards.
        /// </summary>
        private void PrvDispose()
        {
            ClosePipetteBitmap();

            NumericUpDownCtrls = null;
            SliderCtrls = null;
            LabelCtrls = null;

            InstantEditorService = null;
            MediaProperty = null;
        }

        /// <summary>
        /// Designer code calls this before assigning properties. Until EndInit, element setters
        /// only store their values, and the media handlers skip Update.
        /// </summary>
        public void BeginInit()
        {
            Initialized = false;
        }

        /// <summary>
        /// Builds the rows once from the final element types. Outside the designer it also loads
        /// the neutral colour and refreshes every view. It neither reads nor writes the keyframe.
        /// Reading waits for the first Update.
        /// </summary>
        public void EndInit()
        {
            // Labels, visibility and Tags must be set before the value controls are filled. The
            // ValueChanged handlers read the element type from Tag.
            BuildElementControls();

            if (!this.DesignMode && !melveLia.MedullaClr.Medulla.IsInDesigner)
            {
                // Since this format doenst work designer, only run this code if not in designer mode
                ReplaceAutoSize();
                // SetCurrentRGBA also applies Brightness_Behavior and sets NeutralState, which the
                // refreshes below read. With Maximal and a neutral colour below full brightness, V
                // is pinned to 1, so the panel starts out non-neutral.
                SetCurrentRGBA(NeutralRGBAValue);
                // These run while Initialized is still false, so the ValueChanged and
                // SelectedColorChanged events they raise are ignored by the handlers. Rows are
                // filled first, then the swatch, then the neutral styling and the Neutralized
                // flag.
                UpdateValueCtrls();
                UpdateViewControls();
                UpdateValueCtrlState();
            }

            // Set last so nothing done above is treated as user input.
            Initialized = true;
        }

        /// <summary>
        /// Null detaches the control. Update then returns at once, ApplyCurrentColor finds no
        /// ValueEditor and writes nothing, and Reset skips TimeInvariant.
        /// </summary>
        [DefaultValue(null)]
        [Category("Linking")]
        public IMediaKeyframeInstantEditorService InstantEditorService
        {
            get { return mInstantEditorService; }
            set 
            {
                mInstantEditorService = value;
                // The gadget shares the same service, so both always edit the same keyframe.
                this.instantKeyframeGadget.InstantEditorService = value;
            }
        }

        [DefaultValue(null)]
        [Category("Linking")]
        public MediaPropertyComponent MediaProperty
        {
            get { return mMediaProperty; }
            set 
            {
                // Assigning the same instance again must not subscribe twice.
                if (mMediaProperty != value)
                {
                    // The old source is unsubscribed before being replaced. Otherwise a discarded
                    // property would keep calling Update on this control.
                    if (mMediaProperty != null)
                    {
                        mMediaProperty.MediaTimeChanged -= new EventHandler(mMediaProperty_MediaTimeChanged);
                        mMediaProperty.PlayingChanged -= new EventHandler(mMediaProperty_PlayingChanged);
                    }
                    
                    mMediaProperty = value;
                    this.instantKeyframeGadget.MediaProperty = value;
                    
                    if (mMediaProperty != null)
                    {
                        mMediaProperty.MediaTimeChanged += new EventHandler(mMediaProperty_MediaTimeChanged);
                        mMediaProperty.PlayingChanged += new EventHandler(mMediaProperty_PlayingChanged);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the time handler, this one does not check Playing or Online. Starting or stopping
        /// playback therefore refreshes the panel once either way.
        /// </summary>
        void mMediaProperty_PlayingChanged(object sender, EventArgs e)
        {
            if (this.Initialized)
            {
                this.Update();
            }
        }

        /// <summary>
        /// Reads MediaProperty rather than sender. The handler stays attached only while
        /// MediaProperty is that same source, because the setter unsubscribes the old one.
        /// </summary>
        void mMediaProperty_MediaTimeChanged(object sender, EventArgs e)
        {
            // Skipped while playing or offline, so scrubbing refreshes the panel but playback does
            // not re-read the keyframe on every time step.
            if (this.Initialized && !MediaProperty.Playing && MediaProperty.Online)
            {
                this.Update();
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Forwards to the title label. "Text" is the value InitializeComponent gives it, which is
        /// why it is the designer default.
        /// </summary>
        [Category("Conf")]
        [DefaultValue("Text")]
        public string LabelText
        {
            get { return this.titleLabel.Text; }
            set { this.titleLabel.Text = value ; }
        }

        /// <summary>
        /// Forwards to the title label image. While the colour is neutral, UpdateValueCtrlState
        /// draws this image with the GrayScaleBlue effect.
        /// </summary>
        [Category("Conf")]
        [DefaultValue(null)]
        public Image LabelImage
        {
            get { return this.titleLabel.Values.Image; }
            set { this.titleLabel.Values.Image = value; }
        }

        /// <summary>
        /// Hidden from the property grid; NeutralColor is its editable form. Setting it neither
        /// recomputes NeutralState nor refreshes the panel. The next colour change or Reset picks
        /// it up.
        /// </summary>
        [Category("Conf")]
        [Browsable(false)]
        public RGBA32f NeutralRGBAValue
        {
            get { return mNeutralRGBAValue; }
            set { mNeutralRGBAValue = value; }
        }

        /// <summary>
        /// Designer-facing view of NeutralRGBAValue. Converting through Color can round each
        /// channel to 8 bits.
        /// </summary>
        [Category("Conf")]
        public Color NeutralColor
        {
            get { return NeutralRGBAValue.ToColor(); }
            set { NeutralRGBAValue = RGBA32f.FromColor(value); }
        }

        /// <summary>
        /// Designer reset for NeutralColor, paired by name with ShouldSerializeNeutralColor. Like
        /// the setter, it does not refresh the panel.
        /// </summary>
        public void ResetNeutralColor()
        {
            mNeutralRGBAValue = RGBA32f.White;
        }

        /// <summary>
        /// Only a non-white neutral colour is written to designer code. White is what
        /// ResetNeutralColor restores.
        /// </summary>
        private bool ShouldSerializeNeutralColor()
        {
            return mNeutralRGBAValue != RGBA32f.White;
        }

        /// <summary>
        /// Read only by UpdateViewControls, so a change shows at the next colour refresh.
        /// </summary>
        [Category("Conf")]
        [DefaultValue(true)]
        public bool HideNeutralColorButton
        {
            get { return mHideNeutralColorButton; }
            set { mHideNeutralColorButton = value; }
        }

        #region Element: [0]

        /// <summary>
        /// Assigning the current value again does nothing. A new value rebuilds labels, visibility
        /// and Tags at once when outside init, or waits for EndInit when inside it.
        /// </summary>
        [Category("Conf Element 0")]
        [DefaultValue(ElementType.Unknown)]
        public ElementType Element0
        {
            get { return ElementTypes[0]; }
            set
            {
                if (this.ElementTypes[0] != value)
                {
                    this.ElementTypes[0] = value;

                    if (this.Initialized)
                    {
                        // Rebuilds every row, not only row 0. BuildElementControls walks all six
                        // entries.
                        BuildElementControls();
                    }
                }
            }
        }

        /// <summary>
        /// These forward straight to the child control, so they are valid only after the
        /// constructor has built SliderCtrls.
        /// </summary>
        [DefaultValue(0)]
        [Category("Conf Element 0")]
        public int Element0_SliderMinimum
        {
            // The slider works in double, and the int cast in each getter truncates a fractional
            // bound toward zero.
            get { return (int)this.SliderCtrls[0].Minimum; }
            set { this.SliderCtrls[0].Minimum = value; }
        }

        /// <summary>
        /// SetSliderValue clamps to this bound. With the default of 10, a red of 50 percent shows
        /// at the end stop. A full range needs 100, or 360 for a hue row.
        /// </summary>
        [DefaultValue(10)]
        [Category("Conf Element 0")]
        public int Element0_SliderMaximum
        {
            get { return (int)this.SliderCtrls[0].Maximum; }
            set { this.SliderCtrls[0].Maximum = value; }
        }

        [DefaultValue(2)]
        [Category("Conf Element 0")]
        public int Element0_SliderLargeChange
        {
            get { return (int)this.SliderCtrls[0].LargeChange; }
            set { this.SliderCtrls[0].LargeChange = value; }
        }

        /// <summary>
        /// SetNumericUpDownValue clamps to this range, so narrowing it cuts off what the row can
        /// show without raising an error.
        /// </summary>
        [DefaultValue(0)]
        [Category("Conf Element 0")]
        public int Element0_NumericMinimum
        {
            get { return (int)this.NumericUpDownCtrls[0].Minimum; }
            set { this.NumericUpDownCtrls[0].Minimum = value; }
        }

        /// <summary>
        /// The default of 100 fits the percent rows. A hue row needs 360, or every hue above 100°
        /// shows as 100.
        /// </summary>
        [DefaultValue(100)]
        [Category("Conf Element 0")]
        public int Element0_NumericMaximum
        {
            get { return (int)this.NumericUpDownCtrls[0].Maximum; }
            set { this.NumericUpDownCtrls[0].Maximum = value; }
        }

        /// <summary>
        /// BuildElementControls overwrites this text with GetLabelText at EndInit and whenever an
        /// element type changes.
        /// </summary>
        [Category("Conf Element 0")]
        public string Element0_Label
        {
            get { return this.LabelCtrls[0].Text; }
            set { this.LabelCtrls[0].Text = value; }
        }

        /// <summary>
        /// Designer reset. "e0" is the text InitializeComponent gives the label.
        /// </summary>
        public void ResetElement0_Label()
        {
            this.LabelCtrls[0].Text = "e0";
        }

        /// <summary>
        /// Not serialised when the text is the designer default or equals the localised title for
        /// the element type. BuildElementControls rewrites the label from the type anyway, so
        /// saving it would only freeze one language.
        /// </summary>
        public bool ShouldSerializeElement0_Label()
        {
            return this.LabelCtrls[0].Text != "e0" && this.LabelCtrls[0].Text != this.GetLabelText(Element0);
        }

        /// <summary>
        /// Only changes how the track is drawn. The value mapping of the row is set by Element0,
        /// not by this style.
        /// </summary>
        [DefaultValue(SliderTrackStyleType.None)]
        [Category("Conf Element 0")]
        public SliderTrackStyleType Element0_SliderStyle
        {
            get { return this.SliderTrackStyles[0]; }
            set
            {
                if (this.SliderTrackStyles[0] != value)
                {
                    this.SliderTrackStyles[0] = value;

                    if (this.Initialized)
                    {
                        // The track brush is requested through AskTrackInnerBrush. Invalidating
                        // makes the slider ask again with the new style.
                        this.SliderCtrls[0].InvalidateTrack();
                    }
                }
            }
        }
        #endregion

        #region Element: [1]

        /// <summary>
        /// Row 1 counterpart of Element0. Any change outside init rebuilds all six rows.
        /// </summary>
        [DefaultValue(ElementType.Unknown)]
        [Category("Conf Element 1")]
        public ElementType Element1
        {
            get { return ElementTypes[1]; }
            set
            {
                if (this.ElementTypes[1] != value)
                {
                    this.ElementTypes[1] = value;

                    if (this.Initialized)
                    {
                        BuildElementControls();
                    }
                }
            }
        }

        [DefaultValue(0)]
        [Category("Conf Element 1")]
        public int Element1_SliderMinimum
        {
            get { return (int)this.SliderCtrls[1].Minimum; }
            set { this.SliderCtrls[1].Minimum = value; }
        }

        [DefaultValue(10)]
        [Category("Conf Element 1")]
        public int Element1_SliderMaximum
        {
            // Same clamping rule as row 0: a hue row on this slider needs 360 to reach the whole
            // circle.
            get { return (int)this.SliderCtrls[1].Maximum; }
            set { this.SliderCtrls[1].Maximum = value; }
        }

        [DefaultValue(2)]
        [Category("Conf Element 1")]
        public int Element1_SliderLargeChange
        {
            get { return (int)this.SliderCtrls[1].LargeChange; }
            set { this.SliderCtrls[1].LargeChange = value; }
        }

        [DefaultValue(0)]
        [Category("Conf Element 1")]
        public int Element1_NumericMinimum
        {
            get { return (int)this.NumericUpDownCtrls[1].Minimum; }
            set { this.NumericUpDownCtrls[1].Minimum = value; }
        }

        [DefaultValue(100)]
        [Category("Conf Element 1")]
        public int Element1_NumericMaximum
        {
            // As for row 0, the default of 100 cuts hue values above 100° in this field.
            get { return (int)this.NumericUpDownCtrls[1].Maximum; }
            set { this.NumericUpDownCtrls[1].Maximum = value; }
        }

        [Category("Conf Element 1")]
        public string Element1_Label
        {
            get { return this.LabelCtrls[1].Text; }
            set { this.LabelCtrls[1].Text = value; }
        }

        public void ResetElement1_Label()
        {
            this.LabelCtrls[1].Text = "e1";
        }

        /// <summary>
        /// Same rule as row 0: neither "e1" nor the localised title for the row's type is saved.
        /// </summary>
        public bool ShouldSerializeElement1_Label()
        {
            return this.LabelCtrls[1].Text != "e1" && this.LabelCtrls[1].Text != this.GetLabelText(Element1);
        }

        [DefaultValue(SliderTrackStyleType.None)]
        [Category("Conf Element 1")]
        public SliderTrackStyleType Element1_SliderStyle
        {
            get { return this.SliderTrackStyles[1]; }
            set
            {
                if (this.SliderTrackStyles[1] != value)
                {
                    this.SliderTrackStyles[1] = value;

                    if (this.Initialized)
                    {
                        this.SliderCtrls[1].InvalidateTrack();
                    }
                }
            }
        }
        #endregion

        #region Element: [2]

        /// <summary>
        /// Row 2 counterpart of Element0. Any change outside init rebuilds all six rows.
        /// </summary>
        [DefaultValue(ElementType.Unknown)]
        [Category("Conf Element 2")]
        public ElementType Element2
        {
            get { return ElementTypes[2]; }
            set
            {
                if (this.ElementTypes[2] != value)
                {
                    this.ElementTypes[2] = value;

                    if (this.Initialized)
                    {
                        BuildElementControls();
                    }
                }
            }
        }

        [DefaultValue(0)]
        [Category("Conf Element 2")]
        public int Element2_SliderMinimum
        {
            get { return (int)this.SliderCtrls[2].Minimum; }
            set { this.SliderCtrls[2].Minimum = value; }
        }

        [DefaultValue(10)]
        [Category("Conf Element 2")]
        public int Element2_SliderMaximum
        {
            get { return (int)this.SliderCtrls[2].Maximum; }
            set { this.SliderCtrls[2].Maximum = value; }
        }

        [DefaultValue(2)]
        [Category("Conf Element 2")]
        public int Element2_SliderLargeChange
        {
            get { return (int)this.SliderCtrls[2].LargeChange; }
            set { this.SliderCtrls[2].LargeChange = value; }
        }

        [DefaultValue(0)]
        [Category("Conf Element 2")]
        public int Element2_NumericMinimum
        {
            get { return (int)this.NumericUpDownCtrls[2].Minimum; }
            set { this.NumericUpDownCtrls[2].Minimum = value; }
        }

        [DefaultValue(100)]
        [Category("Conf Element 2")]
        public int Element2_NumericMaximum
        {
            get { return (int)this.NumericUpDownCtrls[2].Maximum; }
            set { this.NumericUpDownCtrls[2].Maximum = value; }
        }

        [Category("Conf Element 2")]
        public string Element2_Label
        {
            get { return this.LabelCtrls[2].Text; }
            set { this.LabelCtrls[2].Text = value; }
        }

        public void ResetElement2_Label()
        {
            this.LabelCtrls[2].Text = "e2";
        }

        public bool ShouldSerializeElement2_Label()
        {
            // Same rule as row 0, with "e2" as the designer text.
            return this.LabelCtrls[2].Text != "e2" && this.LabelCtrls[2].Text != this.GetLabelText(Element2);
        }

        [DefaultValue(SliderTrackStyleType.None)]
        [Category("Conf Element 2")]
        public SliderTrackStyleType Element2_SliderStyle
        {
            get { return this.SliderTrackStyles[2]; }
            set
            {
                if (this.SliderTrackStyles[2] != value)
                {
                    this.SliderTrackStyles[2] = value;

                    if (this.Initialized)
                    {
                        this.SliderCtrls[2].InvalidateTrack();
                    }
                }
            }
        }
        #endregion

        #region Element: [3]

        /// <summary>
        /// Row 3 counterpart of Element0. Any change outside init rebuilds all six rows.
        /// </summary>
        [DefaultValue(ElementType.Unknown)]
        [Category("Conf Element 3")]
        public ElementType Element3
        {
            get { return ElementTypes[3]; }
            set
            {
                if (this.ElementTypes[3] != value)
                {
                    this.ElementTypes[3] = value;

                    if (this.Initialized)
                    {
                        BuildElementControls();
                    }
                }
            }
        }

        [DefaultValue(0)]
        [Category("Conf Element 3")]
        public int Element3_SliderMinimum
        {
            get { return (int)this.SliderCtrls[3].Minimum; }
            set { this.SliderCtrls[3].Minimum = value; }
        }

        [DefaultValue(10)]
        [Category("Conf Element 3")]
        public int Element3_SliderMaximum
        {
            get { return (int)this.SliderCtrls[3].Maximum; }
            set { this.SliderCtrls[3].Maximum = value; }
        }

        [DefaultValue(2)]
        [Category("Conf Element 3")]
        public int Element3_SliderLargeChange
        {
            get { return (int)this.SliderCtrls[3].LargeChange; }
            set { this.SliderCtrls[3].LargeChange = value; }
        }

        [DefaultValue(0)]
        [Category("Conf Element 3")]
        public int Element3_NumericMinimum
        {
            get { return (int)this.NumericUpDownCtrls[3].Minimum; }
            set { this.NumericUpDownCtrls[3].Minimum = value; }
        }

        [DefaultValue(100)]
        [Category("Conf Element 3")]
        public int Element3_NumericMaximum
        {
            get { return (int)this.NumericUpDownCtrls[3].Maximum; }
            set { this.NumericUpDownCtrls[3].Maximum = value; }
        }

        [Category("Conf Element 3")]
        public string Element3_Label
        {
            get { return this.LabelCtrls[3].Text; }
            set { this.LabelCtrls[3].Text = value; }
        }

        public void ResetElement3_Label()
        {
            this.LabelCtrls[3].Text = "e3";
        }

        public bool ShouldSerializeElement3_Label()
        {
            // Same rule as row 0, with "e3" as the designer text.
            return this.LabelCtrls[3].Text != "e3" && this.LabelCtrls[3].Text != this.GetLabelText(Element3);
        }

        [DefaultValue(SliderTrackStyleType.None)]
        [Category("Conf Element 3")]
        public SliderTrackStyleType Element3_SliderStyle
        {
            get { return this.SliderTrackStyles[3]; }
            set
            {
                if (this.SliderTrackStyles[3] != value)
                {
                    this.SliderTrackStyles[3] = value;

                    if (this.Initialized)
                    {
                        this.SliderCtrls[3].InvalidateTrack();
                    }
                }
            }
        }
        #endregion

        #region Element: [4]

        /// <summary>
        /// Row 4 counterpart of Element0. Any change outside init rebuilds all six rows.
        /// </summary>
        [DefaultValue(ElementType.Unknown)]
        [Category("Conf Element 4")]
        public ElementType Element4
        {
            get { return ElementTypes[4]; }
            set
            {
                if (this.ElementTypes[4] != value)
                {
                    this.ElementTypes[4] = value;

                    if (this.Initialized)
                    {
                        BuildElementControls();
                    }
                }
            }
        }

        [DefaultValue(0)]
        [Category("Conf Element 4")]
        public int Element4_SliderMinimum
        {
            get { return (int)this.SliderCtrls[4].Minimum; }
            set { this.SliderCtrls[4].Minimum = value; }
        }

        [DefaultValue(10)]
        [Category("Conf Element 4")]
        public int Element4_SliderMaximum
        {
            get { return (int)this.SliderCtrls[4].Maximum; }
            set { this.SliderCtrls[4].Maximum = value; }
        }

        [DefaultValue(2)]
        [Category("Conf Element 4")]
        public int Element4_SliderLargeChange
        {
            get { return (int)this.SliderCtrls[4].LargeChange; }
            set { this.SliderCtrls[4].LargeChange = value; }
        }

        [DefaultValue(0)]
        [Category("Conf Element 4")]
        public int Element4_NumericMinimum
        {
            get { return (int)this.NumericUpDownCtrls[4].Minimum; }
            set { this.NumericUpDownCtrls[4].Minimum = value; }
        }

        [DefaultValue(100)]
        [Category("Conf Element 4")]
        public int Element4_NumericMaximum
        {
            get { return (int)this.NumericUpDownCtrls[4].Maximum; }
            set { this.NumericUpDownCtrls[4].Maximum = value; }
        }

        [Category("Conf Element 4")]
        public string Element4_Label
        {
            get { return this.LabelCtrls[4].Text; }
            set { this.LabelCtrls[4].Text = value; }
        }

        public void ResetElement4_Label()
        {
            this.LabelCtrls[4].Text = "e4";
        }

        public bool ShouldSerializeElement4_Label()
        {
            // Same rule as row 0, with "e4" as the designer text.
            return this.LabelCtrls[4].Text != "e4" && this.LabelCtrls[4].Text != this.GetLabelText(Element4);
        }

        [DefaultValue(SliderTrackStyleType.None)]
        [Category("Conf Element 4")]
        public SliderTrackStyleType Element4_SliderStyle
        {
            get { return this.SliderTrackStyles[4]; }
            set
            {
                if (this.SliderTrackStyles[4] != value)
                {
                    this.SliderTrackStyles[4] = value;

                    if (this.Initialized)
                    {
                        this.SliderCtrls[4].InvalidateTrack();
                    }
                }
            }
        }
        #endregion

        #region Element: [5]

        /// <summary>
        /// Row 5 counterpart of Element0. Any change outside init rebuilds all six rows.
        /// </summary>
        [DefaultValue(ElementType.Unknown)]
        [Category("Conf Element 5")]
        public ElementType Element5
        {
            get { return ElementTypes[5]; }
            set
            {
                if (this.ElementTypes[5] != value)
                {
                    this.ElementTypes[5] = value;

                    if (this.Initialized)
                    {
                        BuildElementControls();
                    }
                }
            }
        }

        [DefaultValue(0)]
        [Category("Conf Element 5")]
        public int Element5_SliderMinimum
        {
            get { return (int)this.SliderCtrls[5].Minimum; }
            set { this.SliderCtrls[5].Minimum = value; }
        }

        [DefaultValue(10)]
        [Category("Conf Element 5")]
        public int Element5_SliderMaximum
        {
            get { return (int)this.SliderCtrls[5].Maximum; }
            set { this.SliderCtrls[5].Maximum = value; }
        }

        [DefaultValue(2)]
        [Category("Conf Element 5")]
        public int Element5_SliderLargeChange
        {
            get { return (int)this.SliderCtrls[5].LargeChange; }
            set { this.SliderCtrls[5].LargeChange = value; }
        }

        [DefaultValue(0)]
        [Category("Conf Element 5")]
        public int Element5_NumericMinimum
        {
            get { return (int)this.NumericUpDownCtrls[5].Minimum; }
            set { this.NumericUpDownCtrls[5].Minimum = value; }
        }

        [DefaultValue(100)]
        [Category("Conf Element 5")]
        public int Element5_NumericMaximum
        {
            get { return (int)this.NumericUpDownCtrls[5].Maximum; }
            set { this.NumericUpDownCtrls[5].Maximum = value; }
        }

        [Category("Conf Element 5")]
        public string Element5_Label
        {
            get { return this.LabelCtrls[5].Text; }
            set { this.LabelCtrls[5].Text = value; }
        }

        public void ResetElement5_Label()
        {
            this.LabelCtrls[5].Text = "e5";
        }

        public bool ShouldSerializeElement5_Label()
        {
            // Same rule as row 0, with "e5" as the designer text.
            return this.LabelCtrls[5].Text != "e5" && this.LabelCtrls[5].Text != this.GetLabelText(Element5);
        }

        [DefaultValue(SliderTrackStyleType.None)]
        [Category("Conf Element 5")]
        public SliderTrackStyleType Element5_SliderStyle
        {
            get { return this.SliderTrackStyles[5]; }
            set
            {
                if (this.SliderTrackStyles[5] != value)
                {
                    this.SliderTrackStyles[5] = value;

                    if (this.Initialized)
                    {
                        this.SliderCtrls[5].InvalidateTrack();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Takes effect at the next colour change through AfterCurrentColorChanged. Setting it does
        /// not adjust the current colour.
        /// </summary>
        [DefaultValue(ElementBehavior.Standard)]
        [Category("Conf Behavior")]
        public ElementBehavior Brightness_Behavior
        {
            get { return mBrightness_Behavior; }
            set { mBrightness_Behavior = value; }
        }

        /// <summary>
        /// Read when sampling starts and again when sampling is aborted.
        /// </summary>
        [DefaultValue(ColorPipetteBeginBehavior.Standard)]
        [Category("Conf Behavior")]
        public ColorPipetteBeginBehavior PipetteBeginBehavior
        {
            get { return mPipetteBeginBehavior; }
            set { mPipetteBeginBehavior = value; }
        }

        /// <summary>
        /// Applied by the three-argument EditColor to every pipette preview, cursor choice and
        /// commit. It does not touch picker or row edits.
        /// </summary>
        [Category("Conf Behavior")]
        [DefaultValue(ColorInterpretationBehavior.Standard)]
        public ColorInterpretationBehavior ColorInterpretation_Behavior
        {
            get { return mColorInterpretation_Behavior; }
            set { mColorInterpretation_Behavior = value; }
        }

        /// <summary>
        /// The default of false matches pipetteButton.Visible = false in InitializeComponent.
        /// </summary>
        [Category("Conf Visible")]
        [DefaultValue(false)]
        public bool ColorPipetteVisible
        {
            get { return this.pipetteButton.Visible; }
            set { this.pipetteButton.Visible = value; }
        }

        /// <summary>
        /// When false, UpdateColorPickerImage and UpdateColorPickerToolTip skip their work, so the
        /// swatch image and its tooltip go stale until it is shown again.
        /// </summary>
        [DefaultValue(true)]
        [Category("Conf Visible")]
        public bool ColorPickerVisible
        {
            get { return this.colorPickerButton.Visible; }
            set { this.colorPickerButton.Visible = value; }
        }

        /// <summary>
        /// The private setter runs only from UpdateValueCtrlState. Equal values change nothing, so
        /// TouchState reaches the registered manager only on a real change.
        /// </summary>
        [Browsable(false)]
        public TripleBoolean Neutralized
        {
            get { return mNeutralized; }
            private set
            {
                if (mNeutralized != value)
                {
                    mNeutralized = value;
                    // The reset button shows no image while the colour is neutral, since there is
                    // nothing to reset.
                    this.resetButton.Values.Image = (value == TripleBoolean.True) ? null : MediaClr.KryptonEx.Properties.Resources.cross_small_circle16;

                    // Touch at manager
                    if (this.RegisteredManager != null)
                    {
                        this.RegisteredManager.TouchState();
                    }
                }
            }
        }

        /// <summary>
        /// Re-declared only to give the designer a default that matches the value set in
        /// InitializeComponent.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Padding), "0,0,0,1")]
        public new Padding Margin
        {
            get { return base.Margin; }
            set { base.Margin = value; }
        }

        /// <summary>
        /// Re-declared to give DimGray, set in InitializeComponent, as the designer default.
        /// UpdateColorPickerImage also uses it as the hatch colour of an empty swatch.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Color), "DimGray")]
        public new Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        /// <summary>
        /// Hidden from the designer because ReplaceAutoSize sets both sizes at run time from the
        /// preferred height.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new System.Drawing.Size MinimumSize
        {
            get { return base.MinimumSize; }
            set { base.MinimumSize = value; }
        }

        /// <summary>
        /// Set together with MinimumSize by ReplaceAutoSize, which fixes the height at run time.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new System.Drawing.Size MaximumSize
        {
            get { return base.MaximumSize; }
            set { base.MaximumSize = value; }
        }

        #endregion

        #region Interface IInstantKeyframeControl

        /// <summary>
        /// Explicit implementation forwarding to Control.Enabled. Changing it runs
        /// OnEnabledChanged, which switches the slider button styles.
        /// </summary>
        bool IInstantKeyframeControl.Enabled
        {
            get
            {
                return this.Enabled;
            }
            set
            {
                this.Enabled = value;
            }
        }

        /// <summary>
        /// Holds one manager. A second Register replaces the first. Neutralized reports changes to
        /// it through TouchState.
        /// </summary>
        public void Register(IInstantManager manager)
        {
            this.RegisteredManager = manager;
        }

        /// <summary>
        /// Clears the stored manager whichever manager is passed.
        /// </summary>
        public void Unregister(IInstantManager manager)
        {
            this.RegisteredManager = null;
        }

        /// <summary>
        /// The gadget is refreshed first. This overload never forces, so the value controls are
        /// re-read only if the keyframe's ModifyCount moved.
        /// </summary>
        public void Update()
        {
            instantKeyframeGadget.Update();
            Update(false);
        }

        /// <summary>
        /// force re-reads even when ModifyCount is unchanged, but the panel is still refreshed only
        /// if the read colour differs from RGBA. Example: last count 7 and the service reports 7,
        /// so nothing happens unless forced; a report of 8 or 6 reads the colour.
        /// </summary>
        public void Update(bool force)
        {
            // Without a service the control keeps its current colour and its LastModifyCount.
            if (this.InstantEditorService == null)
            {
                return;
            }

            // The service must also be a ValueEditor. Other implementations leave the panel
            // untouched.
            var valueEditorService = this.InstantEditorService as ValueEditor;
            if (valueEditorService == null)
            {
                return;
            }

            // A change in ModifyCount in either direction counts, not only an increase.
            var modifyCount = this.InstantEditorService == null ? 0 : this.InstantEditorService.ModifyCount;
            if (this.LastModifyCount != modifyCount || force)
            {
                // Recorded before reading, so a refresh that throws still leaves this count marked
                // as seen.
                this.LastModifyCount = modifyCount;

                try
                {
                    // Raised so the value controls set below do not trigger a write back to the
                    // keyframe.
                    this.DisableNotifyCount++;

                    // Stays Disabled when the service holds no RGBA value. The panel then shows
                    // that value instead of the previous colour.
                    var rgba = RGBA32f.Disabled;

                    if (RGBA32f.Contains(valueEditorService))
                    {
                        rgba.ReadFrom(valueEditorService);
                    }

                    // Equal values skip the refresh, so an unrelated keyframe edit does not reset
                    // the controls the user is working with.
                    if (this.RGBA != rgba)
                    {
                        this.SetCurrentRGBA(rgba);
                        UpdateValueCtrls();
                        UpdateViewControls();
                        UpdateValueCtrlState();
                    }
                }
                finally
                {
                    // The finally pairs the decrement with the increment even when a refresh
                    // throws, so the counter does not stay raised.
                    this.DisableNotifyCount--;
                }
            }
        }

        #endregion

        #region Color Lookup

        /// <summary>
        /// Colours from the picker or pipette arrive as 8-bit Color. They are converted before
        /// entering the float model.
        /// </summary>
        void SetCurrentColor(Color v)
        {
            SetCurrentRGBA(RGBA32f.FromColor(v));
        }

        /// <summary>
        /// RGB is the source here, and HSV is derived from it.
        /// </summary>
        void SetCurrentRGBA(RGBA32f v)
        {
            this.RGBA = v;
            this.HSVA = v.ToHSVA32f();
            AfterCurrentColorChanged();
        }

        /// <summary>
        /// HSV is the source here. This keeps the user's hue when saturation or brightness reaches
        /// zero, where converting back from RGB would lose it.
        /// </summary>
        void SetCurrentHSVA(HSVA32f v)
        {
            this.RGBA = RGBA32f.FromHSV(v);
            this.HSVA = v;
            AfterCurrentColorChanged();
        }

        /// <summary>
        /// value is in display units: degrees for hue (0 to 360) and percent (0 to 100) for every
        /// other element.
        /// </summary>
        private void EditCurrentColor(ElementType vt, float value)
        {
            // Unknown and unlisted values change nothing. AfterCurrentColorChanged then does not
            // run, and NeutralState keeps its value.
            switch (vt)
            {
                case ElementType.Unknown:
                    break;
                case ElementType.Hue:
                case ElementType.Saturation:
                case ElementType.Brightness:
                case ElementType.Luminance:
                    {
                        // The HSV path works on the stored HSVA, not on RGBA, so hue survives
                        // while saturation or value is zero.
                        var tmpHSVA = this.HSVA;

                        // With zero saturation a hue change would not alter the colour. Saturation
                        // is raised to 25% so moving the hue slider shows its effect.
                        if (vt == ElementType.Hue && tmpHSVA.S == 0)
                        {
                            tmpHSVA.S = 0.25f;
                        }

                        // Example: moving the hue slider to 120 on a grey of S = 0 and V = 0.5
                        // gives H = 1/3, S = 0.25 and V = 0.5, a dull green.
                        SetCurrentHSVA(CombineColorValue(tmpHSVA, vt, value));
                    }
                    break;
                case ElementType.Red:
                case ElementType.Green:
                case ElementType.Blue:
                case ElementType.Yellow:
                case ElementType.Cyan:
                case ElementType.Magenta:
                    // RGB and CMY elements are applied through RGBA. For grey colours the hue
                    // stored in HSVA is then recomputed from RGB.
                    SetCurrentRGBA(CombineColorValue(this.RGBA, vt, value));
                    break;
            }
        }

        /// <summary>
        /// Post-processing step for every colour change. It applies Brightness_Behavior and
        /// refreshes NeutralState.
        /// </summary>
        private void AfterCurrentColorChanged()
        {
            // A copy taken before the change, so RGBA is rebuilt only when the behaviour actually
            // altered HSVA.
            var tmpHSVA = this.HSVA;

            // Only Maximal changes anything here.
            switch (this.Brightness_Behavior)
            {
                case ElementBehavior.Maximal:
                    // With Maximal, brightness is pinned to full. A brightness slider value is
                    // overwritten on every edit.
                    this.HSVA.V = 1;
                    break;
            }

            if (tmpHSVA != this.HSVA)
            {
                // RGBA is rebuilt so that the pinned brightness reaches the colour written to the
                // keyframe. Example: red at H 0, S 1, V 0.4 becomes V 1, that is RGBA (1, 0, 0).
                this.RGBA = RGBA32f.FromHSV(this.HSVA);
            }

            // Squared RGB distance below 1e-6 counts as neutral. That allows about 0.001 on a
            // single channel (0.001² = 1e-6 is already outside), so 8-bit round trips through
            // Color stay neutral.
            this.NeutralState = RGBA32f.SquareDistanceRGB(this.RGBA, this.NeutralRGBAValue) < 1e-6f;
        }

        /// <summary>
        /// CMY is modelled as the colour half a turn around the hue circle. Its R, G and B channels
        /// are read as cyan, magenta and yellow. Example: pure red (1,0,0) has hue 0. Moving to hue
        /// 0.5 gives cyan (0,1,1), so red reads as Cyan 0, Magenta 100, Yellow 100.
        /// </summary>
        private static RGBA32f RGBtoCMY(RGBA32f v)
        {
            var tmp = v.ToHSVA32f();
            // Adding 0.5 can take H above 1, for example 0.7 to 1.2. The value is passed to
            // FromHSV without being reduced.
            tmp.H += 0.5f;
            return RGBA32f.FromHSV(tmp);
        }

        /// <summary>
        /// Inverse of RGBtoCMY. It turns back by half a turn, so a CMY edit lands on the matching
        /// RGB colour.
        /// </summary>
        private static RGBA32f CMYtoRGB(RGBA32f v)
        {
            var tmp = v.ToHSVA32f();
            // Subtracting 0.5 can make H negative, for example 0.2 to -0.3. It is passed to
            // FromHSV as it is.
            tmp.H -= 0.5f;
            return RGBA32f.FromHSV(tmp);
        }

        /// <summary>
        /// Returns the element in display units (hue in degrees, all else in percent). Unknown and
        /// unlisted types give 0.
        /// </summary>
        private static float ColorValueOf(RGBA32f v, ElementType vt)
        {
            switch (vt)
            {
                case ElementType.Unknown:
                    break;
                case ElementType.Hue:
                    return v.ToHSVA32f().H * 360;
                case ElementType.Saturation:
                    return v.ToHSVA32f().S * 100;
                case ElementType.Brightness:
                case ElementType.Luminance:
                    // Luminance is read as HSV value here, the same as Brightness.
                    return v.ToHSVA32f().V * 100;
                case ElementType.Red:
                    return v.R * 100;
                case ElementType.Green:
                    return v.G * 100;
                case ElementType.Blue:
                    return v.B * 100;
                case ElementType.Yellow:
                    // Yellow is carried in the B channel of the rotated colour, cyan in R and
                    // magenta in G.
                    return RGBtoCMY(v).B * 100;
                case ElementType.Cyan:
                    return RGBtoCMY(v).R * 100;
                case ElementType.Magenta:
                    return RGBtoCMY(v).G * 100;
                default:
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Inverse of ColorValueOf. value is divided back to 0..1, for example 50 becomes 0.5 for
        /// R, and hue 180 becomes 0.5.
        /// </summary>
        private static RGBA32f CombineColorValue(RGBA32f v, ElementType vt, float value)
        {
            // Unknown falls to default and returns v unchanged. The HSV cases convert RGB to HSV
            // and back, so a colour with zero saturation loses its hue; EditCurrentColor uses the
            // HSV overload for those types instead.
            switch (vt)
            {
                case ElementType.Hue:
                    var tmpH = v.ToHSVA32f();
                    tmpH.H = value / 360;
                    v = RGBA32f.FromHSV(tmpH);
                    break;
                case ElementType.Saturation:
                    var tmpS = v.ToHSVA32f();
                    tmpS.S = value / 100;
                    v = RGBA32f.FromHSV(tmpS);
                    break;
                case ElementType.Brightness:
                case ElementType.Luminance:
                    var tmpV = v.ToHSVA32f();
                    tmpV.V = value / 100;
                    v = RGBA32f.FromHSV(tmpV);
                    break;
                case ElementType.Red:
                    // No clamping happens here: a value of 150 would give R = 1.5. Only the
                    // controls' own ranges bound the input.
                    v.R = value / 100;
                    break;
                case ElementType.Green:
                    v.G = value / 100;
                    break;
                case ElementType.Blue:
                    v.B = value / 100;
                    break;
                case ElementType.Yellow:
                    // Example: for pure red, RGBtoCMY gives (0, 1, 1), and Yellow 50 sets its B to
                    // 0.5 before CMYtoRGB turns it back.
                    var cmyY = RGBtoCMY(v);
                    cmyY.B = value / 100;
                    v = CMYtoRGB(cmyY);
                    break;
                case ElementType.Magenta:
                    var cmyM = RGBtoCMY(v);
                    cmyM.G = value / 100;
                    v = CMYtoRGB(cmyM);
                    break;
                case ElementType.Cyan:
                    var cmyC = RGBtoCMY(v);
                    cmyC.R = value / 100;
                    v = CMYtoRGB(cmyC);
                    break;
                default:
                    break;
            }

            return v;
        }

        /// <summary>
        /// HSV overload used by EditCurrentColor. RGB and CMY types fall through unchanged.
        /// </summary>
        private static HSVA32f CombineColorValue(HSVA32f v, ElementType vt, float value)
        {
            switch (vt)
            {
                case ElementType.Hue:
                    v.H = value / 360;
                    break;
                case ElementType.Saturation:
                    v.S = value / 100;
                    break;
                case ElementType.Brightness:
                case ElementType.Luminance:
                    v.V = value / 100;
                    break;
                default:
                    break;
            }

            return v;
        }

        /// <summary>
        /// Channels are shown as rounded 0..255 for RGB, degrees for hue, and percent for S and V.
        /// Example: R = 0.5 gives 127.5, which Math.Round's default to-even rounding turns into
        /// 128.
        /// </summary>
        private static string ColorToolTipText(RGBA32f color)
        {
            var hsv = color.ToHSVA32f();
            // Example: pure red reads 255, 0, 0 on the RGB line and 0°, 100, 100 on the HSV line.
            const string formatTxt = "RGB: {0};  {1};  {2}\r\nHSV: {3}°;  {4};  {5}";

            return string.Format(formatTxt,
                (int)Math.Round(color.R * 255),
                (int)Math.Round(color.G * 255),
                (int)Math.Round(color.B * 255),
                (int)Math.Round(hsv.H * 360),
                (int)Math.Round(hsv.S * 100),
                (int)Math.Round(hsv.V * 100));
        }

        /// <summary>
        /// Color overload used for the picker swatch and the pipette sample, which are both 8-bit.
        /// </summary>
        private static string ColorToolTipText(Color color)
        {
            return ColorToolTipText(RGBA32f.FromColor(color));
        }

        /// <summary>
        /// HComplement takes the colour half a turn around the hue circle. It is chosen by holding
        /// Alt during the pipette.
        /// </summary>
        private enum ColorEditBehavior
        {
            Standard = 0,
            HComplement = 1,
        }

        /// <summary>
        /// Standard and unlisted values return color unchanged. For HComplement the 8-bit colour
        /// goes through float HSV and back to Color.
        /// </summary>
        private static Color EditColor(Color color, ColorEditBehavior bv)
        {
            switch (bv)
            {
                case InstantKeyframeColorToneControl.ColorEditBehavior.Standard:
                    break;
                case InstantKeyframeColorToneControl.ColorEditBehavior.HComplement:
                    var rgba = RGBA32f.FromColor(color);
                    var hsv = rgba.ToHSVA32f();
                    hsv.H += 0.5f;
                    color = RGBA32f.FromHSV(hsv).ToColor();
                    break;
                default:
                    break;
            }

            return color;
        }

        public enum ColorPipetteBeginBehavior
        {
            Standard = 0,
            /// <summary>
            /// Reset: StartColorPipetteProcess writes the neutral colour to the keyframe, and
            /// AbortColorPipetteProcess writes RGBA back.
            /// </summary>
            Reset = 1,
            // Named by the effect settings page (EffectSettingsControl); begins like Standard.
            Single = 2,
        }

        public enum ColorInterpretationBehavior
        {
            Standard = 0,
            /// <summary>
            /// UseDefaultIfNoSaturation: a pipette result with saturation under 0.001 becomes
            /// NeutralColor.
            /// </summary>
            UseDefaultIfNoSaturation = 1,
            // Named by the effect settings page (EffectSettingsControl); interpreted like Standard.
            TemperatureKelvin = 2,
        }

        public enum ElementBehavior
        {
            Standard = 0,
            /// <summary>
            /// Maximal: AfterCurrentColorChanged sets V to 1 after every colour change.
            /// </summary>
            Maximal = 1,
            // Named by the effect settings page (EffectSettingsControl); behaves like Standard.
            Linear = 2,
        }

        /// <summary>
        /// Applies the pipette behaviour first, then the interpretation. A nearly grey result can
        /// thus fall back to the neutral colour.
        /// </summary>
        private Color EditColor(Color color, ColorEditBehavior bv, ColorInterpretationBehavior ib)
        {
            // The saturation test runs on the complemented colour, not on the raw sample.
            var r = EditColor(color, bv);

            switch (ib)
            {
                case ColorInterpretationBehavior.UseDefaultIfNoSaturation:
                    var tmpColor = RGBA32f.FromColor(r);
                    var tmpHSV = tmpColor.ToHSVA32f();
                    // Saturation below 0.001 counts as grey. The neutral colour is used instead of
                    // the sampled grey.
                    if (tmpHSV.S < 1e-3) r = this.NeutralColor;
                    break;
                default:
                    break;
            }

            return r;
        }

        #endregion

        #region Value control builder

        /// <summary>
        /// Runs for all six rows. Rows set to Unknown are hidden rather than removed, so indexes
        /// stay fixed.
        /// </summary>
        void BuildElementControls()
        {
            for (int i = 0; i < this.ElementTypes.Length; i++)
            {
                SetupValueCtrl(this.ElementTypes[i], this.LabelCtrls[i], this.NumericUpDownCtrls[i], this.SliderCtrls[i]);
            }
        }

        /// <summary>
        /// Setups the value ctrl.
        /// </summary>
        /// <param name="vt">The vt.</param>
        /// <param name="label">The label.</param>
        /// <param name="numCtrl">The num ctrl.</param>
        /// <param name="sliderCtrl">The slider ctrl.</param>
        void SetupValueCtrl(
            ElementType vt, 
            ComponentFactory.Krypton.Toolkit.KryptonLabel label, 
            ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown numCtrl,
            melveLia.UI.Controls.ValueSliderControl sliderCtrl)
        {
            // Unknown hides the slider, number field and label together.
            sliderCtrl.Visible = vt != ElementType.Unknown;

            numCtrl.Visible = vt != ElementType.Unknown;

            // The ValueChanged handlers cast Tag back to ElementType, so every row must get a Tag
            // before any value change is handled.
            sliderCtrl.Tag = vt;
            numCtrl.Tag = vt;
            // This overwrites any designer label text with the localised title. An Unknown row
            // gets "?".
            label.Text = GetLabelText(vt);
            label.Visible = vt != ElementType.Unknown;
        }

        /// <summary>
        /// Clamped to the field's Minimum and Maximum first. NumericUpDown rejects values outside
        /// that range with an exception.
        /// </summary>
        void SetNumericUpDownValue(KryptonNumericUpDown ctrl, decimal value)
        {
            // Example: hue 359.6 written into a field with maximum 100 is stored as 100. Assigning
            // Value raises the field's ValueChanged when the value differs. That reaches
            // colorValueNumericUpDown_ValueChanged, which acts only when Initialized is true and
            // DisableNotifyCount is zero.
            value = Math.Min(value, ctrl.Maximum);
            value = Math.Max(value, ctrl.Minimum);
            ctrl.Value = value;
        }

        void SetNumericUpDownValue(KryptonNumericUpDown ctrl, float value)
        {
            // An explicit float to decimal conversion throws OverflowException for NaN, infinity
            // or values beyond decimal's range.
            SetNumericUpDownValue(ctrl, (decimal)value);
        }

        /// <summary>
        /// Clamped to the slider's range so values beyond it, such as hue near 360 on a shorter
        /// slider, show at the end stop.
        /// </summary>
        void SetSliderValue(ValueSliderControl ctrl, double value)
        {
            value = Math.Min(value, ctrl.Maximum);
            value = Math.Max(value, ctrl.Minimum);
            ctrl.Value = value;
        }

        /// <summary>
        /// A null control is skipped. UpdateValueCtrls passes null for the control the user is
        /// editing.
        /// </summary>
        void SetValueCtrl(ElementType vt, KryptonNumericUpDown numCtrl, melveLia.UI.Controls.ValueSliderControl sliderCtrl)
        {
            // HSV rows read the stored HSVA, so hue shows what the user set even on a grey colour.
            // RGB and CMY rows read RGBA. Unknown rows are not touched.
            switch (vt)
            {
                case ElementType.Hue:
                    // Example: HSVA.H = 0.5 puts 180 into both controls, each clamped to its own
                    // range.
                    if (sliderCtrl != null) SetSliderValue(sliderCtrl, this.HSVA.H * 360);
                    if (numCtrl != null) SetNumericUpDownValue(numCtrl, this.HSVA.H * 360);
                    break;
                case ElementType.Saturation:
                    if (sliderCtrl != null)
                    {
                        SetSliderValue(sliderCtrl, this.HSVA.S * 100);
                        // The saturation track is redrawn here because its gradient depends on the
                        // current hue and brightness.
                        sliderCtrl.InvalidateTrack();
                    }
                    if (numCtrl != null) SetNumericUpDownValue(numCtrl, this.HSVA.S * 100);
                    break;
                case ElementType.Brightness:
                case ElementType.Luminance:
                    if (sliderCtrl != null) SetSliderValue(sliderCtrl, this.HSVA.V * 100);
                    if (numCtrl != null) SetNumericUpDownValue(numCtrl, this.HSVA.V * 100);
                    break;
                case ElementType.Red:
                    if (sliderCtrl != null) SetSliderValue(sliderCtrl, this.RGBA.R * 100);
                    if (numCtrl != null) SetNumericUpDownValue(numCtrl, this.RGBA.R * 100);
                    break;
                case ElementType.Green:
                    if (sliderCtrl != null) SetSliderValue(sliderCtrl, this.RGBA.G * 100);
                    if (numCtrl != null) SetNumericUpDownValue(numCtrl, this.RGBA.G * 100);
                    break;
                case ElementType.Blue:
                    if (sliderCtrl != null) SetSliderValue(sliderCtrl, this.RGBA.B * 100);
                    if (numCtrl != null) SetNumericUpDownValue(numCtrl, this.RGBA.B * 100);
                    break;
                case ElementType.Yellow:
                    {
                        var cmy = RGBtoCMY(this.RGBA);
                        if (sliderCtrl != null) SetSliderValue(sliderCtrl, cmy.B * 100);
                        if (numCtrl != null) SetNumericUpDownValue(numCtrl, cmy.B * 100);
                    }
                    break;
                case ElementType.Magenta:
                    {
                        var cmy = RGBtoCMY(this.RGBA);
                        if (sliderCtrl != null) SetSliderValue(sliderCtrl, cmy.G * 100);
                        if (numCtrl != null) SetNumericUpDownValue(numCtrl, cmy.G * 100);
                    }
                    break;
                case ElementType.Cyan:
                    {
                        var cmy = RGBtoCMY(this.RGBA);
                        if (sliderCtrl != null) SetSliderValue(sliderCtrl, cmy.R * 100);
                        if (numCtrl != null) SetNumericUpDownValue(numCtrl, cmy.R * 100);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// excludeCtrl is the control that raised the change. It is left alone, so its own value is
        /// not rounded or reset while the user drags or types.
        /// </summary>
        void UpdateValueCtrls(Control excludeCtrl)
        {
            // Reference comparison against each row's controls. With null excluded, every control
            // is updated.
            for (int i = 0; i < this.ElementTypes.Length; i++)
            {
                SetValueCtrl(this.ElementTypes[i],
                    excludeCtrl == this.NumericUpDownCtrls[i] ? null : this.NumericUpDownCtrls[i],
                    excludeCtrl == this.SliderCtrls[i] ? null : this.SliderCtrls[i]);
            }
        }

        void UpdateValueCtrls()
        {
            UpdateValueCtrls(null);
        }

        /// <summary>
        /// Unknown and unlisted types return "?". The label is hidden for Unknown anyway.
        /// </summary>
        string GetLabelText(ElementType vt)
        {
            switch (vt)
			{
                case ElementType.Unknown: break;
                case ElementType.Hue: return Localize.Title_Hue_B5BA65874D404266A8E97B628C560D6C;
                case ElementType.Saturation: return Localize.Title_Saturation_43BA3BB12E8B4E33A75C9533DB2863FC;
                case ElementType.Brightness: return Localize.Title_Brightness_05591A2A3DF84654980CA58A7394CA18;
                case ElementType.Luminance: return Localize.Title_Luminance_93D46BEC2BFC4A9BA89C64FD70515422;
                case ElementType.Red: return Localize.Title_Red_CC5B179FCDC84E60A01ABFE578094C24;
                case ElementType.Green: return Localize.Title_Green_352463C211684F2F8AE11AEACF7702AA;
                case ElementType.Blue: return Localize.Title_Blue_24F0C9F082B34BB78D9737448D0982E0;
                case ElementType.Yellow: return Localize.Title_Yellow_9230BE0B85B145B4891B9D470E6A3BD5;
                case ElementType.Cyan: return Localize.Title_Cyan_40B0D0F9DFE74500B386EAA5D8915358;
                case ElementType.Magenta: return Localize.Title_Magenta_B334F5698CA34D839B5EDEBD71947926;
                default:
                    break;
			}

            return "?";
        }

        /// <summary>
        /// The first row with the type wins. If two rows share a type, only the first is found.
        /// </summary>
        melveLia.UI.Controls.ValueSliderControl GetSliderControl(ElementType vt)
        {
            for (int i = 0; i < this.ElementTypes.Length; i++)
            {
                if (this.ElementTypes[i] == vt)
                {
                    return this.SliderCtrls[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Same first-match rule as GetSliderControl. It returns null when no row has the type.
        /// </summary>
        KryptonNumericUpDown GetNumericUpDownControl(ElementType vt)
        {
            for (int i = 0; i < this.ElementTypes.Length; i++)
            {
                if (this.ElementTypes[i] == vt)
                {
                    return this.NumericUpDownCtrls[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Falls back to None for a slider that is not in SliderCtrls.
        /// </summary>
        SliderTrackStyleType GetSliderTrackStyle(melveLia.UI.Controls.ValueSliderControl ctrl)
        {
            for (int i = 0; i < this.ElementTypes.Length; i++)
            {
                if (this.SliderCtrls[i] == ctrl)
                {
                    return this.SliderTrackStyles[i];
                }
            }

            return SliderTrackStyleType.None;
        }

        /// <summary>
        /// Luminance follows the same paths as Brightness, reading and writing HSV value, in every
        /// switch here except GetLabelText, which gives it its own title.
        /// </summary>
        public enum ElementType
        {
            Unknown = 0,
            Hue = 1,
            Saturation = 2,
            Brightness = 3,
            Red = 4,
            Green = 5,
            Blue = 6,
            Yellow = 7,
            Cyan = 8,
            Magenta = 9,
            Luminance = 10,
        }

        #endregion

        #region Value control state

        /// <summary>
        /// Pushes NeutralState to the Neutralized flag and dims the title, labels and number fields
        /// while the colour is neutral.
        /// </summary>
        void UpdateValueCtrlState()
        {
            this.Neutralized = this.NeutralState ? TripleBoolean.True : TripleBoolean.False;

            this.titleLabel.StateNormal.Image.Effect = this.NeutralState ? PaletteImageEffect.GrayScaleBlue : PaletteImageEffect.Inherit;
            this.titleLabel.StateNormal.ShortText.Color1 = this.NeutralState ? Color.Silver : Color.White;

            foreach (var lbCtrl in this.LabelCtrls)
            {
                lbCtrl.StateNormal.Image.Effect = this.NeutralState ? PaletteImageEffect.GrayScaleBlue : PaletteImageEffect.Inherit;
                lbCtrl.StateNormal.ShortText.Color1 = this.NeutralState ? Color.Silver : Color.White;
            }

            foreach (var numUpDownCtrl in this.NumericUpDownCtrls)
            {
                    // Only StateCommon is changed. StateActive and StateDisabled keep the values
                    // set in InitializeComponent.
                    numUpDownCtrl.StateCommon.Back.Color1 = this.NeutralState ? Color.DimGray : Color.DarkGray;
                    numUpDownCtrl.StateCommon.Border.Draw = this.NeutralState ? InheritBool.False : InheritBool.True;
            }
        }

        /// <summary>
        /// Compresses a channel into a narrow dark band for drawing tracks. Neutral gives 80..111
        /// (255 becomes 80 + 510/16 = 111). Otherwise the range is 10..185 (255 becomes 10 +
        /// 2805/16 = 185). Integer division is intended.
        /// </summary>
        static int UIColor(int v, bool neutral)
        {
            if (neutral)
            {
                return 80 + v * 2 / 16;
            }
            else
            {
                return 10 + v * 11 / 16;
            }
        }

        static Color UIColor(Color v, bool neutral)
        {
            // Alpha passes through unchanged. Only R, G and B are compressed.
            return Color.FromArgb(v.A, UIColor(v.R, neutral), UIColor(v.G, neutral), UIColor(v.B, neutral));
        }

        static LinearGradientBrush NewLinearGradientBrush(Color c0, Color c1, Rectangle bounds, bool neutral)
        {
            return new LinearGradientBrush(bounds, UIColor(c0, neutral), UIColor(c1, neutral), LinearGradientMode.Horizontal);
        }

        /// <summary>
        /// Returns a new brush that the slider takes over. Returns null for None and Brightness,
        /// and the slider then draws its default track.
        /// </summary>
        private Brush CreateValueSliderTrackBrush(SliderTrackStyleType vt, Rectangle bounds, bool neutral)
        {
            switch (vt)
            {
                case SliderTrackStyleType.Saturation:
                    {
                        // The gradient runs from the current colour with zero saturation to the
                        // same hue and brightness at full saturation, so it follows the hue
                        // slider.
                        var tmpS = this.HSVA;
                        tmpS.S = 0;
                        var botColor = RGBA32f.FromHSV(tmpS);
                        tmpS.S = 1;
                        var topColor = RGBA32f.FromHSV(tmpS);

                        return new LinearGradientBrush(bounds, UIColor(botColor.ToColor(), neutral), UIColor(topColor.ToColor(), neutral), LinearGradientMode.Horizontal);
                    }
                case SliderTrackStyleType.Hue:
                    {
                        // The start and end colours are placeholders. InterpolationColors below
                        // replaces them.
                        var brush = new LinearGradientBrush(bounds, Color.Black, Color.Black, LinearGradientMode.Horizontal);
                        {
                            var blend = new ColorBlend();
                            blend.Colors = new Color[] {
                                    UIColor(Color.Red, neutral), 
                                    UIColor(Color.Yellow, neutral), 
                                    UIColor(Color.Green, neutral), 
                                    UIColor(Color.Cyan, neutral), 
                                    UIColor(Color.Blue, neutral), 
                                    UIColor(Color.Magenta, neutral), 
                                    UIColor(Color.Red, neutral) };
                            // Seven stops spaced evenly at 0, 1/6, … 1. Red appears at both ends
                            // so the track wraps like the hue circle.
                            blend.Positions = new float[blend.Colors.Length];
                            for (int pi = 0; pi < blend.Colors.Length; pi++)
                            {
                                // Example: pi 3 gives 3 / 6 = 0.5, so cyan sits mid-track.
                                blend.Positions[pi] = (float)pi / (blend.Positions.Length - 1);
                            }

                            brush.InterpolationColors = blend;
                        }
                        return brush;
                    }
                case SliderTrackStyleType.Red_0_100:
                    // Example: full red maps to (185, 10, 10) normally and to (111, 80, 80) while
                    // neutral, so the track keeps its hue but dims.
                    return NewLinearGradientBrush(Color.Black, Color.Red, bounds, neutral);
                case SliderTrackStyleType.Green_0_100:
                    return NewLinearGradientBrush(Color.Black, Color.Green, bounds, neutral);
                case SliderTrackStyleType.Blue_0_100:
                    return NewLinearGradientBrush(Color.Black, Color.Blue, bounds, neutral);
                case SliderTrackStyleType.Yellow_0_100:
                    return NewLinearGradientBrush(Color.Black, Color.Yellow, bounds, neutral);
                case SliderTrackStyleType.Cyan_0_100:
                    return NewLinearGradientBrush(Color.Black, Color.Cyan, bounds, neutral);
                case SliderTrackStyleType.Magenta_0_100:
                    return NewLinearGradientBrush(Color.Black, Color.Magenta, bounds, neutral);

                case SliderTrackStyleType.Cyan_Red:
                    return NewLinearGradientBrush(Color.Cyan, Color.Red, bounds, neutral);
                case SliderTrackStyleType.Magenta_Green:
                    return NewLinearGradientBrush(Color.Magenta, Color.Green, bounds, neutral);
                case SliderTrackStyleType.Yellow_Blue:
                    return NewLinearGradientBrush(Color.Yellow, Color.Blue, bounds, neutral);
                case SliderTrackStyleType.Red_Cyan:
                    return NewLinearGradientBrush(Color.Red, Color.Cyan, bounds, neutral);
                case SliderTrackStyleType.Green_Magenta:
                    return NewLinearGradientBrush(Color.Green, Color.Magenta, bounds, neutral);
                case SliderTrackStyleType.Blue_Yellow:
                    return NewLinearGradientBrush(Color.Blue, Color.Yellow, bounds, neutral);
            }

            return null;
        }

        /// <summary>
        /// Each value picks a track brush in CreateValueSliderTrackBrush. The _0_100 styles run
        /// from black to the named colour, and the paired styles from the first named colour to the
        /// second, left to right.
        /// </summary>
        public enum SliderTrackStyleType
        {
            None = 0,

            // HSV
            Hue = 1,
            Saturation = 2,
            Brightness = 3,

            // RGB
            Red_0_100 = 4,
            Green_0_100 = 5,
            Blue_0_100 = 6,

            // CMY
            Yellow_0_100 = 7,
            Cyan_0_100 = 8,
            Magenta_0_100 = 9,

            // Gradient
            Cyan_Red = 10,
            Magenta_Green = 11,
            Yellow_Blue = 12,
            Red_Cyan = 13,
            Green_Magenta = 14,
            Blue_Yellow = 15,

            // Named by the effect settings page (EffectSettingsControl); drawn without a track style.
            TintHue = 16,
            TintSaturation = 17,
            Red = 18,
            Green = 19,
            Blue = 20,
            Trilight100_A = 21,
            Trilight100_B = 22,
            Trilight100_C = 23,
            Trinary200_A = 24,
            Trinary200_B = 25,
            Trinary200_C = 26,
        }

        #endregion

        #region Color Picker

        /// <summary>
        /// The pipette button's checked state is the only record of whether sampling is active.
        /// </summary>
        private bool ColorPipetteActivated
        {
            get { return this.pipetteButton.Checked; }
            set { this.pipetteButton.Checked = value; }
        }

        /// <summary>
        /// Redraws from the picker's SelectedColor, so it must run after SelectedColor is set.
        /// AbortColorPipetteProcess uses it to replace the pipette preview with the real colour.
        /// </summary>
        private void UpdateColorPickerImage()
        {
            UpdateColorPickerImage(this.colorPickerButton.SelectedColor);
            UpdateColorPickerToolTip(this.colorPickerButton.SelectedColor);
        }

        private void UpdateColorPickerImage(Color color)
        {
            if (this.colorPickerButton.Visible)
            {
                Color vc = color;
                Brush brush = null;

                // Transparent stands for no colour. It is drawn as a sparse hatch over the panel
                // background.
                if (vc == Color.Transparent)
                {
                    // Without a parent, vc stays Transparent, so both hatch colours are
                    // Transparent.
                    if (this.Parent != null) vc = this.BackColor;
                    brush = new HatchBrush(HatchStyle.Percent05, Color.Transparent, vc);
                }
                else
                {
                    brush = new SolidBrush(vc);
                }

                // A new bitmap is assigned on every call and the brush is disposed here after
                // drawing.
                Bitmap bm = new Bitmap(32, 16, PixelFormat.Format32bppRgb);
                using (var g = Graphics.FromImage(bm))
                {
                    g.FillRectangle(brush, 0, 0, bm.Width, bm.Height);
                }
                this.colorPickerButton.Values.Image = bm;
                if (brush != null) brush.Dispose();
            }
        }


        /// <summary>
        /// Uses toolTip1, which has ShowAlways set, so the text also shows when the form is not
        /// active.
        /// </summary>
        private void UpdateColorPickerToolTip(Color color)
        {
            if (this.colorPickerButton.Visible)
            {
                this.toolTip1.SetToolTip(this.colorPickerButton, ColorToolTipText(color));
            }
        }

        /// <summary>
        /// Sets the hover text of the pipette button through toolTip1, the same component that
        /// carries the picker swatch's text.
        /// </summary>
        public void SetPipetteTooltipText(string txt)
        {
            this.toolTip1.SetToolTip(this.pipetteButton, txt);
        }

        /// <summary>
        /// Unknown behaviours get the complement cursor.
        /// </summary>
        private static Cursor GetPipetteCursor(ColorEditBehavior bv)
        {
            switch (bv)
            {
                case ColorEditBehavior.Standard:
                    return new Cursor(MediaClr.KryptonEx.Properties.Resources.pipette.Handle);
                default:
                case ColorEditBehavior.HComplement:
                    return new Cursor(MediaClr.KryptonEx.Properties.Resources.pipette_minus.Handle);
            }
        }

        private void ClosePipetteBitmap()
        {
            if (this.PipetteBitmap != null)
            {
                this.PipetteBitmap.Dispose();
                this.PipetteBitmap = null;
            }
        }

        /// <summary>
        /// The desktop snapshot is taken once and refreshed on later opens. ColorAt samples from
        /// this snapshot, not from the live screen.
        /// </summary>
        private void OpenPipetteBitmap()
        {
            if (this.PipetteBitmap == null)
            {
                this.PipetteBitmap = new DesktopBitmap();
            }
            else
            {
                this.PipetteBitmap.Update();
            }
        }

        private void CloseColorToolTip()
        {
            if (this.ColorToolTip != null)
            {
                this.ColorToolTip.Dispose();
                this.ColorToolTip = null;
            }
        }

        /// <summary>
        /// A separate tooltip is shown manually under the picker button while sampling. Its
        /// registration uses empty text so it never pops up by itself.
        /// </summary>
        private void OpenColorToolTip()
        {
            if (this.ColorToolTip == null)
            {
                this.ColorToolTip = new ToolTip();
                this.ColorToolTip.SetToolTip(this.colorPickerButton, "");
            }
        }

        private void UpdateColorToolTip()
        {
            if (this.ColorToolTip != null)
            {
                // Drawn relative to this control, with x at 0 and y at the bottom edge of the
                // picker button's Bounds. It is shown again on each sampled colour change.
                this.ColorToolTip.Show(ColorToolTipText(this.PipetteColor), this, 0, this.colorPickerButton.Bounds.Bottom);
            }
        }

        /// <summary>
        /// The position is a copy, so adding the hotspot does not change the caller's point.
        /// </summary>
        private void SetPipetteColorFromBitmap(Point screenPostion)
        {
            screenPostion.X += this.PickerHotSpot.X;
            screenPostion.Y += this.PickerHotSpot.Y;
            var tmp = this.PipetteBitmap.ColorAt(screenPostion, 1);

            // Preview and tooltip are redrawn only when the sampled colour changes. This runs on
            // every 25 ms tick.
            if (this.PipetteColor != tmp)
            {
                this.PipetteColor = tmp;
                UpdateColorPipettePreview();
            }
        }

        /// <summary>
        /// Hit tests the real window under the point, because the control holds mouse capture
        /// during sampling.
        /// </summary>
        private bool PipetteButtonUnderMouse(Point p)
        {
            // Control.FromChildHandle yields null when the handle belongs to no control here, and
            // the method then returns false.
            var wctrl = Control.FromChildHandle(Medulla.WindowFromPoint(p));
            if (wctrl != null)
            {
                // Contains also accepts child windows inside the button, so a click on any part of
                // it counts.
                if (wctrl == this.pipetteButton || this.pipetteButton.Contains(wctrl))
                {
                    return true;
                }
            }

            return false;
        }

        private void UpdateColorPipettePreview()
        {
            // The preview shows the colour that a click would apply, including the Alt complement
            // and the interpretation rule.
            UpdateColorPickerImage(EditColor(this.PipetteColor, this.PipetteColorBehavior, this.ColorInterpretation_Behavior));
            UpdateColorToolTip();
            // Refresh repaints at once, as the timer drives updates every 25 ms.
            this.colorPickerButton.Refresh();
        }

        private void UpdateColorPipetteCursor()
        {
            // The pipette tip is 8 px left of and 6 px below the cursor position. The same offset
            // is used for sampling and for clicks.
            this.PickerHotSpot = new Point(-8, 6);

            var tmpColor = EditColor(this.PipetteColor, this.PipetteColorBehavior, this.ColorInterpretation_Behavior);
            var pc = GetPipetteCursor(this.PipetteColorBehavior);
            // When the result would be the neutral colour, the no-entry cursor shows that clicking
            // will not change the colour.
            if (tmpColor == this.NeutralColor)
            {
                pc = Cursors.No;
            }

            Cursor = pc;
        }

        /// <summary>
        /// Runs from pipetteButton_Click outside the designer. The first sample arrives on the
        /// first timer tick, 25 ms later. Until then, PipetteColor stays Transparent.
        /// </summary>
        private void StartColorPipetteProcess()
        {
            // Transparent marks "nothing sampled yet". OnMouseDown applies no colour while it
            // stays Transparent.
            this.PipetteColor = Color.Transparent;
            this.PipetteColorBehavior = ColorEditBehavior.Standard;
            this.ColorPipetteActivated = true;

            // Capture makes mouse events outside the control arrive here, so a click anywhere on
            // screen picks a colour.
            Capture = true;
            // Timer ticks drive both sampling and the Alt check in pipetteTimer_Tick.
            this.pipetteTimer.Start();
            UpdateColorPipetteCursor();
            OpenPipetteBitmap();
            OpenColorToolTip();

            switch (this.PipetteBeginBehavior)
            {
                case InstantKeyframeColorToneControl.ColorPipetteBeginBehavior.Reset:
                    // With Reset, the keyframe temporarily holds the neutral colour during
                    // sampling. RGBA is left unchanged so an abort can restore it.
                    ApplyTmpColor(this.NeutralRGBAValue);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Called from a click on the pipette button and from capture loss. RGBA and the rows stay
        /// untouched, and only the swatch preview is redrawn from SelectedColor.
        /// </summary>
        private void AbortColorPipetteProcess()
        {
            // Restores the keyframe only when sampling was actually running.
            if (this.ColorPipetteActivated)
            {
                switch (this.PipetteBeginBehavior)
                {
                    case InstantKeyframeColorToneControl.ColorPipetteBeginBehavior.Reset:
                        // RGBA never changed during sampling, so writing it puts the colour from
                        // before the pick back over the neutral colour.
                        ApplyCurrentColor();
                        break;
                    default:
                        break;
                }
            }

            EndColorPipetteProcess();
            UpdateColorPickerImage();
        }

        /// <summary>
        /// Shared by both commit and abort. Capture is released after the button is unchecked, so
        /// OnMouseCaptureChanged does not abort a second time.
        /// </summary>
        private void EndColorPipetteProcess()
        {
            // Stopping the timer keeps later ticks from sampling after the snapshot has been
            // closed and set to null.
            this.pipetteTimer.Stop();
            this.ColorPipetteActivated = false;
            ClosePipetteBitmap();
            CloseColorToolTip();
            Capture = false;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Writes RGBA to the keyframe only when it holds an RGBA value. Recording ModifyCount
        /// afterwards lets the next Update ignore this control's own write.
        /// </summary>
        private void ApplyCurrentColor()
        {
            var valueEditorService = this.InstantEditorService as ValueEditor;
            if (valueEditorService != null)
            {
                if (RGBA32f.Contains(valueEditorService))
                {
                    this.RGBA.WriteTo(valueEditorService);
                }

                // Recorded even when the service holds no RGBA value and nothing was written.
                this.LastModifyCount = this.InstantEditorService.ModifyCount;
            }
        }

        /// <summary>
        /// Like ApplyCurrentColor but with a given colour, leaving RGBA and the controls unchanged.
        /// </summary>
        private void ApplyTmpColor(RGBA32f color)
        {
            var valueEditorService = this.InstantEditorService as ValueEditor;
            if (valueEditorService != null)
            {
                if (RGBA32f.Contains(valueEditorService))
                {
                    color.WriteTo(valueEditorService);
                }
                this.LastModifyCount = this.InstantEditorService.ModifyCount;
            }
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Writes the neutral colour even when NeutralState is already true, and sets TimeInvariant
        /// before the write.
        /// </summary>
        public void Reset()
        {
            SetCurrentRGBA(this.NeutralRGBAValue);

            // Resetting also marks the value time invariant, so the neutral colour applies at
            // every time rather than as a new keyframe.
            if (this.InstantEditorService != null) this.InstantEditorService.TimeInvariant = true;

            // Controls are refreshed before the write. resetButton_Click raises DisableNotifyCount
            // so this refresh is not sent back as an edit.
            UpdateValueCtrls(); // Update Controls
            UpdateViewControls();
            ApplyCurrentColor(); // Apply current color
            UpdateValueCtrlState();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The swatch colour comes from RGBA.ToTone() rather than from RGBA itself. The method ends
        /// by redrawing the swatch image and its tooltip.
        /// </summary>
        private void UpdateViewControls()
        {
            // With HideNeutralColorButton, a neutral colour shows as the empty swatch rather than
            // the neutral colour itself.
            if (HideNeutralColorButton && this.NeutralState)
            {
                // Setting SelectedColor here can raise SelectedColorChanged. The callers hold
                // DisableNotifyCount above zero so it is ignored.
                this.colorPickerButton.SelectedColor = Color.Transparent;
            }
            else
            {
                this.colorPickerButton.SelectedColor = RGBA.ToTone().ToColor();
            }

            UpdateColorPickerImage();
        }

        /// <summary>
        /// The current preferred height becomes a fixed height and AutoSize is turned off. Width
        /// stays free, since 0 means no limit.
        /// </summary>
        private void ReplaceAutoSize()
        {
            // Only EndInit calls this. Once AutoSize is false, later calls do nothing. Example: a
            // preferred height of 218 sets both MinimumSize and MaximumSize to (0, 218).
            if (this.AutoSize)
            {
                var sz = this.PreferredSize;
                this.MinimumSize = MaximumSize = new Size(0, sz.Height);
                this.AutoSize = false;
            }
        }

        #endregion

        /// <summary>
        /// Only the slider button style is set here. NoTracking is used while the control is
        /// disabled.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            // This can run during InitializeComponent, before the array exists, and after
            // PrvDispose has cleared it.
            if (this.SliderCtrls != null)
            {
                foreach (var slider in this.SliderCtrls)
                {
                    slider.ButtonStyle = this.Enabled ? ValueSliderControl.ButtonType.Normal : ValueSliderControl.ButtonType.NoTracking;
                }
            }
        }

        protected override void OnMouseCaptureChanged(EventArgs e)
        {
            // Losing capture to another window during sampling cancels the pick.
            if (ColorPipetteActivated && Capture == false)
            {
                AbortColorPipetteProcess();
            }
            base.OnMouseCaptureChanged(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (ColorPipetteActivated)
            {
                // Capture is re-taken on every move, in case a child control took it.
                Capture = true;
            }
            base.OnMouseMove(e);
        }

        /// <summary>
        /// While sampling, the click is consumed and base.OnMouseDown is not called, so MouseDown
        /// subscribers receive nothing.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (ColorPipetteActivated)
            {
                // The hotspot is added so the click is tested at the pipette tip, just as the
                // sample point is.
                Point tmp = this.PointToScreen(e.Location);
                tmp.X += this.PickerHotSpot.X;
                tmp.Y += this.PickerHotSpot.Y;
                // A click on the pipette button itself cancels instead of picking.
                if (PipetteButtonUnderMouse(tmp))
                {
                    AbortColorPipetteProcess();
                }
                else
                {
                    // Sampling ends before the colour is applied, so the capture change raised
                    // here cannot trigger the abort path.
                    EndColorPipetteProcess();

                    // Transparent means no sample was taken before the click. The current colour
                    // is then kept as it is.
                    if (this.PipetteColor != Color.Transparent)
                    {
                        try
                        {
                            DisableNotifyCount++;
                            // Commit order: set the colour, write the keyframe, then styling,
                            // swatch and rows. All of it runs under the raised counter, because
                            // setting SelectedColor and the row values raises their change events.
                            this.SetCurrentColor(EditColor(this.PipetteColor, this.PipetteColorBehavior, this.ColorInterpretation_Behavior));
                            ApplyCurrentColor();
                            UpdateValueCtrlState();
                            UpdateViewControls();
                            UpdateValueCtrls();
                        }
                        finally
                        {
                            DisableNotifyCount--;
                        }
                    }
                }
            }
            else
            {
                base.OnMouseDown(e);
            }
        }

        #region Event Handlers

        private void colorValueNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Ignored during init, in the designer and while the control updates its own fields.
            if (this.Initialized && DisableNotifyCount == 0 && !DesignMode && !melveLia.MedullaClr.Medulla.IsInDesigner)
            {
                var numCtrl = (KryptonNumericUpDown)sender;
                // Unboxes the ElementType stored in Tag by SetupValueCtrl.
                var elementType = (ElementType)numCtrl.Tag;
                // The number field holds display units: degrees for hue, percent for the others.
                var displayValue = (float)numCtrl.Value;

                var sliderCtrl = GetSliderControl(elementType);

                try
                {
                    DisableNotifyCount++;

                    // Edit, write and refresh run in this order so the keyframe gets the new
                    // colour before the other rows are recomputed from it.
                    EditCurrentColor(elementType, displayValue);
                    ApplyCurrentColor();

                    UpdateValueCtrlState();
                    // Example: typing 50 in a red row sets RGBA.R to 0.5. The red slider then
                    // shows 50, and an HSV row recomputes from the new HSVA.
                    UpdateValueCtrls(numCtrl);
                }
                finally
                {
                    DisableNotifyCount--;
                }
            }
        }

        private void colorValueValueSlider_ValueChanged(object sender, EventArgs e)
        {
            if (this.Initialized && DisableNotifyCount == 0 && !DesignMode && !melveLia.MedullaClr.Medulla.IsInDesigner)
            {
                var sliderCtrl = (ValueSliderControl)sender;
                var elementType = (ElementType)sliderCtrl.Tag;
                var displayValue = (float)sliderCtrl.Value;

                var numCtrl = GetNumericUpDownControl(elementType);

                try
                {
                    DisableNotifyCount++;

                    EditCurrentColor(elementType, displayValue);
                    ApplyCurrentColor();

                    UpdateValueCtrlState();
                    UpdateViewControls();
                    UpdateValueCtrls(sliderCtrl);
                }
                finally
                {
                    DisableNotifyCount--;
                }
            }
        }

        private void resetButton_Click(object sender, EventArgs e)
        {
            // Counter raised so Reset's control refresh does not come back through the value
            // handlers.
            try
            {
                DisableNotifyCount++;
                this.Reset();
            }
            finally
            {
                DisableNotifyCount--;
            }
        }

        /// <summary>
        /// Picking the neutral colour sets NeutralState. UpdateViewControls may then replace the
        /// swatch with Transparent, and the raised counter keeps that change from coming back here.
        /// </summary>
        void colorPickerButton_SelectedColorChanged(object sender, ColorEventArgs e)
        {
            if (this.Initialized && DisableNotifyCount == 0 && !DesignMode && !melveLia.MedullaClr.Medulla.IsInDesigner)
            {
                try
                {
                    DisableNotifyCount++;
                    // Picker colours are 8-bit. Neutral detection depends on the 1e-6 tolerance to
                    // match the neutral colour after the round trip.
                    SetCurrentRGBA(RGBA32f.FromColor(this.colorPickerButton.SelectedColor));
                    ApplyCurrentColor();
                    UpdateValueCtrlState();
                    UpdateViewControls();
                    UpdateValueCtrls();
                }
                finally
                {
                    DisableNotifyCount--;
                }
            }
        }

        private void pipetteButton_Click(object sender, EventArgs e)
        {
            // In the designer no capture or timer is started.
            if (!DesignMode)
            {
                StartColorPipetteProcess();
            }
        }

        private void pipetteTimer_Tick(object sender, EventArgs e)
        {
            ColorEditBehavior bv = this.PipetteColorBehavior;

            // Alt is polled on every tick, so pressing or releasing it during sampling switches to
            // the hue complement immediately.
            if ((Control.ModifierKeys & Keys.Alt) != 0)
                bv = ColorEditBehavior.HComplement;
            else
                bv = ColorEditBehavior.Standard;

            if (this.PipetteColorBehavior != bv)
            {
                this.PipetteColorBehavior = bv;
                UpdateColorPipetteCursor();
            }

            // Control.MousePosition is in screen coordinates. The desktop snapshot is indexed the
            // same way.
            SetPipetteColorFromBitmap(Control.MousePosition);
            // The cursor is recomputed after each sample because the no-entry cursor depends on
            // the sampled colour.
            UpdateColorPipetteCursor();
        }

        /// <summary>
        /// The neutral flag passed on compresses the track colours into the 80..111 band while the
        /// colour is neutral.
        /// </summary>
        private void valueSlider_AskTrackInnerBrush(object sender, ValueSliderControl.TrackInnerBrushEventArgs e)
        {
            var ctrl = (melveLia.UI.Controls.ValueSliderControl)sender;
            // A slider without a Tag has not been set up by BuildElementControls yet and keeps its
            // default track.
            if (ctrl.Tag != null && this.Initialized)
            {
                e.Brush = CreateValueSliderTrackBrush(GetSliderTrackStyle(ctrl), e.Bounds, this.NeutralState);
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Owns pipetteTimer and toolTip1, which are disposed with it in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Five columns: reset button, stretching title, pipette, picker swatch and keyframe
        /// gadget.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel titleTableLayoutPanel;
        /// <summary>
        /// Its image is cleared by Neutralized while the colour is neutral.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonButton resetButton;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel titleLabel;
        /// <summary>
        /// Gold at design time. UpdateViewControls replaces the colour at EndInit outside the
        /// designer.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonColorButton colorPickerButton;
        /// <summary>
        /// Hidden by default. ColorPipetteVisible shows it, and its checked state marks an active
        /// pipette session.
        /// </summary>
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton pipetteButton;
        /// <summary>
        /// Three columns: label, stretching slider and number field. Row i holds the controls of
        /// element i.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel valueTableLayoutPanel;
        /// <summary>
        /// Shares InstantEditorService and MediaProperty with this control. The parameterless
        /// Update refreshes it before the panel.
        /// </summary>
        private melveLia.MedullaClr.MediaClr.Krypton.InstantKeyframeGadgetControl instantKeyframeGadget;
        /// <summary>
        /// 25 ms interval, started by StartColorPipetteProcess and stopped by
        /// EndColorPipetteProcess.
        /// </summary>
        private System.Windows.Forms.Timer pipetteTimer;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel e0Label;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel e1Label;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel e2Label;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel e3Label;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel e4Label;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel e5Label;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown e0NumericUpDown;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown e1NumericUpDown;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown e2NumericUpDown;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown e3NumericUpDown;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown e4NumericUpDown;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown e5NumericUpDown;
        private melveLia.UI.Controls.ValueSliderControl e0ValueSlider;
        private melveLia.UI.Controls.ValueSliderControl e1ValueSlider;
        private melveLia.UI.Controls.ValueSliderControl e2ValueSlider;
        private melveLia.UI.Controls.ValueSliderControl e3ValueSlider;
        private melveLia.UI.Controls.ValueSliderControl e4ValueSlider;
        private melveLia.UI.Controls.ValueSliderControl e5ValueSlider;
        /// <summary>
        /// Hover text for the picker swatch and the pipette button. ColorToolTip is a separate
        /// instance used only while sampling.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip1;

        protected override void Dispose(bool disposing)
        {
            // PrvDispose runs only on the disposing path and only when components exists. It must
            // not run from a finaliser, where child controls may already be gone.
            if (disposing && (components != null))
            {
                // Clearing the service and property detaches the media event handlers before the
                // child controls are disposed.
                PrvDispose();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Row 0 starts visible and rows 1 to 5 start hidden. BuildElementControls resets
        /// visibility from the element types at EndInit. Each slider and number field is wired to
        /// the shared value handlers, and each slider's AskTrackInnerBrush goes to
        /// valueSlider_AskTrackInnerBrush.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.titleTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.resetButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.titleLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.pipetteButton = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.colorPickerButton = new ComponentFactory.Krypton.Toolkit.KryptonColorButton();
            this.instantKeyframeGadget = new melveLia.MedullaClr.MediaClr.Krypton.InstantKeyframeGadgetControl();
            this.valueTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.e0Label = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.e0ValueSlider = new melveLia.UI.Controls.ValueSliderControl();
            this.e0NumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.e1Label = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.e1ValueSlider = new melveLia.UI.Controls.ValueSliderControl();
            this.e1NumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.e2Label = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.e2ValueSlider = new melveLia.UI.Controls.ValueSliderControl();
            this.e2NumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.e3Label = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.e3ValueSlider = new melveLia.UI.Controls.ValueSliderControl();
            this.e3NumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.e4Label = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.e4ValueSlider = new melveLia.UI.Controls.ValueSliderControl();
            this.e4NumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.e5Label = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.e5ValueSlider = new melveLia.UI.Controls.ValueSliderControl();
            this.e5NumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.pipetteTimer = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.titleTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.instantKeyframeGadget)).BeginInit();
            this.valueTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // titleTableLayoutPanel
            // 
            this.titleTableLayoutPanel.AutoSize = true;
            this.titleTableLayoutPanel.ColumnCount = 5;
            this.titleTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.titleTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.titleTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.titleTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.titleTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.titleTableLayoutPanel.Controls.Add(this.resetButton, 0, 0);
            this.titleTableLayoutPanel.Controls.Add(this.titleLabel, 1, 0);
            this.titleTableLayoutPanel.Controls.Add(this.pipetteButton, 2, 0);
            this.titleTableLayoutPanel.Controls.Add(this.colorPickerButton, 3, 0);
            this.titleTableLayoutPanel.Controls.Add(this.instantKeyframeGadget, 4, 0);
            this.titleTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.titleTableLayoutPanel.Name = "titleTableLayoutPanel";
            this.titleTableLayoutPanel.Padding = new System.Windows.Forms.Padding(1);
            this.titleTableLayoutPanel.RowCount = 1;
            this.titleTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.titleTableLayoutPanel.Size = new System.Drawing.Size(271, 36);
            this.titleTableLayoutPanel.TabIndex = 1;
            // 
            // resetButton
            // 
            this.resetButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.resetButton.AutoSize = true;
            this.resetButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.ButtonSpec;
            this.resetButton.CanFocus = false;
            this.resetButton.Location = new System.Drawing.Point(1, 11);
            this.resetButton.Margin = new System.Windows.Forms.Padding(0);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new System.Drawing.Size(14, 14);
            this.resetButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-2);
            this.resetButton.TabIndex = 4;
            this.resetButton.Values.Image = MediaClr.KryptonEx.Properties.Resources.cross_small_circle16;
            this.resetButton.Values.Text = "";
            this.resetButton.Click += new System.EventHandler(this.resetButton_Click);
            // 
            // titleLabel
            // 
            this.titleLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.titleLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
            this.titleLabel.Location = new System.Drawing.Point(18, 8);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(32, 19);
            this.titleLabel.TabIndex = 1;
            this.titleLabel.Values.Text = "Text";
            // 
            // pipetteButton
            // 
            this.pipetteButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pipetteButton.AutoSize = true;
            this.pipetteButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
            this.pipetteButton.Location = new System.Drawing.Point(140, 8);
            this.pipetteButton.Margin = new System.Windows.Forms.Padding(0);
            this.pipetteButton.Name = "pipetteButton";
            this.pipetteButton.Size = new System.Drawing.Size(20, 20);
            this.pipetteButton.StateCommon.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.GrayScaleGreen;
            this.pipetteButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(0);
            this.pipetteButton.StateDisabled.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.Disabled;
            this.pipetteButton.TabIndex = 3;
            this.pipetteButton.Values.Image = MediaClr.KryptonEx.Properties.Resources.pipette16;
            this.pipetteButton.Values.Text = "";
            this.pipetteButton.Visible = false;
            this.pipetteButton.Click += new System.EventHandler(this.pipetteButton_Click);
            // 
            // colorPickerButton
            // 
            this.colorPickerButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.colorPickerButton.AutoSize = true;
            this.colorPickerButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
            this.colorPickerButton.Location = new System.Drawing.Point(160, 8);
            this.colorPickerButton.Margin = new System.Windows.Forms.Padding(0);
            this.colorPickerButton.Name = "colorPickerButton";
            this.colorPickerButton.SelectedColor = System.Drawing.Color.Gold;
            this.colorPickerButton.Size = new System.Drawing.Size(32, 20);
            this.colorPickerButton.Splitter = false;
            this.colorPickerButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(0);
            this.colorPickerButton.TabIndex = 2;
            this.colorPickerButton.Values.Text = "";
            this.colorPickerButton.VisibleNoColor = false;
            this.colorPickerButton.VisibleRecent = false;
            this.colorPickerButton.SelectedColorChanged += new System.EventHandler<ComponentFactory.Krypton.Toolkit.ColorEventArgs>(this.colorPickerButton_SelectedColorChanged);
            // 
            // instantKeyframeGadget
            // 
            this.instantKeyframeGadget.AutoSize = true;
            this.instantKeyframeGadget.Dock = System.Windows.Forms.DockStyle.Top;
            this.instantKeyframeGadget.Location = new System.Drawing.Point(192, 4);
            this.instantKeyframeGadget.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.instantKeyframeGadget.Name = "instantKeyframeGadget";
            this.instantKeyframeGadget.Size = new System.Drawing.Size(75, 28);
            this.instantKeyframeGadget.TabIndex = 0;
            // 
            // valueTableLayoutPanel
            // 
            this.valueTableLayoutPanel.AutoSize = true;
            this.valueTableLayoutPanel.ColumnCount = 3;
            this.valueTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.valueTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.valueTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.valueTableLayoutPanel.Controls.Add(this.e0Label, 0, 0);
            this.valueTableLayoutPanel.Controls.Add(this.e0ValueSlider, 1, 0);
            this.valueTableLayoutPanel.Controls.Add(this.e0NumericUpDown, 2, 0);
            this.valueTableLayoutPanel.Controls.Add(this.e1Label, 0, 1);
            this.valueTableLayoutPanel.Controls.Add(this.e1ValueSlider, 1, 1);
            this.valueTableLayoutPanel.Controls.Add(this.e1NumericUpDown, 2, 1);
            this.valueTableLayoutPanel.Controls.Add(this.e2Label, 0, 2);
            this.valueTableLayoutPanel.Controls.Add(this.e2ValueSlider, 1, 2);
            this.valueTableLayoutPanel.Controls.Add(this.e2NumericUpDown, 2, 2);
            this.valueTableLayoutPanel.Controls.Add(this.e3Label, 0, 3);
            this.valueTableLayoutPanel.Controls.Add(this.e3ValueSlider, 1, 3);
            this.valueTableLayoutPanel.Controls.Add(this.e3NumericUpDown, 2, 3);
            this.valueTableLayoutPanel.Controls.Add(this.e4Label, 0, 4);
            this.valueTableLayoutPanel.Controls.Add(this.e4ValueSlider, 1, 4);
            this.valueTableLayoutPanel.Controls.Add(this.e4NumericUpDown, 2, 4);
            this.valueTableLayoutPanel.Controls.Add(this.e5Label, 0, 5);
            this.valueTableLayoutPanel.Controls.Add(this.e5ValueSlider, 1, 5);
            this.valueTableLayoutPanel.Controls.Add(this.e5NumericUpDown, 2, 5);
            this.valueTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.valueTableLayoutPanel.Location = new System.Drawing.Point(0, 36);
            this.valueTableLayoutPanel.Name = "valueTableLayoutPanel";
            this.valueTableLayoutPanel.RowCount = 3;
            this.valueTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.valueTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.valueTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.valueTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.valueTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.valueTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.valueTableLayoutPanel.Size = new System.Drawing.Size(271, 182);
            this.valueTableLayoutPanel.TabIndex = 4;
            // 
            // e0Label
            // 
            this.e0Label.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.e0Label.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
            this.e0Label.Location = new System.Drawing.Point(3, 5);
            this.e0Label.Name = "e0Label";
            this.e0Label.Size = new System.Drawing.Size(23, 19);
            this.e0Label.TabIndex = 5;
            this.e0Label.Values.Text = "e0";
            // 
            // e0ValueSlider
            // 
            this.e0ValueSlider.ButtonSize = new System.Drawing.Size(12, 12);
            this.e0ValueSlider.Dock = System.Windows.Forms.DockStyle.Top;
            this.e0ValueSlider.LabelText = null;
            this.e0ValueSlider.LabelTextLocation = new System.Drawing.Point(4, 0);
            this.e0ValueSlider.LargeChange = 2D;
            this.e0ValueSlider.Location = new System.Drawing.Point(32, 3);
            this.e0ValueSlider.MinimumSize = new System.Drawing.Size(40, 24);
            this.e0ValueSlider.Name = "e0ValueSlider";
            this.e0ValueSlider.Size = new System.Drawing.Size(170, 24);
            this.e0ValueSlider.SmallChange = 1D;
            this.e0ValueSlider.SmoothScrolling = true;
            this.e0ValueSlider.TabIndex = 3;
            this.e0ValueSlider.TickColor = System.Drawing.Color.Silver;
            this.e0ValueSlider.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.e0ValueSlider.TickType = melveLia.UI.Controls.ValueSliderControl.TickMode.Both;
            this.e0ValueSlider.TrackBorderColor = System.Drawing.Color.Transparent;
            this.e0ValueSlider.TrackDepth = 2;
            this.e0ValueSlider.TrackInnerImage = null;
            this.e0ValueSlider.TrackInnerStyle = melveLia.UI.Controls.ValueSliderControl.TrackInnerStyleType.Default;
            this.e0ValueSlider.TrackShadow = true;
            this.e0ValueSlider.Value = 0D;
            this.e0ValueSlider.ValueChanged += new melveLia.UI.Controls.ValueSliderControl.ValueChangedDelegate(this.colorValueValueSlider_ValueChanged);
            this.e0ValueSlider.AskTrackInnerBrush += new System.EventHandler<melveLia.UI.Controls.ValueSliderControl.TrackInnerBrushEventArgs>(this.valueSlider_AskTrackInnerBrush);
            // 
            // e0NumericUpDown
            // 
            this.e0NumericUpDown.AlwaysActive = false;
            this.e0NumericUpDown.Dock = System.Windows.Forms.DockStyle.Right;
            this.e0NumericUpDown.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Ribbon;
            this.e0NumericUpDown.Location = new System.Drawing.Point(208, 3);
            this.e0NumericUpDown.Name = "e0NumericUpDown";
            this.e0NumericUpDown.Size = new System.Drawing.Size(60, 24);
            this.e0NumericUpDown.StateActive.Back.Color1 = System.Drawing.Color.WhiteSmoke;
            this.e0NumericUpDown.StateActive.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.True;
            this.e0NumericUpDown.StateActive.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.e0NumericUpDown.StateCommon.Back.Color1 = System.Drawing.Color.DarkGray;
            this.e0NumericUpDown.StateCommon.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.e0NumericUpDown.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.e0NumericUpDown.StateCommon.Border.Rounding = 3;
            this.e0NumericUpDown.StateCommon.Content.Color1 = System.Drawing.Color.Black;
            this.e0NumericUpDown.StateDisabled.Back.Color1 = System.Drawing.Color.DimGray;
            this.e0NumericUpDown.StateDisabled.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.e0NumericUpDown.StateDisabled.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.e0NumericUpDown.StateDisabled.Content.Color1 = System.Drawing.Color.Silver;
            this.e0NumericUpDown.TabIndex = 2;
            this.e0NumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.e0NumericUpDown.ValueChanged += new System.EventHandler(this.colorValueNumericUpDown_ValueChanged);
            // 
            // e1Label
            // 
            this.e1Label.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.e1Label.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
            this.e1Label.Location = new System.Drawing.Point(3, 35);
            this.e1Label.Name = "e1Label";
            this.e1Label.Size = new System.Drawing.Size(23, 19);
            this.e1Label.TabIndex = 6;
            this.e1Label.Values.Text = "e1";
            this.e1Label.Visible = false;
            // 
            // e1ValueSlider
            // 
            this.e1ValueSlider.ButtonSize = new System.Drawing.Size(12, 12);
            this.e1ValueSlider.Dock = System.Windows.Forms.DockStyle.Top;
            this.e1ValueSlider.LabelText = null;
            this.e1ValueSlider.LabelTextLocation = new System.Drawing.Point(4, 0);
            this.e1ValueSlider.LargeChange = 2D;
            this.e1ValueSlider.Location = new System.Drawing.Point(32, 33);
            this.e1ValueSlider.MinimumSize = new System.Drawing.Size(40, 24);
            this.e1ValueSlider.Name = "e1ValueSlider";
            this.e1ValueSlider.Size = new System.Drawing.Size(170, 24);
            this.e1ValueSlider.SmallChange = 1D;
            this.e1ValueSlider.SmoothScrolling = true;
            this.e1ValueSlider.TabIndex = 7;
            this.e1ValueSlider.TickColor = System.Drawing.Color.Silver;
            this.e1ValueSlider.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.e1ValueSlider.TickType = melveLia.UI.Controls.ValueSliderControl.TickMode.Both;
            this.e1ValueSlider.TrackBorderColor = System.Drawing.Color.Transparent;
            this.e1ValueSlider.TrackDepth = 2;
            this.e1ValueSlider.TrackInnerImage = null;
            this.e1ValueSlider.TrackInnerStyle = melveLia.UI.Controls.ValueSliderControl.TrackInnerStyleType.Default;
            this.e1ValueSlider.TrackShadow = true;
            this.e1ValueSlider.Value = 0D;
            this.e1ValueSlider.Visible = false;
            this.e1ValueSlider.ValueChanged += new melveLia.UI.Controls.ValueSliderControl.ValueChangedDelegate(this.colorValueValueSlider_ValueChanged);
            this.e1ValueSlider.AskTrackInnerBrush += new System.EventHandler<melveLia.UI.Controls.ValueSliderControl.TrackInnerBrushEventArgs>(this.valueSlider_AskTrackInnerBrush);
            // 
            // e1NumericUpDown
            // 
            this.e1NumericUpDown.AlwaysActive = false;
            this.e1NumericUpDown.Dock = System.Windows.Forms.DockStyle.Right;
            this.e1NumericUpDown.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Ribbon;
            this.e1NumericUpDown.Location = new System.Drawing.Point(208, 33);
            this.e1NumericUpDown.Name = "e1NumericUpDown";
            this.e1NumericUpDown.Size = new System.Drawing.Size(60, 24);
            this.e1NumericUpDown.StateActive.Back.Color1 = System.Drawing.Color.WhiteSmoke;
            this.e1NumericUpDown.StateActive.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.True;
            this.e1NumericUpDown.StateActive.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.e1NumericUpDown.StateCommon.Back.Color1 = System.Drawing.Color.DarkGray;
            this.e1NumericUpDown.StateCommon.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.e1NumericUpDown.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.e1NumericUpDown.StateCommon.Border.Rounding = 3;
            this.e1NumericUpDown.StateCommon.Content.Color1 = System.Drawing.Color.Black;
            this.e1NumericUpDown.StateDisabled.Back.Color1 = System.Drawing.Color.DimGray;
            this.e1NumericUpDown.StateDisabled.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.e1NumericUpDown.StateDisabled.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.e1NumericUpDown.StateDisabled.Content.Color1 = System.Drawing.Color.Silver;
            this.e1NumericUpDown.TabIndex = 8;
            this.e1NumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.e1NumericUpDown.Visible = false;
            this.e1NumericUpDown.ValueChanged += new System.EventHandler(this.colorValueNumericUpDown_ValueChanged);
            // 
            // e2Label
            // 
            this.e2Label.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.e2Label.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
            this.e2Label.Location = new System.Drawing.Point(3, 65);
            this.e2Label.Name = "e2Label";
            this.e2Label.Size = new System.Drawing.Size(23, 19);
            this.e2Label.TabIndex = 9;
            this.e2Label.Values.Text = "e2";
            this.e2Label.Visible = false;
            // 
            // e2ValueSlider
            // 
            this.e2ValueSlider.ButtonSize = new System.Drawing.Size(12, 12);
            this.e2ValueSlider.Dock = System.Windows.Forms.DockStyle.Top;
            this.e2ValueSlider.LabelText = null;
            this.e2ValueSlider.LabelTextLocation = new System.Drawing.Point(4, 0);
            this.e2ValueSlider.LargeChange = 2D;
            this.e2ValueSlider.Location = new System.Drawing.Point(32, 63);
            this.e2ValueSlider.MinimumSize = new System.Drawing.Size(40, 24);
            this.e2ValueSlider.Name = "e2ValueSlider";
            this.e2ValueSlider.Size = new System.Drawing.Size(170, 24);
            this.e2ValueSlider.SmallChange = 1D;
            this.e2ValueSlider.SmoothScrolling = true;
            this.e2ValueSlider.TabIndex = 10;
            this.e2ValueSlider.TickColor = System.Drawing.Color.Silver;
            this.e2ValueSlider.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.e2ValueSlider.TickType = melveLia.UI.Controls.ValueSliderControl.TickMode.Both;
            this.e2ValueSlider.TrackBorderColor = System.Drawing.Color.Transparent;
            this.e2ValueSlider.TrackDepth = 2;
            this.e2ValueSlider.TrackInnerImage = null;
            this.e2ValueSlider.TrackInnerStyle = melveLia.UI.Controls.ValueSliderControl.TrackInnerStyleType.Default;
            this.e2ValueSlider.TrackShadow = true;
            this.e2ValueSlider.Value = 0D;
            this.e2ValueSlider.Visible = false;
            this.e2ValueSlider.ValueChanged += new melveLia.UI.Controls.ValueSliderControl.ValueChangedDelegate(this.colorValueValueSlider_ValueChanged);
            this.e2ValueSlider.AskTrackInnerBrush += new System.EventHandler<melveLia.UI.Controls.ValueSliderControl.TrackInnerBrushEventArgs>(this.valueSlider_AskTrackInnerBrush);
            // 
            // e2NumericUpDown
            // 
            this.e2NumericUpDown.AlwaysActive = false;
            this.e2NumericUpDown.Dock = System.Windows.Forms.DockStyle.Right;
            this.e2NumericUpDown.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Ribbon;
            this.e2NumericUpDown.Location = new System.Drawing.Point(208, 63);
            this.e2NumericUpDown.Name = "e2NumericUpDown";
            this.e2NumericUpDown.Size = new System.Drawing.Size(60, 24);
            this.e2NumericUpDown.StateActive.Back.Color1 = System.Drawing.Color.WhiteSmoke;
            this.e2NumericUpDown.StateActive.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.True;
            this.e2NumericUpDown.StateActive.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.e2NumericUpDown.StateCommon.Back.Color1 = System.Drawing.Color.DarkGray;
            this.e2NumericUpDown.StateCommon.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.e2NumericUpDown.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.e2NumericUpDown.StateCommon.Border.Rounding = 3;
            this.e2NumericUpDown.StateCommon.Content.Color1 = System.Drawing.Color.Black;
            this.e2NumericUpDown.StateDisabled.Back.Color1 = System.Drawing.Color.DimGray;
            this.e2NumericUpDown.StateDisabled.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.e2NumericUpDown.StateDisabled.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.e2NumericUpDown.StateDisabled.Content.Color1 = System.Drawing.Color.Silver;
            this.e2NumericUpDown.TabIndex = 11;
            this.e2NumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.e2NumericUpDown.Visible = false;
            this.e2NumericUpDown.ValueChanged += new System.EventHandler(this.colorValueNumericUpDown_ValueChanged);
            // 
            // e3Label
            // 
            this.e3Label.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.e3Label.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
            this.e3Label.Location = new System.Drawing.Point(3, 95);
            this.e3Label.Name = "e3Label";
            this.e3Label.Size = new System.Drawing.Size(23, 19);
            this.e3Label.TabIndex = 6;
            this.e3Label.Values.Text = "e3";
            this.e3Label.Visible = false;
            // 
            // e3ValueSlider
            // 
            this.e3ValueSlider.ButtonSize = new System.Drawing.Size(12, 12);
            this.e3ValueSlider.Dock = System.Windows.Forms.DockStyle.Top;
            this.e3ValueSlider.LabelText = null;
            this.e3ValueSlider.LabelTextLocation = new System.Drawing.Point(4, 0);
            this.e3ValueSlider.LargeChange = 2D;
            this.e3ValueSlider.Location = new System.Drawing.Point(32, 93);
            this.e3ValueSlider.MinimumSize = new System.Drawing.Size(40, 24);
            this.e3ValueSlider.Name = "e3ValueSlider";
            this.e3ValueSlider.Size = new System.Drawing.Size(170, 24);
            this.e3ValueSlider.SmallChange = 1D;
            this.e3ValueSlider.SmoothScrolling = true;
            this.e3ValueSlider.TabIndex = 7;
            this.e3ValueSlider.TickColor = System.Drawing.Color.Silver;
            this.e3ValueSlider.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.e3ValueSlider.TickType = melveLia.UI.Controls.ValueSliderControl.TickMode.Both;
            this.e3ValueSlider.TrackBorderColor = System.Drawing.Color.Transparent;
            this.e3ValueSlider.TrackDepth = 2;
            this.e3ValueSlider.TrackInnerImage = null;
            this.e3ValueSlider.TrackInnerStyle = melveLia.UI.Controls.ValueSliderControl.TrackInnerStyleType.Default;
            this.e3ValueSlider.TrackShadow = true;
            this.e3ValueSlider.Value = 0D;
            this.e3ValueSlider.Visible = false;
            this.e3ValueSlider.ValueChanged += new melveLia.UI.Controls.ValueSliderControl.ValueChangedDelegate(this.colorValueValueSlider_ValueChanged);
            this.e3ValueSlider.AskTrackInnerBrush += new System.EventHandler<melveLia.UI.Controls.ValueSliderControl.TrackInnerBrushEventArgs>(this.valueSlider_AskTrackInnerBrush);
            // 
            // e3NumericUpDown
            // 
            this.e3NumericUpDown.AlwaysActive = false;
            this.e3NumericUpDown.Dock = System.Windows.Forms.DockStyle.Right;
            this.e3NumericUpDown.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Ribbon;
            this.e3NumericUpDown.Location = new System.Drawing.Point(208, 93);
            this.e3NumericUpDown.Name = "e3NumericUpDown";
            this.e3NumericUpDown.Size = new System.Drawing.Size(60, 24);
            this.e3NumericUpDown.StateActive.Back.Color1 = System.Drawing.Color.WhiteSmoke;
            this.e3NumericUpDown.StateActive.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.True;
            this.e3NumericUpDown.StateActive.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.e3NumericUpDown.StateCommon.Back.Color1 = System.Drawing.Color.DarkGray;
            this.e3NumericUpDown.StateCommon.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.e3NumericUpDown.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.e3NumericUpDown.StateCommon.Border.Rounding = 3;
            this.e3NumericUpDown.StateCommon.Content.Color1 = System.Drawing.Color.Black;
            this.e3NumericUpDown.StateDisabled.Back.Color1 = System.Drawing.Color.DimGray;
            this.e3NumericUpDown.StateDisabled.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.e3NumericUpDown.StateDisabled.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.e3NumericUpDown.StateDisabled.Content.Color1 = System.Drawing.Color.Silver;
            this.e3NumericUpDown.TabIndex = 8;
            this.e3NumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.e3NumericUpDown.Visible = false;
            this.e3NumericUpDown.ValueChanged += new System.EventHandler(this.colorValueNumericUpDown_ValueChanged);
            // 
            // e4Label
            // 
            this.e4Label.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.e4Label.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
            this.e4Label.Location = new System.Drawing.Point(3, 125);
            this.e4Label.Name = "e4Label";
            this.e4Label.Size = new System.Drawing.Size(23, 19);
            this.e4Label.TabIndex = 6;
            this.e4Label.Values.Text = "e4";
            this.e4Label.Visible = false;
            // 
            // e4ValueSlider
            // 
            this.e4ValueSlider.ButtonSize = new System.Drawing.Size(12, 12);
            this.e4ValueSlider.Dock = System.Windows.Forms.DockStyle.Top;
            this.e4ValueSlider.LabelText = null;
            this.e4ValueSlider.LabelTextLocation = new System.Drawing.Point(4, 0);
            this.e4ValueSlider.LargeChange = 2D;
            this.e4ValueSlider.Location = new System.Drawing.Point(32, 123);
            this.e4ValueSlider.MinimumSize = new System.Drawing.Size(40, 24);
            this.e4ValueSlider.Name = "e4ValueSlider";
            this.e4ValueSlider.Size = new System.Drawing.Size(170, 24);
            this.e4ValueSlider.SmallChange = 1D;
            this.e4ValueSlider.SmoothScrolling = true;
            this.e4ValueSlider.TabIndex = 7;
            this.e4ValueSlider.TickColor = System.Drawing.Color.Silver;
            this.e4ValueSlider.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.e4ValueSlider.TickType = melveLia.UI.Controls.ValueSliderControl.TickMode.Both;
            this.e4ValueSlider.TrackBorderColor = System.Drawing.Color.Transparent;
            this.e4ValueSlider.TrackDepth = 2;
            this.e4ValueSlider.TrackInnerImage = null;
            this.e4ValueSlider.TrackInnerStyle = melveLia.UI.Controls.ValueSliderControl.TrackInnerStyleType.Default;
            this.e4ValueSlider.TrackShadow = true;
            this.e4ValueSlider.Value = 0D;
            this.e4ValueSlider.Visible = false;
            this.e4ValueSlider.ValueChanged += new melveLia.UI.Controls.ValueSliderControl.ValueChangedDelegate(this.colorValueValueSlider_ValueChanged);
            this.e4ValueSlider.AskTrackInnerBrush += new System.EventHandler<melveLia.UI.Controls.ValueSliderControl.TrackInnerBrushEventArgs>(this.valueSlider_AskTrackInnerBrush);
            // 
            // e4NumericUpDown
            // 
            this.e4NumericUpDown.AlwaysActive = false;
            this.e4NumericUpDown.Dock = System.Windows.Forms.DockStyle.Right;
            this.e4NumericUpDown.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Ribbon;
            this.e4NumericUpDown.Location = new System.Drawing.Point(208, 123);
            this.e4NumericUpDown.Name = "e4NumericUpDown";
            this.e4NumericUpDown.Size = new System.Drawing.Size(60, 24);
            this.e4NumericUpDown.StateActive.Back.Color1 = System.Drawing.Color.WhiteSmoke;
            this.e4NumericUpDown.StateActive.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.True;
            this.e4NumericUpDown.StateActive.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.e4NumericUpDown.StateCommon.Back.Color1 = System.Drawing.Color.DarkGray;
            this.e4NumericUpDown.StateCommon.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.e4NumericUpDown.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.e4NumericUpDown.StateCommon.Border.Rounding = 3;
            this.e4NumericUpDown.StateCommon.Content.Color1 = System.Drawing.Color.Black;
            this.e4NumericUpDown.StateDisabled.Back.Color1 = System.Drawing.Color.DimGray;
            this.e4NumericUpDown.StateDisabled.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.e4NumericUpDown.StateDisabled.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.e4NumericUpDown.StateDisabled.Content.Color1 = System.Drawing.Color.Silver;
            this.e4NumericUpDown.TabIndex = 8;
            this.e4NumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.e4NumericUpDown.Visible = false;
            this.e4NumericUpDown.ValueChanged += new System.EventHandler(this.colorValueNumericUpDown_ValueChanged);
            // 
            // e5Label
            // 
            this.e5Label.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.e5Label.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
            this.e5Label.Location = new System.Drawing.Point(3, 156);
            this.e5Label.Name = "e5Label";
            this.e5Label.Size = new System.Drawing.Size(23, 19);
            this.e5Label.TabIndex = 6;
            this.e5Label.Values.Text = "e5";
            this.e5Label.Visible = false;
            // 
            // e5ValueSlider
            // 
            this.e5ValueSlider.ButtonSize = new System.Drawing.Size(12, 12);
            this.e5ValueSlider.Dock = System.Windows.Forms.DockStyle.Top;
            this.e5ValueSlider.LabelText = null;
            this.e5ValueSlider.LabelTextLocation = new System.Drawing.Point(4, 0);
            this.e5ValueSlider.LargeChange = 2D;
            this.e5ValueSlider.Location = new System.Drawing.Point(32, 153);
            this.e5ValueSlider.MinimumSize = new System.Drawing.Size(40, 24);
            this.e5ValueSlider.Name = "e5ValueSlider";
            this.e5ValueSlider.Size = new System.Drawing.Size(170, 24);
            this.e5ValueSlider.SmallChange = 1D;
            this.e5ValueSlider.SmoothScrolling = true;
            this.e5ValueSlider.TabIndex = 7;
            this.e5ValueSlider.TickColor = System.Drawing.Color.Silver;
            this.e5ValueSlider.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.e5ValueSlider.TickType = melveLia.UI.Controls.ValueSliderControl.TickMode.Both;
            this.e5ValueSlider.TrackBorderColor = System.Drawing.Color.Transparent;
            this.e5ValueSlider.TrackDepth = 2;
            this.e5ValueSlider.TrackInnerImage = null;
            this.e5ValueSlider.TrackInnerStyle = melveLia.UI.Controls.ValueSliderControl.TrackInnerStyleType.Default;
            this.e5ValueSlider.TrackShadow = true;
            this.e5ValueSlider.Value = 0D;
            this.e5ValueSlider.Visible = false;
            this.e5ValueSlider.ValueChanged += new melveLia.UI.Controls.ValueSliderControl.ValueChangedDelegate(this.colorValueValueSlider_ValueChanged);
            this.e5ValueSlider.AskTrackInnerBrush += new System.EventHandler<melveLia.UI.Controls.ValueSliderControl.TrackInnerBrushEventArgs>(this.valueSlider_AskTrackInnerBrush);
            // 
            // e5NumericUpDown
            // 
            this.e5NumericUpDown.AlwaysActive = false;
            this.e5NumericUpDown.Dock = System.Windows.Forms.DockStyle.Right;
            this.e5NumericUpDown.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Ribbon;
            this.e5NumericUpDown.Location = new System.Drawing.Point(208, 153);
            this.e5NumericUpDown.Name = "e5NumericUpDown";
            this.e5NumericUpDown.Size = new System.Drawing.Size(60, 24);
            this.e5NumericUpDown.StateActive.Back.Color1 = System.Drawing.Color.WhiteSmoke;
            this.e5NumericUpDown.StateActive.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.True;
            this.e5NumericUpDown.StateActive.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.e5NumericUpDown.StateCommon.Back.Color1 = System.Drawing.Color.DarkGray;
            this.e5NumericUpDown.StateCommon.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.e5NumericUpDown.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.e5NumericUpDown.StateCommon.Border.Rounding = 3;
            this.e5NumericUpDown.StateCommon.Content.Color1 = System.Drawing.Color.Black;
            this.e5NumericUpDown.StateDisabled.Back.Color1 = System.Drawing.Color.DimGray;
            this.e5NumericUpDown.StateDisabled.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.e5NumericUpDown.StateDisabled.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.e5NumericUpDown.StateDisabled.Content.Color1 = System.Drawing.Color.Silver;
            this.e5NumericUpDown.TabIndex = 8;
            this.e5NumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.e5NumericUpDown.Visible = false;
            this.e5NumericUpDown.ValueChanged += new System.EventHandler(this.colorValueNumericUpDown_ValueChanged);
            // 
            // pipetteTimer
            // 
            this.pipetteTimer.Interval = 25;
            this.pipetteTimer.Tick += new System.EventHandler(this.pipetteTimer_Tick);
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            // 
            // InstantKeyframeColorToneControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.DimGray;
            this.Controls.Add(this.valueTableLayoutPanel);
            this.Controls.Add(this.titleTableLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.Name = "InstantKeyframeColorToneControl";
            this.Size = new System.Drawing.Size(271, 218);
            this.titleTableLayoutPanel.ResumeLayout(false);
            this.titleTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.instantKeyframeGadget)).EndInit();
            this.valueTableLayoutPanel.ResumeLayout(false);
            this.valueTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
