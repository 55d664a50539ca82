/*
 * Edits a vector of up to three float parts as rows of label, slider and numeric box, under a
 * title row that holds a reset button and a keyframe gadget. Values come in from an editor service
 * through Update, which reads the vector when the service's modify count moves and pushes scaled
 * values into the row controls. User edits go the other way: the ValueChanged handlers divide by
 * the display scale, store into V3D and write the vector back through ApplyCurrentV3D. A shared
 * DisableNotifyCount keeps values pushed into controls from being read back as edits. The rows are
 * built in EndInit, so BeginInit and EndInit must bracket the designer-set properties, and the
 * rows dim whenever the value equals NeutralValue.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;

using ComponentFactory.Krypton.Toolkit;

using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.UI.Controls;
using melveLia.MedullaClr.MediaClr.Krypton;
using melveLia.pSystemClr;



namespace melveLia.MedullaClr.MediaClr.KryptonEx
{
    /// <summary>
    /// The three element slots are fixed at construction. ElementTypes, SliderTrackStyles and the
    /// three control arrays are all indexed 0 to 2 and must stay the same length, because every
    /// loop takes its bound from ElementTypes.Length and indexes the other arrays with it.
    /// </summary>
    public class InstantKeyframeVectorControl : UserControl, ISupportInitialize,
        IInstantKeyframeControl,
        IInstantKeyframeElement
    {
        /// <summary>
        /// Selects which vector part a row edits. Unknown hides the row in SetupValueCtrl, reads as
        /// 0 in ValueOf, and leaves the vector unchanged in CombineV3DValue.
        /// </summary>
        public enum ElementType
        {
            Unknown,
            X,
            Y,
            Z
        }

        /// <summary>
        /// Only Null has an effect: AfterCurrentV3DChanged zeroes Z for it. Standard and any other
        /// value leave the vector as computed.
        /// </summary>
        public enum ElementBehavior
        {
            Standard,
            Null,
            // Named by the effect settings page (EffectSettingsControl); behaves like Standard.
            Linear
        }

        /// <summary>
        /// The per-slot value is kept in SliderTrackStyles, and GetSliderTrackStyle returns it for
        /// a given slider.
        /// </summary>
        public enum SliderTrackStyleType
        {
            None,
        }


    #region CTORs & Dispose

        /// <summary>
        /// InitializeComponent must run first because the control arrays below are filled from the
        /// fields it creates. The arrays must also exist before any designer setter such as
        /// Element0_SliderMinimum runs, since those setters index SliderCtrls directly.
        /// </summary>
        public InstantKeyframeVectorControl()
        {
            InitializeComponent();

            this.V3D = Vector3D32f.Null;

            this.ElementTypes = new ElementType[] { ElementType.Unknown, ElementType.Unknown, ElementType.Unknown };
            // Every slot starts with type Unknown and track style None, so a slot the designer
            // never sets keeps its row hidden once BuildElementControls runs.
            this.SliderTrackStyles = new SliderTrackStyleType[] { SliderTrackStyleType.None, SliderTrackStyleType.None, SliderTrackStyleType.None };
             
            // The order in each array fixes the slot. Index 0 is the e0 row, 1 is the e1 row and 2
            // is the e2 row. The e3 label has no slot.
            this.NumericUpDownCtrls = new KryptonNumericUpDown[] { this.e0NumericUpDown, this.e1NumericUpDown, this.e2NumericUpDown };
            this.SliderCtrls = new ValueSliderControl[] { this.e0ValueSlider, this.e1ValueSlider, this.e2ValueSlider };
            this.LabelCtrls = new KryptonLabel[] { this.e0Label, this.e1Label, this.e2Label };
        }

        /// <summary>
        /// The control arrays and links are released before the components, and setting
        /// MediaProperty to null unsubscribes the media events.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                // The managed cleanup runs only when disposing is true. On a finalizer call only
                // the base implementation runs.
                PrvDispose();
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// After this runs, members that index the control arrays, such as the Element properties
        /// and BuildElementControls, throw NullReferenceException, so the control must not be
        /// configured after disposal.
        /// </summary>
        private void PrvDispose()
        {
            this.NumericUpDownCtrls = null;
            this.SliderCtrls = null;
            this.LabelCtrls = null;

            // Going through the property setter also clears the gadget's service.
            this.InstantEditorService = null;
            this.MediaProperty = null;
        }
    #endregion


    #region ISupportInitialize Members

        /// <summary>
        /// Starts as true, so a control built in code without BeginInit applies property changes at
        /// once. BeginInit sets it to false, which defers row rebuilds and blocks the edit and
        /// media handlers until EndInit.
        /// </summary>
        private Boolean Initialized = true;

        public void BeginInit()
        {
            Initialized = false;
        }

        /// <summary>
        /// The element controls are built here and not in the setters, because the designer sets
        /// Element0 to Element2 between BeginInit and EndInit while Initialized is false. At run
        /// time the value starts at NeutralValue until the first Update reads the editor.
        /// </summary>
        public void EndInit()
        {
            BuildElementControls();

            // In the designer only the rows are built. The value, the height freeze and the
            // neutral styling are all skipped.
            if(this.DesignMode == false && Medulla.IsInDesigner == false)
            {
                // This freezes the height at the preferred height computed from the current
                // visibility of the rows, and it clears AutoSize after that. Changing the part
                // types later does not resize the control again.
                ReplaceAutoSize();

                // SetCurrentV3D computes NeutralState, which UpdateValueCtrlState needs. The order
                // is therefore set the value, fill the controls, then style them.
                SetCurrentV3D(this.NeutralValue);
                UpdateValueCtrls();
                UpdateValueCtrlState();
            }

            // This is set last, so the ValueChanged events raised while the controls are filled
            // above still see false and do not write to the editor.
            Initialized = true;
        }

    #endregion


    #region Linking

        /// <summary>
        /// Holds the editor's ModifyCount as of this control's last read or write. Update compares
        /// against it to skip reads when nothing has changed, and ApplyCurrentV3D refreshes it
        /// after each write.
        /// </summary>
        private UInt32 LastModifyCount = UInt32.MaxValue;

        private IMediaKeyframeInstantEditorService mInstantEditorService = null;

        [Category("Linking")]
        [DefaultValue(typeof(IMediaKeyframeInstantEditorService), "null")]
        public IMediaKeyframeInstantEditorService InstantEditorService
        {
            [System.Diagnostics.DebuggerStepThrough] get {
                return this.mInstantEditorService;
            }
            set {
                this.mInstantEditorService = value;

                this.instantKeyframeGadget.InstantEditorService = value;
            }
        }

        private MediaPropertyComponent mMediaProperty = null;

        [Category("Linking")]
        [DefaultValue(typeof(MediaPropertyComponent), "null")]
        public MediaPropertyComponent MediaProperty
        {
            [System.Diagnostics.DebuggerStepThrough] get {
                return this.mMediaProperty;
            }
            // Handlers are moved from the old property to the new one, so events from the previous
            // property no longer refresh this control. The gadget is kept on the same property.
            set {
                // Assigning the same instance again does nothing, so the handlers are never
                // subscribed twice to one property.
                if(this.mMediaProperty != value)
                {
                    if(this.mMediaProperty != null)
                    {
                        this.mMediaProperty.MediaTimeChanged -= mMediaProperty_MediaTimeChanged;
                        this.mMediaProperty.PlayingChanged -= mMediaProperty_PlayingChanged;
                    }

                    this.mMediaProperty = value;

                    this.instantKeyframeGadget.MediaProperty = value;

                    if(this.mMediaProperty != null)
                    {
                        this.mMediaProperty.MediaTimeChanged += mMediaProperty_MediaTimeChanged;
                        this.mMediaProperty.PlayingChanged += mMediaProperty_PlayingChanged;
                    }
                }
            }
        }

        /// <summary>
        /// This fires when playback starts and when it stops. Update reads the editor only if its
        /// count has moved since the last read.
        /// </summary>
        private void mMediaProperty_PlayingChanged(object sender, EventArgs e)
        {
            if(this.Initialized)
            {
                Update();
            }
        }

        /// <summary>
        /// Live media time changes are ignored while playing or offline, so a drag in progress is
        /// not overwritten by each frame. The PlayingChanged handler above catches up when playback
        /// stops.
        /// </summary>
        private void mMediaProperty_MediaTimeChanged(object sender, EventArgs e)
        {
            // MediaProperty is read without a null check. This is sound because the handler is
            // subscribed only while mMediaProperty is non-null, and the setter unsubscribes before
            // it replaces the property.
            if(this.Initialized && this.MediaProperty.Playing == false && this.MediaProperty.Online)
            {
                Update();
            }
        }
        #endregion


    #region Conf

        /// <summary>
        /// The text is stored on the title label itself, so the designer default "Text" matches the
        /// text InitializeComponent gives it.
        /// </summary>
        [Category("Conf")]
        [DefaultValue("Text")]
        public String LabelText
        {
            [System.Diagnostics.DebuggerStepThrough] get {
                return this.titleLabel.Text;
            }
            set {
                this.titleLabel.Text = value;
            }
        }

        /// <summary>
        /// This image is also dimmed by UpdateValueCtrlState while the value is neutral.
        /// </summary>
        [Category("Conf")]
        [DefaultValue(typeof(Image), "null")]
        public Image LabelImage
        {
            [System.Diagnostics.DebuggerStepThrough] get {
                return this.titleLabel.Values.Image;
            }
            set {
                this.titleLabel.Values.Image = value;
            }
        }

        /// <summary>
        /// Changing this does not recompute NeutralState. The new value takes effect at the next
        /// SetCurrentV3D, which happens in EndInit, Update, an edit or Reset.
        /// </summary>
        private Vector3D32f mNeutralValue = Vector3D32f.Null;
        [Category("Conf")]
        [DefaultValue(typeof(Vector3D32f), "Null")]
        public Vector3D32f NeutralValue
        {
            [System.Diagnostics.DebuggerStepThrough] get {
                 return this.mNeutralValue;
            }
            set {
                this.mNeutralValue = value;
            }
        }

        /// <summary>
        /// The displayed value is the stored value times this scale, so with 100 a stored 0.25
        /// shows as 25 in both the slider and the numeric box. Changing the scale does not refresh
        /// the controls until the next value change pushes them.
        /// </summary>
        private Single mDisplayScale_X = 100.0f;
        
        [Category("Conf")]
        [DefaultValue(100.0f)]
        public Single DisplayScale_X
        {
            [System.Diagnostics.DebuggerStepThrough] get {
                return this.mDisplayScale_X;
            }
            set {
                this.mDisplayScale_X = value;
            }
        }

        /// <summary>
        /// This plays the same role as DisplayScale_X, for the Y part.
        /// </summary>
        private Single mDisplayScale_Y = 100.0f;
        [Category("Conf")]
        [DefaultValue(100.0f)]
        public Single DisplayScale_Y
        {
            [System.Diagnostics.DebuggerStepThrough] get {
                return this.mDisplayScale_Y;
            }
            set {
                this.mDisplayScale_Y = value;
            }
        }

        /// <summary>
        /// This plays the same role as DisplayScale_X, for the Z part.
        /// </summary>
        private Single mDisplayScale_Z = 100.0f;
        [Category("Conf")]
        [DefaultValue(100.0f)]
        public Single DisplayScale_Z
        {
            [System.Diagnostics.DebuggerStepThrough] get {
                return this.mDisplayScale_Z;
            }
            set {
                this.mDisplayScale_Z = value;
            }
        }

        /// <summary>
        /// If two slots get the same type, both rows edit the same part, and UpdateValueCtrls keeps
        /// the two rows in step because it refreshes every slot except the control being edited.
        /// </summary>
        [Category("Conf Element 0")]
        [DefaultValue(typeof(ElementType), "Unknown")]
        public ElementType Element0
        {
            [System.Diagnostics.DebuggerStepThrough] get {
                return this.ElementTypes[0];
            }
            set {
                // Changing a part type rebuilds the rows right away once initialized. During
                // designer loading the rebuild waits for EndInit.
                if(this.ElementTypes[0] != value)
                {
                    this.ElementTypes[0] = value;
                    if(this.Initialized)
                    {
                        BuildElementControls();
                    }
                }
            }
        }

        /// <summary>
        /// The slider range is in display units, after the display scale is applied, not in stored
        /// vector units. With a scale of 100 and a maximum of 10, the slider covers stored values
        /// up to 0.1.
        /// </summary>
        [Category("Conf Element 0")]
        [DefaultValue(0)]
        public Int32 Element0_SliderMinimum
        {
            [System.Diagnostics.DebuggerStepThrough] get {
                return (Int32)this.SliderCtrls[0].Minimum;
            }
            set {
                this.SliderCtrls[0].Minimum = value;
            }
        }

        [Category("Conf Element 0")]
        [DefaultValue(10)]
        public Int32 Element0_SliderMaximum
        {
            [System.Diagnostics.DebuggerStepThrough] get {
                return (Int32)this.SliderCtrls[0].Maximum;
            }
            set {
                this.SliderCtrls[0].Maximum = value;
            }
        }

        [Category("Conf Element 0")]
        [DefaultValue(2)]
        public Int32 Element0_SliderLargeChange
        {
            [System.Diagnostics.DebuggerStepThrough] get {
                return (Int32)this.SliderCtrls[0].LargeChange;
            }
            set {
                this.SliderCtrls[0].LargeChange = value;
            }
        }

        /// <summary>
        /// The numeric range is separate from the slider range. SetValueCtrl clamps the numeric box
        /// to this range through ClampToNumeric, but it sets the slider to the raw scaled value.
        /// </summary>
        [Category("Conf Element 0")]
        [DefaultValue(0)]
        public Int32 Element0_NumericMinimum
        {
            [System.Diagnostics.DebuggerStepThrough] get {
                return (Int32)this.NumericUpDownCtrls[0].Minimum;
            }
            set {
                this.NumericUpDownCtrls[0].Minimum = value;
            }
        }

        /// <summary>
        /// The numeric box stores a Decimal. The getter's Int32 cast truncates toward zero, so a
        /// maximum of 99.9 set elsewhere would read back as 99.
        /// </summary>
        [Category("Conf Element 0")]
        [DefaultValue(100)]
        public Int32 Element0_NumericMaximum
        {
            [System.Diagnostics.DebuggerStepThrough] get {
                return (Int32)this.NumericUpDownCtrls[0].Maximum;
            }
            set {
                this.NumericUpDownCtrls[0].Maximum = value;
            }
        }

        /// <summary>
        /// This property has no DefaultValue. Windows Forms finds ShouldSerializeElement0_Label and
        /// ResetElement0_Label by their names and uses them to decide serialization and the
        /// property grid's reset.
        /// </summary>
        [Category("Conf Element 0")]
        public String Element0_Label
        {
            [System.Diagnostics.DebuggerStepThrough] get {
                return this.LabelCtrls[0].Text;
            }
            set {
                this.LabelCtrls[0].Text = value;
            }
        }
        /// <summary>
        /// This restores the placeholder "e0", not the text derived from the type.
        /// BuildElementControls overwrites it on the next rebuild.
        /// </summary>
        public void ResetElement0_Label()
        {
            this.LabelCtrls[0].Text = "e0";
        }
        /// <summary>
        /// Label text is not serialized when it is the placeholder, or when it equals the text that
        /// BuildElementControls derives from the part type, because that text is regenerated on
        /// load.
        /// </summary>
        public Boolean ShouldSerializeElement0_Label()
        {
            return this.LabelCtrls[0].Text != "e0" && this.LabelCtrls[0].Text != GetLabelText(this.Element0);
        }

        [Category("Conf Element 0")]
        [DefaultValue(SliderTrackStyleType.None)]
        public SliderTrackStyleType Element0_SliderStyle
        {
            [System.Diagnostics.DebuggerStepThrough] get {
                return this.SliderTrackStyles[0];
            }
            set {
                // Only the track is redrawn. GetSliderTrackStyle looks up the style by slider.
                if(this.SliderTrackStyles[0] != value)
                {
                    this.SliderTrackStyles[0] = value;
                    if(this.Initialized)
                    {
                        this.SliderCtrls[0].InvalidateTrack();
                    }
                }
            }
        }

        /// <summary>
        /// Slot 1 counterpart of Element0. Its rows are rebuilt through the same
        /// BuildElementControls call, which refreshes all three slots.
        /// </summary>
        [Category("Conf Element 1")]
        [DefaultValue(typeof(ElementType), "Unknown")]
        public ElementType Element1
        {
            [System.Diagnostics.DebuggerStepThrough] get {
                return this.ElementTypes[1];
            }
            set {
                if(this.ElementTypes[1] != value)
                {
                    this.ElementTypes[1] = value;
                    if(this.Initialized)
                    {
                        BuildElementControls();
                    }
                }
            }
        }

        /// <summary>
        /// The range is in display units, after DisplayScale_X, DisplayScale_Y or DisplayScale_Z is
        /// applied, as for Element0_SliderMinimum.
        /// </summary>
        [Category("Conf Element 1")]
        [DefaultValue(0)]
        public Int32 Element1_SliderMinimum
        {
            [System.Diagnostics.DebuggerStepThrough] get {
                return (Int32)this.SliderCtrls[1].Minimum;
            }
            set {
                this.SliderCtrls[1].Minimum = value;
            }
        }

        [Category("Conf Element 1")]
        [DefaultValue(10)]
        public Int32 Element1_SliderMaximum
        {
            [System.Diagnostics.DebuggerStepThrough] get {
                return (Int32)this.SliderCtrls[1].Maximum;
            }
            set {
                this.SliderCtrls[1].Maximum = value;
            }
        }

        [Category("Conf Element 1")]
        [DefaultValue(2)]
        public Int32 Element1_SliderLargeChange
        {
            [System.Diagnostics.DebuggerStepThrough] get {
                return (Int32)this.SliderCtrls[1].LargeChange;
            }
            set {
                this.SliderCtrls[1].LargeChange = value;
            }
        }

        [Category("Conf Element 1")]
        [DefaultValue(0)]
        public Int32 Element1_NumericMinimum
        {
            [System.Diagnostics.DebuggerStepThrough] get {
                return (Int32)this.NumericUpDownCtrls[1].Minimum;
            }
            set {
                this.NumericUpDownCtrls[1].Minimum = value;
            }
        }

        [Category("Conf Element 1")]
        [DefaultValue(100)]
        public Int32 Element1_NumericMaximum
        {
            [System.Diagnostics.DebuggerStepThrough] get {
                return (Int32)this.NumericUpDownCtrls[1].Maximum;
            }
            set {
                this.NumericUpDownCtrls[1].Maximum = value;
            }
        }

        [Category("Conf Element 1")]
        public String Element1_Label
        {
            [System.Diagnostics.DebuggerStepThrough] get {
                return this.LabelCtrls[1].Text;
            }
            set {
                this.LabelCtrls[1].Text = value;
            }
        }
        /// <summary>
        /// This restores the "e1" placeholder, which ShouldSerializeElement1_Label below treats as
        /// not worth saving.
        /// </summary>
        public void ResetElement1_Label()
        {
            this.LabelCtrls[1].Text = "e1";
        }
        public Boolean ShouldSerializeElement1_Label()
        {
            return this.LabelCtrls[1].Text != "e1" && this.LabelCtrls[1].Text != GetLabelText(this.Element1);
        }

        [Category("Conf Element 1")]
        [DefaultValue(SliderTrackStyleType.None)]
        public SliderTrackStyleType Element1_SliderStyle
        {
            [System.Diagnostics.DebuggerStepThrough] get {
                return this.SliderTrackStyles[1];
            }
            set {
                if(this.SliderTrackStyles[1] != value)
                {
                    this.SliderTrackStyles[1] = value;
                    if(this.Initialized)
                    {
                        this.SliderCtrls[1].InvalidateTrack();
                    }
                }
            }
        }

        /// <summary>
        /// Slot 2 counterpart of Element0. The Z_Behavior rule applies to the Z part whichever slot
        /// edits it.
        /// </summary>
        [Category("Conf Element 2")]
        [DefaultValue(typeof(ElementType), "Unknown")]
        public ElementType Element2
        {
            [System.Diagnostics.DebuggerStepThrough] get {
                return this.ElementTypes[2];
            }
            set {
                if(this.ElementTypes[2] != value)
                {
                    this.ElementTypes[2] = value;
                    if(this.Initialized)
                    {
                        BuildElementControls();
                    }
                }
            }
        }

        [Category("Conf Element 2")]
        [DefaultValue(0)]
        public Int32 Element2_SliderMinimum
        {
            [System.Diagnostics.DebuggerStepThrough] get {
                return (Int32)this.SliderCtrls[2].Minimum;
            }
            set {
                this.SliderCtrls[2].Minimum = value;
            }
        }

        [Category("Conf Element 2")]
        [DefaultValue(10)]
        public Int32 Element2_SliderMaximum
        {
            [System.Diagnostics.DebuggerStepThrough] get {
                return (Int32)this.SliderCtrls[2].Maximum;
            }
            set {
                this.SliderCtrls[2].Maximum = value;
            }
        }

        [Category("Conf Element 2")]
        [DefaultValue(2)]
        public Int32 Element2_SliderLargeChange
        {
            [System.Diagnostics.DebuggerStepThrough] get {
                return (Int32)this.SliderCtrls[2].LargeChange;
            }
            set {
                this.SliderCtrls[2].LargeChange = value;
            }
        }

        [Category("Conf Element 2")]
        [DefaultValue(0)]
        public Int32 Element2_NumericMinimum
        {
            [System.Diagnostics.DebuggerStepThrough] get {
                return (Int32)this.NumericUpDownCtrls[2].Minimum;
            }
            set {
                this.NumericUpDownCtrls[2].Minimum = value;
            }
        }

        [Category("Conf Element 2")]
        [DefaultValue(100)]
        public Int32 Element2_NumericMaximum
        {
            [System.Diagnostics.DebuggerStepThrough] get {
                return (Int32)this.NumericUpDownCtrls[2].Maximum;
            }
            set {
                this.NumericUpDownCtrls[2].Maximum = value;
            }
        }

        [Category("Conf Element 2")]
        public String Element2_Label
        {
            [System.Diagnostics.DebuggerStepThrough] get {
                return this.LabelCtrls[2].Text;
            }
            set {
                this.LabelCtrls[2].Text = value;
            }
        }
        /// <summary>
        /// This restores the "e2" placeholder, which ShouldSerializeElement2_Label below treats as
        /// not worth saving.
        /// </summary>
        public void ResetElement2_Label()
        {
            this.LabelCtrls[2].Text = "e2";
        }
        public Boolean ShouldSerializeElement2_Label()
        {
            return this.LabelCtrls[2].Text != "e2" && this.LabelCtrls[2].Text != GetLabelText(this.Element2);
        }

        [Category("Conf Element 2")]
        [DefaultValue(SliderTrackStyleType.None)]
        public SliderTrackStyleType Element2_SliderStyle
        {
            [System.Diagnostics.DebuggerStepThrough] get {
                return this.SliderTrackStyles[2];
            }
            set {
                if(this.SliderTrackStyles[2] != value)
                {
                    this.SliderTrackStyles[2] = value;
                    if(this.Initialized)
                    {
                        this.SliderCtrls[2].InvalidateTrack();
                    }
                }
            }
        }

        /// <summary>
        /// AfterCurrentV3DChanged reads this on every change to V3D. Setting it alone does not zero
        /// the current Z; that happens at the next value change.
        /// </summary>
        private ElementBehavior mZ_Behavior = ElementBehavior.Standard;
        [Category("Conf Behavior")]
        [DefaultValue(typeof(ElementBehavior), "Standard")]
        public ElementBehavior Z_Behavior
        {
            [System.Diagnostics.DebuggerStepThrough] get {
                return this.mZ_Behavior;
            }
            set {
                this.mZ_Behavior = value;
            }
        }

        /// <summary>
        /// The DefaultValue matches the margin InitializeComponent sets, so the designer leaves it
        /// out of generated code unless it is changed.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Padding), "0,0,0,1")]
        public new Padding Margin {
            get {
                return base.Margin;
            }
            set {
                base.Margin = value;
            }
        }

        /// <summary>
        /// The DefaultValue matches the DimGray back color InitializeComponent sets, so the
        /// designer writes it only when it is changed.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Color), "DimGray")]
        public new Color BackColor {
            get {
                return base.BackColor;
            }
            set {
                base.BackColor = value;
            }
        }

        /// <summary>
        /// This is hidden from the property grid and from designer code. ReplaceAutoSize writes
        /// both sizes at run time through base whenever AutoSize is on.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Size MinimumSize {
            get {
                return base.MinimumSize;
            }
            set {
                base.MinimumSize = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Size MaximumSize {
            get {
                return base.MaximumSize;
            }
            set {
                base.MaximumSize = value;
            }
        }

        /// <summary>
        /// Only UpdateValueCtrlState assigns this, and it always assigns True or False.
        /// </summary>
        private TripleBoolean mNeutralized;
        [Browsable(false)]
        public TripleBoolean Neutralized
        {
            [System.Diagnostics.DebuggerStepThrough] get {
                return this.mNeutralized;
            }
            // The reset button image is hidden while the value is neutral. The registered manager
            // is told only when the state actually changes.
            private set {
                if(this.mNeutralized != value)
                {
                    this.mNeutralized = value;
                    this.resetButton.Values.Image = value == TripleBoolean.True ? null : Properties.Resources.cross_small_circle16;

                    if(this.RegisteredManager != null)
                    {
                        this.RegisteredManager.TouchState();
                    }
                }
            }
        }
    #endregion

        
    #region Instant Control stuffs

        /// <summary>
        /// At most one manager is held. A second Register replaces the first, and the held manager
        /// gets TouchState whenever Neutralized changes.
        /// </summary>
        private IInstantManager RegisteredManager = null;

        public void Register(IInstantManager manager)
        {

            this.RegisteredManager = manager;
        }
        /// <summary>
        /// The argument is not compared with the held manager, so any call clears the registration.
        /// </summary>
        public void Unregister(IInstantManager manager)
        {

            this.RegisteredManager = null;
        }

        /// <summary>
        /// This forwards to Control.Enabled, so setting it through the interface also runs
        /// OnEnabledChanged and updates the slider buttons.
        /// </summary>
        bool IInstantKeyframeControl.Enabled
        {
            get {
                return Enabled;
            }
            set {
                Enabled = value;
            }
        }
        #endregion


    #region Update & Render

        /// <summary>
        /// This is a nesting counter and not a flag, so nested raises, such as resetButton_Click
        /// around Reset, unwind correctly through each finally. The edit handlers act only when it
        /// is 0.
        /// </summary>
        private Int32 DisableNotifyCount;

        /// <summary>
        /// The gadget is refreshed first, and then the vector is read only when the editor has
        /// changed since the last read.
        /// </summary>
        public void Update()
        {
            // Because this method is named Update, it hides Control.Update. A caller that holds
            // this object as a Control runs the base repaint and not this refresh.
            this.instantKeyframeGadget.Update();
            this.Update(force: false);
        }
        /// <summary>
        /// This method pulls the vector from the editor service only when its ModifyCount differs
        /// from the last value seen, or when force is true. It returns early when there is no
        /// service, or when the service is not a ValueEditor.
        /// </summary>
        public void Update(Boolean force)
        {
            if(this.InstantEditorService == null)
            {
                return;
            }
            
            IValueEditorService editor = this.InstantEditorService as ValueEditor;
            if(editor == null)
            {
                return;
            }

            // LastModifyCount starts at UInt32.MaxValue, so the first call always reads unless the
            // service count already equals that value.
            UInt32 ModifyCount = this.InstantEditorService == null ? 0u : this.InstantEditorService.ModifyCount;
            if(this.LastModifyCount != ModifyCount || force)
            {
                // The count is stored before the read, so if the read throws, the next call with
                // the same count does not retry it.
                this.LastModifyCount = ModifyCount;

                try {
                    // The counter is raised so the value changes pushed into the slider and
                    // numeric controls below are not treated as user edits and written back to the
                    // editor.
                    this.DisableNotifyCount++;

                    // When the editor holds no vector, the input stays Vector3D32f.Null. The
                    // control then shows the null vector instead of keeping the previous values.
                    Vector3D32f vec_input = Vector3D32f.Null;
                    {
                        if(Vector3D32f.Contains(editor))
                        {
                            vec_input.ReadFrom(editor);
                        }
                    }

                    // The controls are refreshed only when the value read actually differs, which
                    // avoids restyling and resetting the controls on every media time tick.
                    if(this.V3D != vec_input)
                    {
                        SetCurrentV3D(vec_input);
                        UpdateValueCtrls();
                        UpdateValueCtrlState();
                    }
                } finally {
                    this.DisableNotifyCount--;
                }
            }
        }

        /// <summary>
        /// Every SetCurrentV3D recomputes this, but Neutralized and the styling follow it only when
        /// UpdateValueCtrlState runs. Between those two calls they can disagree.
        /// </summary>
        private Boolean NeutralState;
        private Vector3D32f V3D;
        /// <summary>
        /// Every replacement of V3D after the constructor goes through here, so the Z rule and
        /// NeutralState are never skipped. EndInit, Update, EditCurrentV3D and Reset all use it.
        /// </summary>
        private void SetCurrentV3D(Vector3D32f v)
        {
            this.V3D = v;
            AfterCurrentV3DChanged();
        }
        /// <summary>
        /// Changes one part from a display-unit value. For example, with vt Y, value -50 and
        /// DisplayScale_Y 50, V3D.Y becomes -1, while X and Z keep their values.
        /// </summary>
        private void EditCurrentV3D(ElementType vt, Single value)
        {
            SetCurrentV3D(CombineV3DValue(this.V3D, vt, value));
        }
        /// <summary>
        /// This runs after every change to V3D. When Z_Behavior is Null the Z part is forced to 0,
        /// so an edit or an input from the editor can never leave a nonzero Z. The neutral flag is
        /// then recomputed from the adjusted vector.
        /// </summary>
        private void AfterCurrentV3DChanged()
        {
            {
                switch(Z_Behavior)
                {
                case ElementBehavior.Standard:
                    break;
                case ElementBehavior.Null:
                    this.V3D.Z = 0;
                    break;
                
                default:
                    break;
                }
            }

            // The value counts as neutral when its squared distance from NeutralValue is below
            // 1e-9, which is a distance of about 3.2e-5. This tolerance absorbs float rounding
            // from the scale multiply and divide.
            this.NeutralState = Vector3D32f.SquareDistance(this.V3D, this.NeutralValue) < 1e-9f;
        }

        /// <summary>
        /// This returns the display value of one part, the stored value times its scale. Unknown
        /// returns 0.
        /// </summary>
        private Single ValueOf(Vector3D32f v, ElementType vt)
        {
            switch(vt)
            {
            case ElementType.X:
                return v.X * DisplayScale_X;
            case ElementType.Y:
                return v.Y * DisplayScale_Y;
            case ElementType.Z:
                return v.Z * DisplayScale_Z;

            default:
                return 0.0f;
            }
        }

        /// <summary>
        /// Parts of type Unknown leave the vector unchanged. A display scale of zero would make the
        /// division give infinity or NaN.
        /// </summary>
        private Vector3D32f CombineV3DValue(Vector3D32f v, ElementType vt, Single value)
        {
            switch(vt)
            {
            case ElementType.X:
                v.X = value / DisplayScale_X;
                break;
            case ElementType.Y:
                v.Y = value / DisplayScale_Y;
                break;
            case ElementType.Z:
                v.Z = value / DisplayScale_Z;
                break;
            }
            return v;
        }
    #endregion


    #region Value Controls

        /// <summary>
        /// Holds the type of each slot. The Element0 to Element2 properties read and write it by
        /// index.
        /// </summary>
        private ElementType[] ElementTypes;
        private SliderTrackStyleType[] SliderTrackStyles;
        private KryptonNumericUpDown[] NumericUpDownCtrls;
        private ValueSliderControl[] SliderCtrls;
        private KryptonLabel[] LabelCtrls;
       
        /// <summary>
        /// Each index binds one part type to one label, slider and numeric box. The three arrays
        /// are kept parallel with ElementTypes.
        /// </summary>
        private void BuildElementControls()
        {
            for(Int32 i = 0;i < this.ElementTypes.Length;i++)
            {
                SetupValueCtrl(this.ElementTypes[i], this.LabelCtrls[i], this.NumericUpDownCtrls[i], this.SliderCtrls[i]);
            }
        }

        /// <summary>
        /// An Unknown part hides its row. The Tag carries the part type so the shared ValueChanged
        /// handlers know which vector part to edit.
        /// </summary>
        private void SetupValueCtrl(ElementType vt, KryptonLabel label, KryptonNumericUpDown numCtrl, ValueSliderControl sliderCtrl)
        {
            sliderCtrl.Visible = (vt == ElementType.Unknown) == false;
            numCtrl.Visible = (vt == ElementType.Unknown) == false;
            
            // The handlers cast Tag back with (ElementType), so a row must go through this method
            // before its first edit reaches a handler.
            sliderCtrl.Tag = vt;
            numCtrl.Tag = vt;

            label.Text = GetLabelText(vt);
            label.Visible = (vt == ElementType.Unknown) == false;
        }

        /// <summary>
        /// Either control may be null when it is the one excluded from the refresh. The Decimal
        /// cast throws for NaN, infinity, or values outside the Decimal range, and the numeric box
        /// value is limited to its Minimum and Maximum.
        /// </summary>
        private void SetValueCtrl(ElementType vt, KryptonNumericUpDown numCtrl, ValueSliderControl sliderCtrl)
        {
            switch(vt)
            {
            default:
                break;
            case ElementType.X:
                if(sliderCtrl != null)
                {
                    // The slider gets the scaled value without any clamp here, unlike the numeric
                    // box below.
                    sliderCtrl.Value = this.V3D.X * DisplayScale_X;
                }
                if(numCtrl != null)
                {
                    numCtrl.Value = ClampToNumeric(numCtrl, this.V3D.X * DisplayScale_X);
                }
                break;
            case ElementType.Y:
                if(sliderCtrl != null)
                {
                    sliderCtrl.Value = this.V3D.Y * DisplayScale_Y;
                }
                if(numCtrl != null)
                {
                    numCtrl.Value = ClampToNumeric(numCtrl, this.V3D.Y * DisplayScale_Y);
                }
                break;
            case ElementType.Z:
                if(sliderCtrl != null)
                {
                    sliderCtrl.Value = this.V3D.Z * DisplayScale_Z;
                }
                if(numCtrl != null)
                {
                    numCtrl.Value = ClampToNumeric(numCtrl, this.V3D.Z * DisplayScale_Z);
                }
                break;
            }
        }

        private Decimal ClampToNumeric(KryptonNumericUpDown numCtrl, Single value)
        {
            // The conversion to Decimal happens before the clamp. With Minimum 0 and Maximum 100,
            // the value 123.4 gives 100 and the value -5 gives 0.
            Decimal d = (Decimal)value;
            return Math.Max(numCtrl.Minimum, Math.Min(numCtrl.Maximum, d));
        }

        /// <summary>
        /// The excluded control is matched by reference against each slot's numeric box and slider,
        /// and a null argument excludes nothing. Slots of type Unknown reach SetValueCtrl's default
        /// case and are left untouched.
        /// </summary>
        private void UpdateValueCtrls(Control excludeCtrl)
        {
            for(Int32 i = 0;i < this.ElementTypes.Length;i++)
            {
                SetValueCtrl(this.ElementTypes[i], excludeCtrl == this.NumericUpDownCtrls[i] ? null : this.NumericUpDownCtrls[i], excludeCtrl == this.SliderCtrls[i] ? null : this.SliderCtrls[i]);
            }
        }
        private void UpdateValueCtrls()
        {
            UpdateValueCtrls(null);
        }


        /// <summary>
        /// Unknown and any unlisted value fall through to "?".
        /// </summary>
        private String GetLabelText(ElementType vt)
        {
            switch(vt)
            {
            case ElementType.Unknown:
                break;
            case ElementType.X:
                return "X";
            case ElementType.Y:
                return "Y";
            case ElementType.Z:
                return "Z";
            }
            return "?";
        }

        /// <summary>
        /// This returns the first index with a matching type. If two indices share a type, only the
        /// first one's control is found.
        /// </summary>
        private ValueSliderControl GetSliderControl(ElementType vt)
        {
            for(Int32 i = 0;i < this.ElementTypes.Length;i++)
            {
                if(this.ElementTypes[i] == vt)
                {
                    return this.SliderCtrls[i];
                }
            }
            
            return null;
        }

        /// <summary>
        /// Uses the same first-match rule as GetSliderControl, for numeric boxes. It returns null
        /// for a type that no slot uses.
        /// </summary>
        private KryptonNumericUpDown GetNumericUpDownControl(ElementType vt)
        {
            for(Int32 i = 0;i < this.ElementTypes.Length;i++)
            {
                if(this.ElementTypes[i] == vt)
                {
                    return this.NumericUpDownCtrls[i];
                }
            }
            
            return null;
        }

        /// <summary>
        /// Matches the slider by reference across the three slots. A slider that is not in
        /// SliderCtrls gets None.
        /// </summary>
        private SliderTrackStyleType GetSliderTrackStyle(ValueSliderControl ctrl)
        {
            for(Int32 i = 0;i < this.ElementTypes.Length;i++)
            {
                if(this.SliderCtrls[i] == ctrl)
                {
                    return this.SliderTrackStyles[i];
                }
            }
            return SliderTrackStyleType.None;
        }

        /// <summary>
        /// This applies the neutral look. A neutral value gets a dimmed title, labels and image,
        /// and borderless gray numeric boxes.
        /// </summary>
        private void UpdateValueCtrlState()
        {
            this.Neutralized = NeutralState ? TripleBoolean.True : TripleBoolean.False;

            this.titleLabel.StateNormal.Image.Effect = NeutralState ? PaletteImageEffect.DarkDark : PaletteImageEffect.Inherit;
            this.titleLabel.StateNormal.ShortText.Color1 = NeutralState ? Color.Silver : Color.White;

            foreach(var label in this.LabelCtrls)
            {
                label.StateNormal.Image.Effect = NeutralState ? PaletteImageEffect.DarkDark : PaletteImageEffect.Inherit;
                label.StateNormal.ShortText.Color1 = NeutralState ? Color.Silver : Color.White;
            }
            foreach(var num in this.NumericUpDownCtrls)
            {
                // Only StateCommon is changed. The StateActive and StateDisabled colors and
                // borders that InitializeComponent sets are left as they are.
                num.StateCommon.Back.Color1  = NeutralState ? Color.DimGray : Color.DarkGray;
                num.StateCommon.Border.Draw = NeutralState ? InheritBool.False : InheritBool.True;
            }
        }

        private void ApplyCurrentV3D()
        {
            // This casts straight to ValueEditor, like Update. With any other service type nothing
            // is written and LastModifyCount is left unchanged.
            ValueEditor editor = this.InstantEditorService as ValueEditor;
            if(editor != null)
            {
                // The write happens only when the editor reports that it holds a vector. The count
                // below is still updated in either case.
                if(Vector3D32f.Contains(editor))
                {
                    this.V3D.WriteTo(editor);
                }
                

                // The editor's count is recorded after writing, so the next Update does not read
                // this control's own write back as an outside change.
                this.LastModifyCount = this.InstantEditorService.ModifyCount;
            }
        }
     #endregion

        /// <summary>
        /// Reset marks the editor value as time invariant, pushes NeutralValue into the controls,
        /// and writes it to the editor. The order keeps V3D, the controls and the editor consistent
        /// before the styling is applied.
        /// </summary>
        public void Reset()
        {
            SetCurrentV3D(this.NeutralValue);

            if(this.InstantEditorService != null)
            {
                this.InstantEditorService.TimeInvariant = true;
            }

            // Callers other than resetButton_Click do not raise DisableNotifyCount. For them, each
            // control value set here can run its ValueChanged handler, which writes that part to
            // the editor.
            UpdateValueCtrls();
            ApplyCurrentV3D();
            UpdateValueCtrlState();
        }

        /// <summary>
        /// Both the minimum and maximum width are 0, which leaves the width free and pins the
        /// height.
        /// </summary>
        private void ReplaceAutoSize()
        {
            // In practice this runs once. After it clears AutoSize, later calls find AutoSize
            // false and do nothing.
            if(base.AutoSize)
            {
                Size preferred = this.PreferredSize;
                // Setting both sizes to the same height keeps later layout passes from changing
                // the height.
                base.MinimumSize = base.MaximumSize = new Size(0, preferred.Height);
                base.AutoSize = false;
            }
        }

        /// <summary>
        /// The slider buttons are hidden while the control is disabled. The null check covers calls
        /// after dispose has cleared the array.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            if(this.SliderCtrls != null)
            {
                foreach(ValueSliderControl ctrl in this.SliderCtrls)
                {
                    ctrl.ButtonStyle = this.Enabled ? ValueSliderControl.ButtonType.Normal : ValueSliderControl.ButtonType.None;
                }
            }
        }


    #region Events

        /// <summary>
        /// A numeric edit is divided by the display scale before it is stored, so typing 25 with a
        /// scale of 100 stores 0.25. The counter is raised while the other controls are refreshed,
        /// so their own ValueChanged events do not write to the editor a second time.
        /// </summary>
        private void valueNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // All four conditions must hold: EndInit has finished, no fill by this code is in
            // progress, and the control is in neither designer check. Values the designer sets on
            // the numeric boxes are therefore never written to an editor.
            if(this.Initialized && (this.DisableNotifyCount == 0) && (this.DesignMode == false) && Medulla.IsInDesigner == false)
            {
                KryptonNumericUpDown ctrl = (KryptonNumericUpDown)sender;
                ElementType vt = (ElementType)ctrl.Tag;
                // The Decimal to Single conversion can round, so a typed value may be stored as
                // the nearest float and not exactly as typed.
                Single value = (Single)ctrl.Value;
                ValueSliderControl sliderCtrl = GetSliderControl(vt);
                try {
                    this.DisableNotifyCount++;
                    // The order matters. V3D is edited first, then written to the editor, which
                    // also records the new ModifyCount. It is then restyled from the NeutralState
                    // just computed, and only after that are the other controls filled.
                    EditCurrentV3D(vt, value);
                    ApplyCurrentV3D();
                    UpdateValueCtrlState();
                    // The control that raised the edit is passed in so it is not rewritten.
                    // Setting its own value again in the middle of user input could feed back into
                    // this handler or move the caret.
                    UpdateValueCtrls(ctrl);
                } finally {
                    this.DisableNotifyCount--;
                }
            }
        }

        /// <summary>
        /// This mirrors the numeric handler. The slider value is divided by the display scale and
        /// written to the editor, and then only the matching numeric box and the other parts are
        /// refreshed.
        /// </summary>
        private void valueValueSlider_ValueChanged(object sender, EventArgs e)
        {
            if(this.Initialized && (this.DisableNotifyCount == 0) && (this.DesignMode == false) && Medulla.IsInDesigner == false)
            {
                ValueSliderControl ctrl = (ValueSliderControl)sender;
                ElementType vt = (ElementType)ctrl.Tag;
                // The slider value is converted to Single before it is scaled down. With a scale
                // of 100, dragging to 7.5 stores 0.075.
                Single value = (Single)ctrl.Value;
                KryptonNumericUpDown numCtrl = GetNumericUpDownControl(vt);
                try {
                    this.DisableNotifyCount++;
                    EditCurrentV3D(vt, value);
                    ApplyCurrentV3D();
                    UpdateValueCtrlState();
                    UpdateValueCtrls(ctrl);
                } finally {
                    this.DisableNotifyCount--;
                }
            }
        }

        /// <summary>
        /// Notifications are suppressed so the control updates inside Reset do not fire edit
        /// handlers that would write per-part values again.
        /// </summary>
        private void resetButton_Click(object sender, EventArgs e)
        {
            try {
                this.DisableNotifyCount++;
                Reset();
            } finally {
                this.DisableNotifyCount--;
            }
        }
    #endregion


    #region Component Designer generated code

        /// <summary>
        /// InitializeComponent adds nothing to this container, so it stays null, and Dispose checks
        /// for that.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds two docked panels: a title row with the reset button, the title label and the
        /// keyframe gadget docked to the top, and a value table that fills the rest. In the value
        /// table, rows e0 to e2 each hold a label, a slider and a numeric box. Only the e0 row
        /// starts visible; e1, e2 and the spare e3 label start hidden until BuildElementControls
        /// sets visibility from the part types. Every slider and numeric box is wired to the two
        /// shared ValueChanged handlers, which tell rows apart by Tag.
        /// </summary>
        private void InitializeComponent()
        {
            this.titleTableLayoutPanel = new TableLayoutPanel();
            this.resetButton = new KryptonButton();
            this.titleLabel = new KryptonLabel();
            this.instantKeyframeGadget = new InstantKeyframeGadgetControl();
            this.valueTableLayoutPanel = new TableLayoutPanel();
            this.e0Label = new KryptonLabel();
            this.e0ValueSlider = new ValueSliderControl();
            this.e0NumericUpDown = new KryptonNumericUpDown();
            this.e1Label = new KryptonLabel();
            this.e1ValueSlider = new ValueSliderControl();
            this.e1NumericUpDown = new KryptonNumericUpDown();
            this.e2Label = new KryptonLabel();
            this.e2ValueSlider = new ValueSliderControl();
            this.e2NumericUpDown = new KryptonNumericUpDown();
            this.e3Label = new KryptonLabel();
            this.titleTableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)(this.instantKeyframeGadget)).BeginInit();
            this.valueTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();

            this.titleTableLayoutPanel.AutoSize = true;
            this.titleTableLayoutPanel.ColumnCount = 3;
            this.titleTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.titleTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.titleTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.titleTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.titleTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.titleTableLayoutPanel.Controls.Add(this.resetButton, 0, 0);
            this.titleTableLayoutPanel.Controls.Add(this.titleLabel, 1, 0);
            this.titleTableLayoutPanel.Controls.Add(this.instantKeyframeGadget, 2, 0);
            this.titleTableLayoutPanel.Dock = DockStyle.Top;
            this.titleTableLayoutPanel.Location = new Point(0, 0);
            this.titleTableLayoutPanel.Name = "titleTableLayoutPanel";
            this.titleTableLayoutPanel.Padding = new Padding(1);
            this.titleTableLayoutPanel.RowCount = 1;
            this.titleTableLayoutPanel.RowStyles.Add(new RowStyle());
            this.titleTableLayoutPanel.Size = new Size(271, 36);
            this.titleTableLayoutPanel.TabIndex = 1;

            this.resetButton.Anchor = AnchorStyles.None;
            this.resetButton.AutoSize = true;
            this.resetButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.ButtonSpec;
            this.resetButton.CanFocus = false;
            this.resetButton.Location = new Point(1, 11);
            this.resetButton.Margin = new Padding(0);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new Size(14, 14);
            this.resetButton.StateCommon.Content.Padding = new Padding(-2);
            this.resetButton.TabIndex = 4;
            this.resetButton.Values.Image = Properties.Resources.cross_small_circle16;
            this.resetButton.Values.Text = "";
            this.resetButton.Click += new EventHandler(this.resetButton_Click);

            this.titleLabel.Anchor = AnchorStyles.Left;
            this.titleLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
            this.titleLabel.Location = new Point(18, 8);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new Size(32, 19);
            this.titleLabel.TabIndex = 1;
            this.titleLabel.Values.Text = "Text";

            this.instantKeyframeGadget.AutoSize = true;
            this.instantKeyframeGadget.Dock = DockStyle.Top;
            this.instantKeyframeGadget.InstantEditorService = null;
            this.instantKeyframeGadget.Location = new Point(192, 4);
            this.instantKeyframeGadget.Margin = new Padding(0, 3, 3, 3);
            this.instantKeyframeGadget.MediaProperty = null;
            this.instantKeyframeGadget.Name = "instantKeyframeGadget";
            this.instantKeyframeGadget.Size = new Size(75, 28);
            this.instantKeyframeGadget.TabIndex = 0;

            this.valueTableLayoutPanel.AutoSize = true;
            this.valueTableLayoutPanel.ColumnCount = 3;
            this.valueTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.valueTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.valueTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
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
            this.valueTableLayoutPanel.Dock = DockStyle.Fill;
            this.valueTableLayoutPanel.Location = new Point(0, 36);
            this.valueTableLayoutPanel.Name = "valueTableLayoutPanel";
            this.valueTableLayoutPanel.RowCount = 1;
            this.valueTableLayoutPanel.RowStyles.Add(new RowStyle());
            this.valueTableLayoutPanel.RowStyles.Add(new RowStyle());
            this.valueTableLayoutPanel.RowStyles.Add(new RowStyle());
            this.valueTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.valueTableLayoutPanel.Size = new Size(271, 110);
            this.valueTableLayoutPanel.TabIndex = 4;

            this.e0Label.Anchor = AnchorStyles.Right;
            this.e0Label.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
            this.e0Label.Location = new Point(3, 5);
            this.e0Label.Name = "e0Label";
            this.e0Label.Size = new Size(23, 19);
            this.e0Label.TabIndex = 5;
            this.e0Label.Values.Text = "e0";

            this.e0ValueSlider.ButtonSize = new Size(12, 12);
            this.e0ValueSlider.Dock = DockStyle.Top;
            this.e0ValueSlider.LabelText = null;
            this.e0ValueSlider.LabelTextLocation = new Point(4, 0);
            this.e0ValueSlider.LargeChange = 2D;
            this.e0ValueSlider.Location = new Point(32, 3);
            this.e0ValueSlider.MinimumSize = new Size(40, 24);
            this.e0ValueSlider.Name = "e0ValueSlider";
            this.e0ValueSlider.Size = new Size(170, 24);
            this.e0ValueSlider.SmallChange = 1D;
            this.e0ValueSlider.SmoothScrolling = true;
            this.e0ValueSlider.TabIndex = 3;
            this.e0ValueSlider.TickColor = Color.Silver;
            this.e0ValueSlider.TickStyle = TickStyle.TopLeft;
            this.e0ValueSlider.TickType = ValueSliderControl.TickMode.Both;
            this.e0ValueSlider.TrackBorderColor = Color.Transparent;
            this.e0ValueSlider.TrackDepth = 2;
            this.e0ValueSlider.TrackInnerImage = null;
            this.e0ValueSlider.TrackInnerStyle = ValueSliderControl.TrackInnerStyleType.None;
            this.e0ValueSlider.TrackShadow = true;
            this.e0ValueSlider.Value = 0D;
            this.e0ValueSlider.ValueChanged += new ValueSliderControl.ValueChangedDelegate(this.valueValueSlider_ValueChanged);

            this.e0NumericUpDown.AlwaysActive = false;
            this.e0NumericUpDown.Dock = DockStyle.Right;
            this.e0NumericUpDown.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Ribbon;
            this.e0NumericUpDown.Location = new Point(208, 3);
            this.e0NumericUpDown.Name = "e0NumericUpDown";
            this.e0NumericUpDown.Size = new Size(60, 24);
            this.e0NumericUpDown.StateActive.Back.Color1 = Color.WhiteSmoke;
            this.e0NumericUpDown.StateActive.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.True;
            this.e0NumericUpDown.StateActive.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.e0NumericUpDown.StateCommon.Back.Color1 = Color.DarkGray;
            this.e0NumericUpDown.StateCommon.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.e0NumericUpDown.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.e0NumericUpDown.StateCommon.Border.Rounding = 3;
            this.e0NumericUpDown.StateCommon.Content.Color1 = Color.Black;
            this.e0NumericUpDown.StateDisabled.Back.Color1 = Color.DimGray;
            this.e0NumericUpDown.StateDisabled.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.e0NumericUpDown.StateDisabled.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.e0NumericUpDown.StateDisabled.Content.Color1 = Color.Silver;
            this.e0NumericUpDown.TabIndex = 2;
            this.e0NumericUpDown.TextAlign = HorizontalAlignment.Right;
            this.e0NumericUpDown.ValueChanged += new EventHandler(this.valueNumericUpDown_ValueChanged);

            this.e1Label.Anchor = AnchorStyles.Right;
            this.e1Label.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
            this.e1Label.Location = new Point(3, 35);
            this.e1Label.Name = "e1Label";
            this.e1Label.Size = new Size(23, 19);
            this.e1Label.TabIndex = 6;
            this.e1Label.Values.Text = "e1";
            this.e1Label.Visible = false;

            this.e1ValueSlider.ButtonSize = new Size(12, 12);
            this.e1ValueSlider.Dock = DockStyle.Top;
            this.e1ValueSlider.LabelText = null;
            this.e1ValueSlider.LabelTextLocation = new Point(4, 0);
            this.e1ValueSlider.LargeChange = 2D;
            this.e1ValueSlider.Location = new Point(32, 33);
            this.e1ValueSlider.MinimumSize = new Size(40, 24);
            this.e1ValueSlider.Name = "e1ValueSlider";
            this.e1ValueSlider.Size = new Size(170, 24);
            this.e1ValueSlider.SmallChange = 1D;
            this.e1ValueSlider.SmoothScrolling = true;
            this.e1ValueSlider.TabIndex = 7;
            this.e1ValueSlider.TickColor = Color.Silver;
            this.e1ValueSlider.TickStyle = TickStyle.TopLeft;
            this.e1ValueSlider.TickType = ValueSliderControl.TickMode.Both;
            this.e1ValueSlider.TrackBorderColor = Color.Transparent;
            this.e1ValueSlider.TrackDepth = 2;
            this.e1ValueSlider.TrackInnerImage = null;
            this.e1ValueSlider.TrackInnerStyle = ValueSliderControl.TrackInnerStyleType.None;
            this.e1ValueSlider.TrackShadow = true;
            this.e1ValueSlider.Value = 0D;
            this.e1ValueSlider.Visible = false;
            this.e1ValueSlider.ValueChanged += new ValueSliderControl.ValueChangedDelegate(this.valueValueSlider_ValueChanged);

            this.e1NumericUpDown.AlwaysActive = false;
            this.e1NumericUpDown.Dock = DockStyle.Right;
            this.e1NumericUpDown.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Ribbon;
            this.e1NumericUpDown.Location = new Point(208, 33);
            this.e1NumericUpDown.Name = "e1NumericUpDown";
            this.e1NumericUpDown.Size = new Size(60, 24);
            this.e1NumericUpDown.StateActive.Back.Color1 = Color.WhiteSmoke;
            this.e1NumericUpDown.StateActive.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.True;
            this.e1NumericUpDown.StateActive.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.e1NumericUpDown.StateCommon.Back.Color1 = Color.DarkGray;
            this.e1NumericUpDown.StateCommon.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.e1NumericUpDown.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.e1NumericUpDown.StateCommon.Border.Rounding = 3;
            this.e1NumericUpDown.StateCommon.Content.Color1 = Color.Black;
            this.e1NumericUpDown.StateDisabled.Back.Color1 = Color.DimGray;
            this.e1NumericUpDown.StateDisabled.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.e1NumericUpDown.StateDisabled.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.e1NumericUpDown.StateDisabled.Content.Color1 = Color.Silver;
            this.e1NumericUpDown.TabIndex = 8;
            this.e1NumericUpDown.TextAlign = HorizontalAlignment.Right;
            this.e1NumericUpDown.Visible = false;
            this.e1NumericUpDown.ValueChanged += new EventHandler(this.valueNumericUpDown_ValueChanged);

            this.e2Label.Anchor = AnchorStyles.Right;
            this.e2Label.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
            this.e2Label.Location = new Point(3, 65);
            this.e2Label.Name = "e2Label";
            this.e2Label.Size = new Size(23, 19);
            this.e2Label.TabIndex = 9;
            this.e2Label.Values.Text = "e2";
            this.e2Label.Visible = false;

            this.e2ValueSlider.ButtonSize = new Size(12, 12);
            this.e2ValueSlider.Dock = DockStyle.Top;
            this.e2ValueSlider.LabelText = null;
            this.e2ValueSlider.LabelTextLocation = new Point(4, 0);
            this.e2ValueSlider.LargeChange = 2D;
            this.e2ValueSlider.Location = new Point(32, 63);
            this.e2ValueSlider.MinimumSize = new Size(40, 24);
            this.e2ValueSlider.Name = "e2ValueSlider";
            this.e2ValueSlider.Size = new Size(170, 24);
            this.e2ValueSlider.SmallChange = 1D;
            this.e2ValueSlider.SmoothScrolling = true;
            this.e2ValueSlider.TabIndex = 10;
            this.e2ValueSlider.TickColor = Color.Silver;
            this.e2ValueSlider.TickStyle = TickStyle.TopLeft;
            this.e2ValueSlider.TickType = ValueSliderControl.TickMode.Both;
            this.e2ValueSlider.TrackBorderColor = Color.Transparent;
            this.e2ValueSlider.TrackDepth = 2;
            this.e2ValueSlider.TrackInnerImage = null;
            this.e2ValueSlider.TrackInnerStyle = ValueSliderControl.TrackInnerStyleType.None;
            this.e2ValueSlider.TrackShadow = true;
            this.e2ValueSlider.Value = 0D;
            this.e2ValueSlider.Visible = false;
            this.e2ValueSlider.ValueChanged += new ValueSliderControl.ValueChangedDelegate(this.valueValueSlider_ValueChanged);

            this.e2NumericUpDown.AlwaysActive = false;
            this.e2NumericUpDown.Dock = DockStyle.Right;
            this.e2NumericUpDown.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Ribbon;
            this.e2NumericUpDown.Location = new Point(208, 63);
            this.e2NumericUpDown.Name = "e2NumericUpDown";
            this.e2NumericUpDown.Size = new Size(60, 24);
            this.e2NumericUpDown.StateActive.Back.Color1 = Color.WhiteSmoke;
            this.e2NumericUpDown.StateActive.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.True;
            this.e2NumericUpDown.StateActive.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.e2NumericUpDown.StateCommon.Back.Color1 = Color.DarkGray;
            this.e2NumericUpDown.StateCommon.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.e2NumericUpDown.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.e2NumericUpDown.StateCommon.Border.Rounding = 3;
            this.e2NumericUpDown.StateCommon.Content.Color1 = Color.Black;
            this.e2NumericUpDown.StateDisabled.Back.Color1 = Color.DimGray;
            this.e2NumericUpDown.StateDisabled.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.e2NumericUpDown.StateDisabled.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.e2NumericUpDown.StateDisabled.Content.Color1 = Color.Silver;
            this.e2NumericUpDown.TabIndex = 11;
            this.e2NumericUpDown.TextAlign = HorizontalAlignment.Right;
            this.e2NumericUpDown.Visible = false;
            this.e2NumericUpDown.ValueChanged += new EventHandler(this.valueNumericUpDown_ValueChanged);

            this.e3Label.Anchor = AnchorStyles.Right;
            this.e3Label.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
            this.e3Label.Location = new Point(3, 93);
            this.e3Label.Name = "e3Label";
            this.e3Label.Size = new Size(23, 14);
            this.e3Label.TabIndex = 6;
            this.e3Label.Values.Text = "e3";
            this.e3Label.Visible = false;

            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoSize = true;
            this.BackColor = Color.DimGray;
            this.Controls.Add(this.valueTableLayoutPanel);
            this.Controls.Add(this.titleTableLayoutPanel);
            this.Margin = new Padding(0, 0, 0, 1);
            this.Name = "InstantKeyframeVectorControl";
            this.Size = new Size(271, 146);
            this.titleTableLayoutPanel.ResumeLayout(false);
            this.titleTableLayoutPanel.PerformLayout();
            ((ISupportInitialize)(this.instantKeyframeGadget)).EndInit();
            this.valueTableLayoutPanel.ResumeLayout(false);
            this.valueTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private TableLayoutPanel titleTableLayoutPanel;
        private KryptonButton resetButton;
        private KryptonLabel titleLabel;
        private TableLayoutPanel valueTableLayoutPanel;
        /// <summary>
        /// This gets the service and the media property assigned through InstantEditorService and
        /// MediaProperty, and Update refreshes it first.
        /// </summary>
        private InstantKeyframeGadgetControl instantKeyframeGadget;
        private KryptonLabel e0Label;
        private KryptonLabel e1Label;
        private KryptonLabel e2Label;
        /// <summary>
        /// This label is placed in the value table but belongs to no slot, so BuildElementControls
        /// never touches it and it keeps the hidden state from InitializeComponent.
        /// </summary>
        private KryptonLabel e3Label;
        private KryptonNumericUpDown e0NumericUpDown;
        private KryptonNumericUpDown e1NumericUpDown;
        private KryptonNumericUpDown e2NumericUpDown;
        private ValueSliderControl e0ValueSlider;
        private ValueSliderControl e1ValueSlider;
        private ValueSliderControl e2ValueSlider;
    #endregion
    }
}
