/*
 * Edits a single Orientation3D through up to six configurable rows and keeps it in step with a
 * keyframe editor service. User edits enter through the shared slider and number box ValueChanged
 * handlers. These convert the shown value back to stored units, update O3D through SetCurrentO3D,
 * write it to the editor with ApplyCurrentValue, restyle the panel and push the new value into the
 * other controls. Refreshes run the other way: media time and playing events call Update, which
 * reloads O3D from the editor when its ModifyCount has moved. DisableNotifyCount and Initialized
 * keep the two paths from feeding each other, and BeginInit/EndInit bracket configuration so the
 * rows are built once and then, at run time, filled with the neutral value.
 */
using System;
using System.Windows.Forms;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.MediaClr.Krypton;
using System.ComponentModel;
using System.Drawing;
using ComponentFactory.Krypton.Toolkit;
using melveLia.UI.Controls;
using melveLia.pSystemClr;

namespace melveLia.MedullaClr.MediaClr.KryptonEx {
    /// <summary>
    /// Panel that edits one Orientation3D (translate, scale, angle) through up to six rows, each a
    /// label, a slider and a number box. Which component each row edits is set by
    /// Element0..Element5; a row set to Unknown is hidden. The edited value is held in O3D and
    /// written to the keyframe editor only when that editor is a ValueEditor.
    /// </summary>
    public class InstantKeyframeOrientation3DControl : UserControl, ISupportInitialize, IInstantKeyframeControl, IInstantKeyframeElement {
        /// <summary>
        /// Re-entrancy guard. While above zero, the slider and number box ValueChanged handlers do
        /// nothing, so values the code pushes into the controls are not read back as user edits.
        /// Always raise and lower it in try/finally pairs.
        /// </summary>
        private int DisableNotifyCount = 0;
        /// <summary>
        /// Set by Register and cleared by Unregister. The Neutralized setter calls TouchState on it
        /// only while it is non-null, so an unregistered panel still restyles itself but notifies
        /// no one.
        /// </summary>
        private IInstantManager RegisteredManager;

        /// <summary>
        /// Unknown hides a row. ValueOf, CombineValue and GetLabelText each switch on these values,
        /// so a new member needs a case in all three, or its row reads 0, edits nothing and is
        /// labelled "?".
        /// </summary>
        public enum ElementType {
            Unknown,
            TranslationX,
            TranslationY,
            TranslationZ,
            ScaleX,
            ScaleY,
            ScaleZ,
            ScaleXY,
            RotationX,
            RotationY,
            RotationZ
        }

        /// <summary>
        /// Indexed in parallel with ElementScales and the three control arrays, so all five must
        /// stay six long and in the same row order.
        /// </summary>
        private ElementType[] ElementTypes = new ElementType[6] { ElementType.Unknown, ElementType.Unknown, ElementType.Unknown, ElementType.Unknown, ElementType.Unknown, ElementType.Unknown };
        /// <summary>
        /// Multiplier between the stored value and what the row shows. Shown = stored * scale, and
        /// an edit is stored as shown / scale. With scale 100, a stored 0.5 shows as 50, and typing
        /// 75 stores 0.75.
        /// </summary>
        private float[] ElementScales = new float[6] { 1.0f, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f };
        /// <summary>
        /// Filled in the constructor in row order and set to null by PrvDispose, so anything that
        /// indexes them must run between those two points.
        /// </summary>
        private KryptonNumericUpDown[] NumericUpDownCtrls;
        private ValueSliderControl[] SliderCtrls;
        private KryptonLabel[] LabelCtrls;
        /// <summary>
        /// Cached result of comparing O3D with NeutralValue, recomputed on every SetCurrentO3D.
        /// UpdateValueCtrlState reads it to choose the dimmed or normal look. It stays false until
        /// the first SetCurrentO3D, because the constructor assigns O3D directly.
        /// </summary>
        private bool NeutralState;
        /// <summary>
        /// True by default so property setters used outside designer initialization rebuild rows at
        /// once. BeginInit clears it until EndInit.
        /// </summary>
        private bool Initialized = true;
        /// <summary>
        /// Starts at the largest uint so the first Update(false) almost surely sees a ModifyCount
        /// that differs, and reads from the editor.
        /// </summary>
        private uint LastModifyCount = uint.MaxValue;
        /// <summary>
        /// The working value shown by the rows. Every change after construction goes through
        /// SetCurrentO3D so NeutralState follows it.
        /// </summary>
        private Orientation3D O3D;
        /// <summary>
        /// Used by EndInit and Reset as the value to show and, in Reset, to write.
        /// </summary>
        private Orientation3D mNeutralValue = Orientation3D.Default;

        /// <summary>
        /// The control arrays are filled after InitializeComponent, because the per-row fields do
        /// not exist before it. Configuration setters that index these arrays must not run earlier.
        /// </summary>
        public InstantKeyframeOrientation3DControl() {
            // Creates the per-row controls and subscribes every slider and number box to the two
            // shared ValueChanged handlers.
            InitializeComponent();
            // Assigned directly rather than through SetCurrentO3D, so NeutralState is not
            // recomputed here.
            O3D = Orientation3D.Default;

            // Index i in all three arrays is row i of the value table, matching ElementTypes[i]
            // and ElementScales[i].
            NumericUpDownCtrls = new KryptonNumericUpDown[6] { e0NumericUpDown, e1NumericUpDown, e2NumericUpDown, e3NumericUpDown, e4NumericUpDown, e5NumericUpDown };
            SliderCtrls = new ValueSliderControl[6] { e0ValueSlider, e1ValueSlider, e2ValueSlider, e3ValueSlider, e4ValueSlider, e5ValueSlider };
            LabelCtrls = new KryptonLabel[6] { e0Label, e1Label, e2Label, e3Label, e4Label, e5Label };
        }

        private void PrvDispose() {
            // After this, the per-row configuration properties must not be used. OnEnabledChanged
            // checks SliderCtrls for null for this reason.
            NumericUpDownCtrls = null; SliderCtrls = null; LabelCtrls = null;

            // Goes through the property setter, so the gadget's editor link is cleared as well.
            InstantEditorService = null;
            // Goes through the setter, which detaches both event handlers from the current
            // component and passes null to the gadget.
            MediaProperty = null;
        }

        /// <summary>
        /// Between BeginInit and EndInit, Element/Scale setters skip rebuilding and the
        /// ValueChanged handlers ignore changes. EndInit then does a single build.
        /// </summary>
        public void BeginInit() {
            // While false, the Element and Scale setters only store their values, and both the
            // media event handlers and the ValueChanged handlers ignore their events.
            Initialized = false;
        }

        /// <summary>
        /// Rows are built first so the later value pushes reach rows that are visible and tagged.
        /// Sizing, the neutral value and styling happen only at run time, not in the designer.
        /// Initialized is set last, so the pushes made here are not treated as user edits.
        /// </summary>
        public void EndInit() {
            // Runs in the designer too, so row visibility and labels follow the configured types
            // in design view.
            BuildElementControls();

            // Skipped when either design flag is set, so the designer never resizes the panel,
            // writes values into the rows or restyles them.
            if (DesignMode == false && Medulla.IsInDesigner == false) {
                // Measures PreferredSize after the rows are built, so the fixed height is taken
                // with the row visibility just applied.
                ReplaceAutoSize();

                // Because O3D now equals NeutralValue, NeutralState becomes true and the panel
                // starts with the dimmed look and Neutralized set to True.
                SetCurrentO3D(NeutralValue);
                UpdateValueCtrls();
                UpdateValueCtrlState();
            }

            // From here on, the Element and Scale setters rebuild the rows at once and the
            // handlers accept events.
            Initialized = true;
        }

        [DefaultValue(typeof(IMediaKeyframeInstantEditorService), "null")]
        [Category("Linking")]
        public IMediaKeyframeInstantEditorService InstantEditorService {
            // Returns the stored field, not the gadget's copy. The setter keeps the two the same.
            get { return mInstantEditorService; }
            // Forwarded to the gadget as well, so the gadget and the rows always work on the same
            // editor.
            set { mInstantEditorService = value; instantKeyframeGadget.InstantEditorService = value; }
        }
        private IMediaKeyframeInstantEditorService mInstantEditorService = null;

        [DefaultValue(typeof(MediaPropertyComponent), "null")]
        [Category("Linking")]
        public MediaPropertyComponent MediaProperty {
            get { return mMediaProperty; }
            // Handlers are moved from the old component to the new one, so events from a component
            // that was replaced never refresh this panel. Assigning the same instance changes
            // nothing.
            set {
                if (mMediaProperty != value) {
                    if (mMediaProperty != null) {
                        // Removal works with a fresh delegate because delegates compare equal when
                        // they share target and method.
                        mMediaProperty.MediaTimeChanged -= new EventHandler(mMediaProperty_MediaTimeChanged);
                        mMediaProperty.PlayingChanged -= new EventHandler(mMediaProperty_PlayingChanged);
                    }
                    mMediaProperty = value;
                    // The gadget is given the new component even when it is null, so it never
                    // keeps a replaced one.
                    instantKeyframeGadget.MediaProperty = value;
                    if (mMediaProperty != null) {
                        mMediaProperty.MediaTimeChanged += new EventHandler(mMediaProperty_MediaTimeChanged);
                        mMediaProperty.PlayingChanged += new EventHandler(mMediaProperty_PlayingChanged);
                    }
                }
            }
        }
        private MediaPropertyComponent mMediaProperty = null;

        /// <summary>
        /// Unlike the time handler, this one does not check Playing or Online, so it refreshes both
        /// when playback starts and when it stops.
        /// </summary>
        void mMediaProperty_PlayingChanged(object sender, EventArgs e) {
            if (Initialized) {
                // Calls the parameterless Update declared here, which refreshes the gadget before
                // the rows.
                Update();
            }
        }

        /// <summary>
        /// Time changes are ignored while playing or offline. PlayingChanged refreshes without that
        /// filter, so the panel catches up as soon as playback stops.
        /// </summary>
        void mMediaProperty_MediaTimeChanged(object sender, EventArgs e) {
            // MediaProperty is non-null here, because this handler is attached only while a
            // component is set.
            if (Initialized && MediaProperty.Playing == false && MediaProperty.Online) {
                Update();
            }
        }

        # region Conf

        # region Conf General

        /// <summary>
        /// Reads and writes titleLabel directly, so the value is available before EndInit.
        /// </summary>
        [DefaultValue("Text")]
        [Category("Conf")]
        public string LabelText {
            get { return titleLabel.Text; }
            set { titleLabel.Text = value; }
        }

        [DefaultValue(typeof(Image), "null")]
        [Category("Conf")]
        public Image LabelImage {
            // Passes through to the title label's image.
            get { return titleLabel.Values.Image; }
            set { titleLabel.Values.Image = value; }
        }

        /// <summary>
        /// Hidden from the property grid. Used by Reset and at EndInit, and as the reference for
        /// the neutral look.
        /// </summary>
        [Browsable(false)]
        [Category("Conf")]
        public Orientation3D NeutralValue {
            // The setter only stores the value. NeutralState and the look are not recomputed until
            // the next SetCurrentO3D and UpdateValueCtrlState.
            get { return mNeutralValue; }
            set { mNeutralValue = value; }
        }

        # endregion

        # region Conf Element

        [DefaultValue(ElementType.Unknown)]
        [Category("Conf Element 0")]
        public ElementType Element0 {
            get { return ElementTypes[0]; }
            set {
                // Changing the component type re-tags the row and replaces its label with the
                // default text for that type.
                if (ElementTypes[0] != value) {
                    // Stored even before EndInit, so BuildElementControls at EndInit sees every
                    // row's type.
                    ElementTypes[0] = value;
                    if (Initialized) {
                        // Rebuilds all six rows, not only this one. After initialization this
                        // replaces every row's label with its type's default text.
                        BuildElementControls();
                    }
                }
            }
        }

        [DefaultValue(1.0f)]
        [Category("Conf Element 0")]
        public float Scale0 {
            get { return ElementScales[0]; }
            set {
                // A new scale does not rescale the shown value here. The controls pick it up on
                // the next value push.
                if (ElementScales[0] != value) {
                    // Must be nonzero: both ValueChanged handlers divide the shown value by it.
                    ElementScales[0] = value;
                    if (Initialized) {
                        // BuildElementControls does not read scales. It re-applies visibility,
                        // tags and default labels to every row, so a scale change also resets
                        // custom label text.
                        BuildElementControls();
                    }
                }
            }
        }

        [DefaultValue(0)]
        [Category("Conf Element 0")]
        public int Element0_SliderMinimum {
            // The slider range is a double, and the cast truncates toward zero. A minimum of 2.7
            // reads back as 2 and -0.5 as 0.
            get { return (int)SliderCtrls[0].Minimum; }
            // Changing the range does not re-clamp the shown value. The next value push clamps to
            // the new limits.
            set { SliderCtrls[0].Minimum = value; }
        }

        [DefaultValue(10)]
        [Category("Conf Element 0")]
        public int Element0_SliderMaximum {
            get { return (int)SliderCtrls[0].Maximum; }
            set { SliderCtrls[0].Maximum = value; }
        }

        [DefaultValue(2)]
        [Category("Conf Element 0")]
        public int Element0_SliderLargeChange {
            // Also a double on the slider, truncated the same way when read.
            get { return (int)SliderCtrls[0].LargeChange; }
            set { SliderCtrls[0].LargeChange = value; }
        }

        [DefaultValue(0)]
        [Category("Conf Element 0")]
        public int Element0_NumericMinimum {
            // The box range is decimal. The cast truncates, so -0.5 reads back as 0.
            get { return (int)NumericUpDownCtrls[0].Minimum; }
            set { NumericUpDownCtrls[0].Minimum = value; }
        }

        [DefaultValue(100)]
        [Category("Conf Element 0")]
        public int Element0_NumericMaximum {
            get { return (int)NumericUpDownCtrls[0].Maximum; }
            // The box's range, in shown units (stored value times the row scale).
            set { NumericUpDownCtrls[0].Maximum = value; }
        }

        /// <summary>
        /// No DefaultValue here. The designer uses the ResetElement0_Label and
        /// ShouldSerializeElement0_Label pair instead to decide reset and saving.
        /// </summary>
        [Category("Conf Element 0")]
        public string Element0_Label {
            get { return LabelCtrls[0].Text; }
            set { LabelCtrls[0].Text = value; }
        }

        public void ResetElement0_Label() {
            // Restores the placeholder text InitializeComponent gives this label. SetupValueCtrl
            // treats that text as replaceable during initialization.
            LabelCtrls[0].Text = "e0";
        }

        /// <summary>
        /// The label is saved only when it differs both from the designer default and from the text
        /// the element type would generate. Otherwise the generated text is rebuilt on load rather
        /// than stored.
        /// </summary>
        public bool ShouldSerializeElement0_Label() {
            return LabelCtrls[0].Text != "e0" && LabelCtrls[0].Text != GetLabelText(Element0);
        }

        /// <summary>
        /// Second row; same handling as Element0.
        /// </summary>
        [DefaultValue(ElementType.Unknown)]
        [Category("Conf Element 1")]
        public ElementType Element1 {
            get { return ElementTypes[1]; }
            set {
                if (ElementTypes[1] != value) {
                    ElementTypes[1] = value;
                    if (Initialized) {
                        BuildElementControls();
                    }
                }
            }
        }

        /// <summary>
        /// Second row's display multiplier, with the same rules as Scale0.
        /// </summary>
        [DefaultValue(1.0f)]
        [Category("Conf Element 1")]
        public float Scale1 {
            get { return ElementScales[1]; }
            set {
                if (ElementScales[1] != value) {
                    ElementScales[1] = value;
                    if (Initialized) {
                        BuildElementControls();
                    }
                }
            }
        }

        [DefaultValue(0)]
        [Category("Conf Element 1")]
        public int Element1_SliderMinimum {
            get { return (int)SliderCtrls[1].Minimum; }
            set { SliderCtrls[1].Minimum = value; }
        }

        [DefaultValue(10)]
        [Category("Conf Element 1")]
        public int Element1_SliderMaximum {
            get { return (int)SliderCtrls[1].Maximum; }
            set { SliderCtrls[1].Maximum = value; }
        }

        [DefaultValue(2)]
        [Category("Conf Element 1")]
        public int Element1_SliderLargeChange {
            get { return (int)SliderCtrls[1].LargeChange; }
            set { SliderCtrls[1].LargeChange = value; }
        }

        [DefaultValue(0)]
        [Category("Conf Element 1")]
        public int Element1_NumericMinimum {
            get { return (int)NumericUpDownCtrls[1].Minimum; }
            set { NumericUpDownCtrls[1].Minimum = value; }
        }

        [DefaultValue(100)]
        [Category("Conf Element 1")]
        public int Element1_NumericMaximum {
            get { return (int)NumericUpDownCtrls[1].Maximum; }
            set { NumericUpDownCtrls[1].Maximum = value; }
        }

        [Category("Conf Element 1")]
        public string Element1_Label {
            get { return LabelCtrls[1].Text; }
            set { LabelCtrls[1].Text = value; }
        }

        public void ResetElement1_Label() {
            LabelCtrls[1].Text = "e1";
        }

        public bool ShouldSerializeElement1_Label() {
            return LabelCtrls[1].Text != "e1" && LabelCtrls[1].Text != GetLabelText(Element1);
        }

        /// <summary>
        /// Third row; same handling as Element0.
        /// </summary>
        [DefaultValue(ElementType.Unknown)]
        [Category("Conf Element 2")]
        public ElementType Element2 {
            get { return ElementTypes[2]; }
            set {
                if (ElementTypes[2] != value) {
                    ElementTypes[2] = value;
                    if (Initialized) {
                        BuildElementControls();
                    }
                }
            }
        }

        [DefaultValue(1.0f)]
        [Category("Conf Element 2")]
        public float Scale2 {
            get { return ElementScales[2]; }
            set {
                if (ElementScales[2] != value) {
                    ElementScales[2] = value;
                    if (Initialized) {
                        BuildElementControls();
                    }
                }
            }
        }

        [DefaultValue(0)]
        [Category("Conf Element 2")]
        public int Element2_SliderMinimum {
            get { return (int)SliderCtrls[2].Minimum; }
            set { SliderCtrls[2].Minimum = value; }
        }

        [DefaultValue(10)]
        [Category("Conf Element 2")]
        public int Element2_SliderMaximum {
            get { return (int)SliderCtrls[2].Maximum; }
            set { SliderCtrls[2].Maximum = value; }
        }

        [DefaultValue(2)]
        [Category("Conf Element 2")]
        public int Element2_SliderLargeChange {
            get { return (int)SliderCtrls[2].LargeChange; }
            set { SliderCtrls[2].LargeChange = value; }
        }

        [DefaultValue(0)]
        [Category("Conf Element 2")]
        public int Element2_NumericMinimum {
            get { return (int)NumericUpDownCtrls[2].Minimum; }
            set { NumericUpDownCtrls[2].Minimum = value; }
        }

        [DefaultValue(100)]
        [Category("Conf Element 2")]
        public int Element2_NumericMaximum {
            get { return (int)NumericUpDownCtrls[2].Maximum; }
            set { NumericUpDownCtrls[2].Maximum = value; }
        }

        [Category("Conf Element 2")]
        public string Element2_Label {
            get { return LabelCtrls[2].Text; }
            set { LabelCtrls[2].Text = value; }
        }

        public void ResetElement2_Label() {
            LabelCtrls[2].Text = "e2";
        }

        public bool ShouldSerializeElement2_Label() {
            return LabelCtrls[2].Text != "e2" && LabelCtrls[2].Text != GetLabelText(Element2);
        }

        /// <summary>
        /// Fourth row; same handling as Element0.
        /// </summary>
        [DefaultValue(ElementType.Unknown)]
        [Category("Conf Element 3")]
        public ElementType Element3 {
            get { return ElementTypes[3]; }
            set {
                if (ElementTypes[3] != value) {
                    ElementTypes[3] = value;
                    if (Initialized) {
                        BuildElementControls();
                    }
                }
            }
        }

        [DefaultValue(1.0f)]
        [Category("Conf Element 3")]
        public float Scale3 {
            get { return ElementScales[3]; }
            set {
                if (ElementScales[3] != value) {
                    ElementScales[3] = value;
                    if (Initialized) {
                        BuildElementControls();
                    }
                }
            }
        }

        [DefaultValue(0)]
        [Category("Conf Element 3")]
        public int Element3_SliderMinimum {
            get { return (int)SliderCtrls[3].Minimum; }
            set { SliderCtrls[3].Minimum = value; }
        }

        [DefaultValue(10)]
        [Category("Conf Element 3")]
        public int Element3_SliderMaximum {
            get { return (int)SliderCtrls[3].Maximum; }
            set { SliderCtrls[3].Maximum = value; }
        }

        [DefaultValue(2)]
        [Category("Conf Element 3")]
        public int Element3_SliderLargeChange {
            get { return (int)SliderCtrls[3].LargeChange; }
            set { SliderCtrls[3].LargeChange = value; }
        }

        [DefaultValue(0)]
        [Category("Conf Element 3")]
        public int Element3_NumericMinimum {
            get { return (int)NumericUpDownCtrls[3].Minimum; }
            set { NumericUpDownCtrls[3].Minimum = value; }
        }

        [DefaultValue(100)]
        [Category("Conf Element 3")]
        public int Element3_NumericMaximum {
            get { return (int)NumericUpDownCtrls[3].Maximum; }
            set { NumericUpDownCtrls[3].Maximum = value; }
        }

        [Category("Conf Element 3")]
        public string Element3_Label {
            get { return LabelCtrls[3].Text; }
            set { LabelCtrls[3].Text = value; }
        }

        public void ResetElement3_Label() {
            LabelCtrls[3].Text = "e3";
        }

        public bool ShouldSerializeElement3_Label() {
            return LabelCtrls[3].Text != "e3" && LabelCtrls[3].Text != GetLabelText(Element3);
        }

        /// <summary>
        /// Fifth row; same handling as Element0.
        /// </summary>
        [DefaultValue(ElementType.Unknown)]
        [Category("Conf Element 4")]
        public ElementType Element4 {
            get { return ElementTypes[4]; }
            set {
                if (ElementTypes[4] != value) {
                    ElementTypes[4] = value;
                    if (Initialized) {
                        BuildElementControls();
                    }
                }
            }
        }

        [DefaultValue(1.0f)]
        [Category("Conf Element 4")]
        public float Scale4 {
            get { return ElementScales[4]; }
            set {
                if (ElementScales[4] != value) {
                    ElementScales[4] = value;
                    if (Initialized) {
                        BuildElementControls();
                    }
                }
            }
        }

        [DefaultValue(0)]
        [Category("Conf Element 4")]
        public int Element4_SliderMinimum {
            get { return (int)SliderCtrls[4].Minimum; }
            set { SliderCtrls[4].Minimum = value; }
        }

        [DefaultValue(10)]
        [Category("Conf Element 4")]
        public int Element4_SliderMaximum {
            get { return (int)SliderCtrls[4].Maximum; }
            set { SliderCtrls[4].Maximum = value; }
        }

        [DefaultValue(2)]
        [Category("Conf Element 4")]
        public int Element4_SliderLargeChange {
            get { return (int)SliderCtrls[4].LargeChange; }
            set { SliderCtrls[4].LargeChange = value; }
        }

        [DefaultValue(0)]
        [Category("Conf Element 4")]
        public int Element4_NumericMinimum {
            get { return (int)NumericUpDownCtrls[4].Minimum; }
            set { NumericUpDownCtrls[4].Minimum = value; }
        }

        [DefaultValue(100)]
        [Category("Conf Element 4")]
        public int Element4_NumericMaximum {
            get { return (int)NumericUpDownCtrls[4].Maximum; }
            set { NumericUpDownCtrls[4].Maximum = value; }
        }

        [Category("Conf Element 4")]
        public string Element4_Label {
            get { return LabelCtrls[4].Text; }
            set { LabelCtrls[4].Text = value; }
        }

        public void ResetElement4_Label() {
            LabelCtrls[4].Text = "e4";
        }

        public bool ShouldSerializeElement4_Label() {
            return LabelCtrls[4].Text != "e4" && LabelCtrls[4].Text != GetLabelText(Element4);
        }

        /// <summary>
        /// Sixth row; same handling as Element0.
        /// </summary>
        [DefaultValue(ElementType.Unknown)]
        [Category("Conf Element 5")]
        public ElementType Element5 {
            get { return ElementTypes[5]; }
            set {
                if (ElementTypes[5] != value) {
                    ElementTypes[5] = value;
                    if (Initialized) {
                        BuildElementControls();
                    }
                }
            }
        }

        [DefaultValue(1.0f)]
        [Category("Conf Element 5")]
        public float Scale5 {
            get { return ElementScales[5]; }
            set {
                if (ElementScales[5] != value) {
                    ElementScales[5] = value;
                    if (Initialized) {
                        BuildElementControls();
                    }
                }
            }
        }

        [DefaultValue(0)]
        [Category("Conf Element 5")]
        public int Element5_SliderMinimum {
            get { return (int)SliderCtrls[5].Minimum; }
            set { SliderCtrls[5].Minimum = value; }
        }

        [DefaultValue(10)]
        [Category("Conf Element 5")]
        public int Element5_SliderMaximum {
            get { return (int)SliderCtrls[5].Maximum; }
            set { SliderCtrls[5].Maximum = value; }
        }

        [DefaultValue(2)]
        [Category("Conf Element 5")]
        public int Element5_SliderLargeChange {
            get { return (int)SliderCtrls[5].LargeChange; }
            set { SliderCtrls[5].LargeChange = value; }
        }

        [DefaultValue(0)]
        [Category("Conf Element 5")]
        public int Element5_NumericMinimum {
            get { return (int)NumericUpDownCtrls[5].Minimum; }
            set { NumericUpDownCtrls[5].Minimum = value; }
        }

        [DefaultValue(100)]
        [Category("Conf Element 5")]
        public int Element5_NumericMaximum {
            get { return (int)NumericUpDownCtrls[5].Maximum; }
            set { NumericUpDownCtrls[5].Maximum = value; }
        }

        [Category("Conf Element 5")]
        public string Element5_Label {
            get { return LabelCtrls[5].Text; }
            set { LabelCtrls[5].Text = value; }
        }

        public void ResetElement5_Label() {
            LabelCtrls[5].Text = "e5";
        }

        public bool ShouldSerializeElement5_Label() {
            return LabelCtrls[5].Text != "e5" && LabelCtrls[5].Text != GetLabelText(Element5);
        }

        # endregion

        # endregion

        # region Conf Hidden

        /// <summary>
        /// Tri-state summary of the neutral state for the manager. Set only from
        /// UpdateValueCtrlState.
        /// </summary>
        [Browsable(false)]
        public TripleBoolean Neutralized {
            get {
                return mNeutralized;
            }
            // Private, so only UpdateValueCtrlState drives it. Assigning the value it already
            // holds changes no image and sends no TouchState.
            private set {
                if (mNeutralized != value) {
                    mNeutralized = value;
                    // The reset button loses its image while neutral, because there is nothing to
                    // reset. The manager is told of each real change so it can re-read the state.
                    resetButton.Values.Image = (value == TripleBoolean.True) ? null : global::melveLia.MedullaClr.MediaClr.KryptonEx.Properties.Resources.cross_small_circle16;
                    if (RegisteredManager != null) {
                        RegisteredManager.TouchState();
                    }
                }
            }
        }
        /// <summary>
        /// Starts as default(TripleBoolean), so the first UpdateValueCtrlState that yields a
        /// different value updates the reset button and notifies the manager.
        /// </summary>
        private TripleBoolean mNeutralized;

        /// <summary>
        /// Redeclared only to carry a DefaultValue equal to the margin InitializeComponent sets, so
        /// the designer treats that margin as unchanged.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Padding), "0,0,0,1")]
        public new Padding Margin {
            get { return base.Margin; }
            set { base.Margin = value; }
        }

        /// <summary>
        /// Same reason as Margin: DimGray matches the back color set in InitializeComponent.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(System.Drawing.Color), "DimGray")]
        public new Color BackColor {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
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

        # endregion

        # region IInstantKeyframeControl

        public void Register(IInstantManager manager) {
            // Replaces any earlier manager without notifying it.
            RegisteredManager = manager;
        }

        /// <summary>
        /// The argument is not checked. Any call clears the registration.
        /// </summary>
        public void Unregister(IInstantManager manager) {
            RegisteredManager = null;
        }

        /// <summary>
        /// Maps the interface property onto Control.Enabled, so a change from the manager also runs
        /// OnEnabledChanged and restyles the sliders.
        /// </summary>
        bool IInstantKeyframeControl.Enabled {
            get {
                return this.Enabled;
            }
            set {
                this.Enabled = value;
            }
        }

        # endregion

        /// <summary>
        /// Hides Control.Update. It refreshes the gadget, then reloads values only if the editor's
        /// ModifyCount moved. Callers holding a Control reference get the base method instead.
        /// </summary>
        public new void Update() {
            // The gadget is refreshed even when the rows end up doing nothing, for example when
            // the editor is not a ValueEditor.
            instantKeyframeGadget.Update();
            // Passing false means the rows reload only when the editor reports a change.
            Update(false);
        }

        /// <summary>
        /// Does nothing unless the editor service is a ValueEditor. With force false, it reloads
        /// only when ModifyCount differs from the last count seen or written here. If the editor
        /// holds no orientation, the default is shown. Controls are repainted only when the value
        /// read differs from O3D.
        /// </summary>
        public void Update(bool force) {
            if (InstantEditorService == null) {
                return;
            }
            ValueEditor ve = InstantEditorService as ValueEditor;
            // Services of other types are linked to the gadget but never read or written by the
            // rows.
            if (ve == null) {
                return;
            }

            uint modifyCount;

            // The null branch cannot be reached after the check above, so the count always comes
            // from the service here.
            modifyCount = (InstantEditorService == null) ? 0 : InstantEditorService.ModifyCount;
            // Example: the last count seen is 7 and the editor reports 9, so the rows reload. If
            // it still reports 7, they reload only when force is true.
            if (LastModifyCount != modifyCount || force) {
                // Recorded before reading, so a reload is attempted once per count even if the
                // value read turns out unchanged.
                LastModifyCount = modifyCount;
                try {
                    // SetCurrentO3D followed by UpdateValueCtrls assigns control values. Without
                    // the guard, the ValueChanged handlers would treat those assignments as user
                    // edits and write them back.
                    DisableNotifyCount++;

                    // Starts from the default so an editor without an orientation shows the
                    // default rather than the previous value.
                    Orientation3D v = Orientation3D.Default;
                    if (Orientation3D.Contains(ve)) {
                        v.ReadFrom(ve);
                    }
                    // When the value read matches O3D, the controls keep their current state,
                    // including text the user is typing.
                    if (O3D != v) {
                        SetCurrentO3D(v);
                        UpdateValueCtrls();
                        UpdateValueCtrlState();
                    }
                } finally {
                    DisableNotifyCount--;
                }
            }
        }

        /// <summary>
        /// Every change to O3D goes through here so NeutralState is recomputed at once.
        /// UpdateValueCtrlState must still be called to show it.
        /// </summary>
        private void SetCurrentO3D(Orientation3D v) {
            O3D = v;
            // Must follow the assignment, because it compares the new O3D with NeutralValue.
            AfterCurrentValueChanged();
        }

        /// <summary>
        /// Changes one component of O3D, and both components for ScaleXY. Example: with Translate
        /// (1, 2, 3), TranslationY and 5 give Translate (1, 5, 3).
        /// </summary>
        private void EditCurrentValue(ElementType vt, float value) {
            SetCurrentO3D(CombineValue(O3D, vt, value));
        }

        private void AfterCurrentValueChanged() {
            // Exact equality. A single differing component, however small, makes the state
            // non-neutral.
            NeutralState = O3D == NeutralValue;
        }

        /// <summary>
        /// ScaleXY reads only X, so a value whose X and Y scales differ shows the X scale. Unknown
        /// or unlisted types read 0.
        /// </summary>
        private static float ValueOf(Orientation3D v, ElementType vt) {
            // Returns stored units. Callers multiply by the row scale before showing the value.
            switch (vt) {
            case ElementType.TranslationX: return v.Translate.X;
            case ElementType.TranslationY: return v.Translate.Y;
            case ElementType.TranslationZ: return v.Translate.Z;
            case ElementType.ScaleX: return v.Scale.X;
            case ElementType.ScaleY: return v.Scale.Y;
            case ElementType.ScaleZ: return v.Scale.Z;
            case ElementType.ScaleXY: return v.Scale.X;
            case ElementType.RotationX: return v.Angle.X;
            case ElementType.RotationY: return v.Angle.Y;
            case ElementType.RotationZ: return v.Angle.Z;
            }
            return 0.0f;
        }

        /// <summary>
        /// Returns a modified copy of v, with only the components named by vt replaced. ScaleXY
        /// writes the same value to X and Y, keeping uniform scaling in the plane.
        /// </summary>
        private static Orientation3D CombineValue(Orientation3D v, ElementType vt, float value) {
            // Every component is copied first, so the switch only overwrites the ones vt selects.
            // Example: Scale (1, 2, 3) with ScaleXY and 4 becomes (4, 4, 3). Unknown leaves all
            // nine unchanged.
            float translateX = v.Translate.X;
            float translateY = v.Translate.Y;
            float translateZ = v.Translate.Z;
            float scaleX = v.Scale.X;
            float scaleY = v.Scale.Y;
            float scaleZ = v.Scale.Z;
            float rotateX = v.Angle.X;
            float rotateY = v.Angle.Y;
            float rotateZ = v.Angle.Z;
            switch (vt) {
            case ElementType.TranslationX: translateX = value; break;
            case ElementType.TranslationY: translateY = value; break;
            case ElementType.TranslationZ: translateZ = value; break;
            case ElementType.ScaleX: scaleX = value; break;
            case ElementType.ScaleY: scaleY = value; break;
            case ElementType.ScaleZ: scaleZ = value; break;
            case ElementType.ScaleXY: scaleX = value; scaleY = value; break;
            case ElementType.RotationX: rotateX = value; break;
            case ElementType.RotationY: rotateY = value; break;
            case ElementType.RotationZ: rotateZ = value; break;
            }
            // All three vectors are rebuilt, whether or not they changed.
            v.Translate = new Vector3D32f(translateX, translateY, translateZ);
            v.Scale = new Vector3D32f(scaleX, scaleY, scaleZ);
            v.Angle = new Vector3D32f(rotateX, rotateY, rotateZ);
            return v;
        }

        private void BuildElementControls() {
            // Pairs each type with its row's label, number box and slider by index.
            for (int i = 0; i < ElementTypes.Length; ++i) {
                SetupValueCtrl(ElementTypes[i], LabelCtrls[i], NumericUpDownCtrls[i], SliderCtrls[i]);
            }
        }

        /// <summary>
        /// The Tag carries the element type, and the ValueChanged handlers depend on it to know
        /// which component to edit. Setting the label here overwrites any custom label text, except
        /// during initialization, where only the designer default text is replaced.
        /// </summary>
        private void SetupValueCtrl(ElementType vt, KryptonLabel label, KryptonNumericUpDown numCtrl, ValueSliderControl sliderCtrl) {
            // Unknown hides the label, slider and number box together. Any other type shows all
            // three.
            sliderCtrl.Visible = vt != ElementType.Unknown;
            numCtrl.Visible = vt != ElementType.Unknown;
            // The handlers unbox this Tag to find the component to edit, so it must be set before
            // any user edit reaches them.
            sliderCtrl.Tag = vt;
            numCtrl.Tag = vt;
            // Array.IndexOf gives the row number for the placeholder check. Example: during
            // initialization, row 2's label is replaced only while it still reads "e2", so a
            // designer-set custom label survives.
            if (Initialized || label.Text == "e" + Array.IndexOf(LabelCtrls, label)) {
                label.Text = GetLabelText(vt);
            }
            label.Visible = vt != ElementType.Unknown;
        }

        /// <summary>
        /// Clamps into the box's range before assigning, so an out-of-range value shows as the
        /// nearest limit instead of being rejected. For example, 250 in a 0..100 box shows 100. The
        /// stored O3D keeps 250 until the user edits this row.
        /// </summary>
        private void SetNumericUpDownValue(KryptonNumericUpDown ctrl, decimal value) {
            // Decimal comparison against the box's own limits, which are in shown units.
            value = Math.Min(value, ctrl.Maximum);
            value = Math.Max(value, ctrl.Minimum);
            ctrl.Value = value;
        }

        private void SetNumericUpDownValue(KryptonNumericUpDown ctrl, float value) {
            // The float to decimal conversion throws OverflowException for NaN, infinity or
            // magnitudes beyond decimal's range, before any clamping happens.
            SetNumericUpDownValue(ctrl, (decimal)value);
        }

        /// <summary>
        /// Same clamp in doubles for the slider. Example: -3 in a 0..10 slider shows 0.
        /// </summary>
        private void SetSliderValue(ValueSliderControl ctrl, double value) {
            value = Math.Min(value, ctrl.Maximum);
            value = Math.Max(value, ctrl.Minimum);
            ctrl.Value = value;
        }

        /// <summary>
        /// Either control may be null, to leave it untouched.
        /// </summary>
        private void SetValueCtrl(ElementType vt, float scale, KryptonNumericUpDown numCtrl, ValueSliderControl sliderCtrl) {
            // A null slider is the one being edited, so UpdateValueCtrls skipped it.
            if(sliderCtrl != null) {
                SetSliderValue(sliderCtrl, ValueOf(O3D, vt) * scale);
            }
            if (numCtrl != null) {
                // Shown value is the stored value times the scale. Example: stored 0.5 with scale
                // 100 gives 50, then it is clamped to the box range.
                SetNumericUpDownValue(numCtrl, ValueOf(O3D, vt) * scale);
            }
        }

        /// <summary>
        /// excludeCtrl is the control the user is working with. It is skipped so its own text or
        /// thumb position is not rewritten by the rounded or clamped value while it is being
        /// edited.
        /// </summary>
        private void UpdateValueCtrls(Control excludeCtrl) {
            // Hidden Unknown rows are pushed too. ValueOf gives them 0, which is then clamped to
            // their range.
            for (int i = 0; i < ElementTypes.Length; ++i) {
                SetValueCtrl(ElementTypes[i], ElementScales[i], (excludeCtrl == NumericUpDownCtrls[i]) ? null : NumericUpDownCtrls[i], (excludeCtrl == SliderCtrls[i]) ? null : SliderCtrls[i]);
            }
        }

        private void UpdateValueCtrls() {
            UpdateValueCtrls(null);
        }

        /// <summary>
        /// These are the same texts ShouldSerializeElementN_Label compares against, so changing one
        /// alters which labels get saved.
        /// </summary>
        private string GetLabelText(ElementType vt) {
            switch (vt) {
            case ElementType.TranslationX: return "Pos-X"; 
            case ElementType.TranslationY: return "Pos-Y"; 
            case ElementType.TranslationZ: return "Pos-Z"; 
            case ElementType.ScaleX: return "Scale-X"; 
            case ElementType.ScaleY: return "Scale-Y"; 
            case ElementType.ScaleZ: return "Scale-Z"; 
            case ElementType.ScaleXY: return "Scale"; 
            case ElementType.RotationX: return "Rotation-X"; 
            case ElementType.RotationY: return "Rotation-Y"; 
            case ElementType.RotationZ: return "Rotation-Z"; 
            }
            // Shown for Unknown, whose row is hidden anyway.
            return "?";
        }

        /// <summary>
        /// Scans from the end, so when two rows share a type the last one wins. Returns -1 when no
        /// row has the type.
        /// </summary>
        private int GetElementIndex(ElementType vt) {
            // Starts one past the end and decrements before each test. Example: with types
            // TranslationX, TranslationY, TranslationX in rows 0 to 2, asking for TranslationX
            // stops at 2. With no match the loop ends at -1.
            int ix = ElementTypes.Length;
            while (--ix >= 0) {
                if (ElementTypes[ix] == vt) {
                    break;
                }
            }
            return ix;
        }

        /// <summary>
        /// Scans from the start, so when two rows share a type the first one is returned. Returns
        /// null when no row has the type.
        /// </summary>
        private ValueSliderControl GetSliderControl(ElementType vt) {
            for (int i = 0; i < ElementTypes.Length; ++i) {
                if (ElementTypes[i] == vt) {
                    return SliderCtrls[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Also scans from the start, returning the first matching row's box or null.
        /// </summary>
        private KryptonNumericUpDown GetNumericUpDownControl(ElementType vt) {
            for (int i = 0; i < ElementTypes.Length; ++i) {
                if (ElementTypes[i] == vt) {
                    return NumericUpDownCtrls[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Neutral rows are dimmed: grey image effect, silver text, a darker box with no border.
        /// Only the run-time look changes; values are untouched.
        /// </summary>
        private void UpdateValueCtrlState() {
            // This assignment is what updates the reset button and notifies the manager, and only
            // when the value changes.
            Neutralized = NeutralState ? TripleBoolean.True : TripleBoolean.False;
            // The title label follows the same neutral styling as the row labels.
            titleLabel.StateNormal.Image.Effect = NeutralState ? PaletteImageEffect.GrayScaleGreen : PaletteImageEffect.Inherit;
            titleLabel.StateNormal.ShortText.Color1 = NeutralState ? Color.Silver : Color.White;

            // Hidden rows are styled too, so they look right if their type is set later.
            foreach (KryptonLabel ctrl in LabelCtrls) {
                ctrl.StateNormal.Image.Effect = NeutralState ? PaletteImageEffect.GrayScaleGreen : PaletteImageEffect.Inherit;
                ctrl.StateNormal.ShortText.Color1 = NeutralState ? Color.Silver : Color.White;
            }

            // Only the number boxes' common state is changed. Sliders keep their look.
            foreach (KryptonNumericUpDown ctrl in NumericUpDownCtrls) {
                ctrl.StateCommon.Back.Color1 = NeutralState ? Color.DimGray : Color.DarkGray;
                ctrl.StateCommon.Border.Draw = NeutralState ? InheritBool.False : InheritBool.True;
            }
        }
        
        /// <summary>
        /// Writes only when the editor already holds an orientation. ModifyCount is recorded after
        /// the write, so the next Update does not re-read the change this control just made.
        /// </summary>
        private void ApplyCurrentValue() {
            ValueEditor ve = InstantEditorService as ValueEditor;
            // For any other service type, nothing is written and LastModifyCount is left as it
            // was.
            if (ve != null) {
                if (Orientation3D.Contains(ve)) {
                    O3D.WriteTo(ve);
                }
                // Recorded even when nothing was written because the editor holds no orientation.
                LastModifyCount = InstantEditorService.ModifyCount;
            }
        }

        /// <summary>
        /// Order matters. O3D is set first, so the controls and the editor both receive the neutral
        /// value. TimeInvariant is set on the service before the write.
        /// </summary>
        public void Reset() {
            SetCurrentO3D(NeutralValue);

            if (InstantEditorService != null) {
                // Set on any service type, even one the rows do not write to.
                InstantEditorService.TimeInvariant = true;
            }

            // Pushes the neutral value into all rows, with no excluded control.
            UpdateValueCtrls();
            // Writes only when the service is a ValueEditor that already holds an orientation.
            ApplyCurrentValue();

            // Last, so the dimmed look and Neutralized reflect the value just written.
            UpdateValueCtrlState();
        }

        /// <summary>
        /// Fixes the height at the auto-sized preferred height while leaving the width free. Auto
        /// sizing is then turned off. Runs only when AutoSize is still true.
        /// </summary>
        private void ReplaceAutoSize() {
            if (AutoSize) {
                Size preferredSize = PreferredSize;
                // A zero width means neither a minimum nor a maximum width applies. Example: a
                // preferred height of 218 fixes the height at 218 and leaves the width to docking
                // or anchoring.
                MinimumSize = MaximumSize = new Size(0, preferredSize.Height);
                // Turned off after the limits are set, so later row visibility changes no longer
                // resize the panel.
                AutoSize = false;
            }
        }

        protected override void OnEnabledChanged(EventArgs e) {
            // The base call comes first, so Enabled already holds the new value when the sliders
            // are restyled.
            base.OnEnabledChanged(e);

            // Null only after dispose, when the arrays are cleared.
            if (SliderCtrls != null) {
                foreach (ValueSliderControl ctrl in SliderCtrls) {
                    // Sliders of hidden rows are switched as well.
                    ctrl.ButtonStyle = Enabled ? ValueSliderControl.ButtonType.MoveToClick : ValueSliderControl.ButtonType.Disabled;
                }
            }
        }

        /// <summary>
        /// Handles user edits from any row's number box. The row's type comes from its Tag and the
        /// scale from that row's index. O3D changes first, then the editor is written, then the
        /// look, then the other controls of every row. The guard is raised so those pushes do not
        /// come back through here.
        /// </summary>
        private void valueNumericUpDown_ValueChanged(object sender, EventArgs e) {
            // All four checks must pass. Pushes made by the code, events before EndInit and
            // design-time changes are all ignored.
            if (Initialized && DisableNotifyCount == 0 && DesignMode == false && Medulla.IsInDesigner == false) {
                KryptonNumericUpDown ctrl = (KryptonNumericUpDown)sender;
                // The Tag was set by SetupValueCtrl and names this row's component.
                ElementType vt = (ElementType)ctrl.Tag;
                // Row index for the scale lookup, found through GetElementIndex.
                int ix = GetElementIndex(vt);
                // Shown value back to stored units, for example 75 with scale 100 stores 0.75.
                float value = ((float)ctrl.Value) / ElementScales[ix];
                ValueSliderControl ctrlSlider = GetSliderControl(vt);
                try {
                    DisableNotifyCount++;

                    // O3D is updated before the write, because ApplyCurrentValue writes O3D
                    // itself.
                    EditCurrentValue(vt, value);
                    // Also records the editor's new ModifyCount, so the next Update does not
                    // re-read this edit.
                    ApplyCurrentValue();

                    UpdateValueCtrlState();
                    // Passing ctrl leaves the box being typed in alone while its slider and every
                    // other row are refreshed.
                    UpdateValueCtrls(ctrl);
                } finally {
                    DisableNotifyCount--;
                }
            }
        }

        /// <summary>
        /// Same flow as the number box handler, driven by a slider.
        /// </summary>
        private void valueValueSlider_ValueChanged(object sender, EventArgs e) {
            if (Initialized && DisableNotifyCount == 0 && DesignMode == false && Medulla.IsInDesigner == false) {
                ValueSliderControl ctrl = (ValueSliderControl)sender;
                ElementType vt = (ElementType)ctrl.Tag;
                int ix = GetElementIndex(vt);
                // The slider's double value is narrowed to float before dividing by the row scale.
                float value = ((float)(ctrl.Value)) / ElementScales[ix];
                KryptonNumericUpDown ctrlNumericUpDown = GetNumericUpDownControl(vt);
                try {
                    DisableNotifyCount++;

                    // Same order as the number box handler: O3D, then the editor, then the look,
                    // then the controls.
                    EditCurrentValue(vt, value);
                    ApplyCurrentValue();

                    UpdateValueCtrlState();
                    // Here the slider is excluded, so the matching number box follows the drag.
                    UpdateValueCtrls(ctrl);
                } finally {
                    DisableNotifyCount--;
                }
            }
        }

        /// <summary>
        /// The guard covers the control pushes made by Reset.
        /// </summary>
        private void resetButton_Click(object sender, EventArgs e) {
            try {
                DisableNotifyCount++;

                // Reset also writes the neutral value to the editor and restyles the panel.
                Reset();
            } finally {
                DisableNotifyCount--;
            }
        }

        /// <summary>
        /// PrvDispose runs whenever disposing. It drops the editor link and
        /// unsubscribes from the media property through its setter.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                // Runs before the components container is disposed and before the base call.
                PrvDispose();
            }
            if (disposing && (components != null)) {
                components.Dispose();
            }
            // Called in both cases so the base control releases its resources.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds a top-docked title strip, holding the reset button, title label and gadget, above
        /// a six-row value table that fills the rest. Row 0 starts visible and rows 1 to 5 start
        /// hidden, until BuildElementControls sets visibility from the types. Every slider and
        /// number box is subscribed to the two shared ValueChanged handlers here.
        /// </summary>
        private void InitializeComponent() {
            this.titleTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.resetButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.titleLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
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
            this.resetButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.NavigatorMini;
            this.resetButton.CanFocus = false;
            this.resetButton.Location = new System.Drawing.Point(1, 11);
            this.resetButton.Margin = new System.Windows.Forms.Padding(0);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new System.Drawing.Size(14, 14);
            this.resetButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-2);
            this.resetButton.TabIndex = 4;
            this.resetButton.Values.Image = global::melveLia.MedullaClr.MediaClr.KryptonEx.Properties.Resources.cross_small_circle16;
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
            this.e0ValueSlider.TickType = melveLia.UI.Controls.ValueSliderControl.TickMode.Composite;
            this.e0ValueSlider.TrackBorderColor = System.Drawing.Color.Transparent;
            this.e0ValueSlider.TrackDepth = 2;
            this.e0ValueSlider.TrackInnerImage = null;
            this.e0ValueSlider.TrackInnerStyle = melveLia.UI.Controls.ValueSliderControl.TrackInnerStyleType.Solid;
            this.e0ValueSlider.TrackShadow = true;
            this.e0ValueSlider.Value = 0D;
            this.e0ValueSlider.ValueChanged += new melveLia.UI.Controls.ValueSliderControl.ValueChangedDelegate(this.valueValueSlider_ValueChanged);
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
            this.e0NumericUpDown.ValueChanged += new System.EventHandler(this.valueNumericUpDown_ValueChanged);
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
            this.e1ValueSlider.TickType = melveLia.UI.Controls.ValueSliderControl.TickMode.Composite;
            this.e1ValueSlider.TrackBorderColor = System.Drawing.Color.Transparent;
            this.e1ValueSlider.TrackDepth = 2;
            this.e1ValueSlider.TrackInnerImage = null;
            this.e1ValueSlider.TrackInnerStyle = melveLia.UI.Controls.ValueSliderControl.TrackInnerStyleType.Solid;
            this.e1ValueSlider.TrackShadow = true;
            this.e1ValueSlider.Value = 0D;
            this.e1ValueSlider.Visible = false;
            this.e1ValueSlider.ValueChanged += new melveLia.UI.Controls.ValueSliderControl.ValueChangedDelegate(this.valueValueSlider_ValueChanged);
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
            this.e1NumericUpDown.ValueChanged += new System.EventHandler(this.valueNumericUpDown_ValueChanged);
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
            this.e2ValueSlider.TickType = melveLia.UI.Controls.ValueSliderControl.TickMode.Composite;
            this.e2ValueSlider.TrackBorderColor = System.Drawing.Color.Transparent;
            this.e2ValueSlider.TrackDepth = 2;
            this.e2ValueSlider.TrackInnerImage = null;
            this.e2ValueSlider.TrackInnerStyle = melveLia.UI.Controls.ValueSliderControl.TrackInnerStyleType.Solid;
            this.e2ValueSlider.TrackShadow = true;
            this.e2ValueSlider.Value = 0D;
            this.e2ValueSlider.Visible = false;
            this.e2ValueSlider.ValueChanged += new melveLia.UI.Controls.ValueSliderControl.ValueChangedDelegate(this.valueValueSlider_ValueChanged);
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
            this.e2NumericUpDown.ValueChanged += new System.EventHandler(this.valueNumericUpDown_ValueChanged);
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
            this.e3ValueSlider.TickType = melveLia.UI.Controls.ValueSliderControl.TickMode.Composite;
            this.e3ValueSlider.TrackBorderColor = System.Drawing.Color.Transparent;
            this.e3ValueSlider.TrackDepth = 2;
            this.e3ValueSlider.TrackInnerImage = null;
            this.e3ValueSlider.TrackInnerStyle = melveLia.UI.Controls.ValueSliderControl.TrackInnerStyleType.Solid;
            this.e3ValueSlider.TrackShadow = true;
            this.e3ValueSlider.Value = 0D;
            this.e3ValueSlider.Visible = false;
            this.e3ValueSlider.ValueChanged += new melveLia.UI.Controls.ValueSliderControl.ValueChangedDelegate(this.valueValueSlider_ValueChanged);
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
            this.e3NumericUpDown.ValueChanged += new System.EventHandler(this.valueNumericUpDown_ValueChanged);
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
            this.e4ValueSlider.TickType = melveLia.UI.Controls.ValueSliderControl.TickMode.Composite;
            this.e4ValueSlider.TrackBorderColor = System.Drawing.Color.Transparent;
            this.e4ValueSlider.TrackDepth = 2;
            this.e4ValueSlider.TrackInnerImage = null;
            this.e4ValueSlider.TrackInnerStyle = melveLia.UI.Controls.ValueSliderControl.TrackInnerStyleType.Solid;
            this.e4ValueSlider.TrackShadow = true;
            this.e4ValueSlider.Value = 0D;
            this.e4ValueSlider.Visible = false;
            this.e4ValueSlider.ValueChanged += new melveLia.UI.Controls.ValueSliderControl.ValueChangedDelegate(this.valueValueSlider_ValueChanged);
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
            this.e4NumericUpDown.ValueChanged += new System.EventHandler(this.valueNumericUpDown_ValueChanged);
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
            this.e5ValueSlider.TickType = melveLia.UI.Controls.ValueSliderControl.TickMode.Composite;
            this.e5ValueSlider.TrackBorderColor = System.Drawing.Color.Transparent;
            this.e5ValueSlider.TrackDepth = 2;
            this.e5ValueSlider.TrackInnerImage = null;
            this.e5ValueSlider.TrackInnerStyle = melveLia.UI.Controls.ValueSliderControl.TrackInnerStyleType.Solid;
            this.e5ValueSlider.TrackShadow = true;
            this.e5ValueSlider.Value = 0D;
            this.e5ValueSlider.Visible = false;
            this.e5ValueSlider.ValueChanged += new melveLia.UI.Controls.ValueSliderControl.ValueChangedDelegate(this.valueValueSlider_ValueChanged);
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
            this.e5NumericUpDown.ValueChanged += new System.EventHandler(this.valueNumericUpDown_ValueChanged);
            // 
            // InstantKeyframeOrientation3DControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.DimGray;
            this.Controls.Add(this.valueTableLayoutPanel);
            this.Controls.Add(this.titleTableLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.Name = "InstantKeyframeOrientation3DControl";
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

        /// <summary>
        /// Disposed in Dispose when non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel titleTableLayoutPanel;
        private ComponentFactory.Krypton.Toolkit.KryptonButton resetButton;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel titleLabel;
        private System.Windows.Forms.TableLayoutPanel valueTableLayoutPanel;
        /// <summary>
        /// Receives the same editor service and media property as this panel through their setters.
        /// </summary>
        private melveLia.MedullaClr.MediaClr.Krypton.InstantKeyframeGadgetControl instantKeyframeGadget;
        /// <summary>
        /// The e0 to e5 labels, boxes and sliders are gathered into LabelCtrls, NumericUpDownCtrls
        /// and SliderCtrls in the constructor, in this row order.
        /// </summary>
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
    }
}
