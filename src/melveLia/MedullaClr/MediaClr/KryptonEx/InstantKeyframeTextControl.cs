/*
 * A WinForms control that edits one string value of a media keyframe property through an instant
 * editor service and shows whether that value differs from a configurable neutral value. Values
 * come in through Update, which reads the editor's string only when its modify count has changed
 * and writes it into the text box. Values go out through ApplyValue, which runs when the box loses
 * focus, when a file is picked or dropped, or when the reset button is clicked. The Initialized
 * flag and the DisableNotifyCount counter keep TextChanged from recomputing state during
 * BeginInit/EndInit or while the control writes the box itself.
 */
#region Using-Direktiven

using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using ComponentFactory.Krypton.Toolkit;
using melveLia.pSystemClr;
using melveLia.MedullaClr.MediaClr.Service;

#endregion


namespace melveLia.MedullaClr.MediaClr.KryptonEx
{
    public partial class InstantKeyframeTextControl : UserControl, ISupportInitialize, IInstantKeyframeControl, IInstantKeyframeElement
    {
        #region Construction and Destruction

        /// <summary>
        /// Only builds the designer layout; the type-dependent layout and the initial neutral state
        /// are applied in EndInit.
        /// </summary>
        public InstantKeyframeTextControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Runs before the components are disposed. Setting both links to null goes through
            // their setters, which unhooks the MediaTimeChanged and PlayingChanged handlers and
            // clears the gadget's references too.
            if (disposing)
                PrvDispose();
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void PrvDispose()
        {
            InstantEditorService = null;
            MediaProperty = null;
        }

        #endregion

        /// <summary>
        /// Normal is a multiline box where Return inserts a line break. String is a single line.
        /// FileName is a single line with an open-file button and a red border for missing files.
        /// </summary>
        public enum TextTypeEnum
        {
            Normal,
            String,
            FileName
        }

        #region ContentInitialization
        /// <summary>
        /// Starts true so a control created in code reacts at once. BeginInit clears it so that
        /// setters and media events before EndInit neither call SetupType nor refresh the box.
        /// </summary>
        bool Initialized = true;


        public void BeginInit()
        {
            Initialized = false;
        }

        /// <summary>
        /// Initialized is still false here, so writing the neutral value into the box does not
        /// raise neutral-state updates through TextChanged. It is set back to true only after the
        /// deferred TextType setup and the height freeze.
        /// </summary>
        public void EndInit()
        {
            // Initialization
            this.textBox.Text = this.NeutralValue;
            SetupType(mTextType);

            // Write initial neutral state
            if (!this.DesignMode && !Medulla.IsInDesigner)
            {
                UpdateNeutralState(this.NeutralValue);
                ReplaceAutoSize();
            }

            Initialized = true;
        }
        #endregion

        #region Link to anything
        IMediaKeyframeInstantEditorService mInstantEditorService;

        [DefaultValue(null)]
        [Category("Linking")]
        public IMediaKeyframeInstantEditorService InstantEditorService
        {
            get { return mInstantEditorService; }

            set
            {
                // The same service object is handed to the gadget so that both edit through one
                // editor; this setter subscribes to no events.
                mInstantEditorService = value;
                instantKeyframeGadget.InstantEditorService = value;
            }
        }

        MediaPropertyComponent mMediaProperty;

        [Category("Linking")]
        [DefaultValue(null)]
        public MediaPropertyComponent MediaProperty
        {
            get
            {
                return mMediaProperty;
            }
            set
            {
                // Acts only when the reference changes, so assigning the same property twice
                // cannot subscribe the handlers twice. The old property is unhooked before the new
                // one is hooked.
                if (mMediaProperty != value)
                {
                    if (mMediaProperty != null)
                    {
                        mMediaProperty.MediaTimeChanged -= new EventHandler(mMediaProperty_MediaTimeChanged);
                        mMediaProperty.PlayingChanged -= new EventHandler(mMediaProperty_PlayingChanged);
                    }
                    mMediaProperty = value;
                    instantKeyframeGadget.MediaProperty = value;
                    if (mMediaProperty != null)
                    {
                        mMediaProperty.MediaTimeChanged += new EventHandler(mMediaProperty_MediaTimeChanged);
                        mMediaProperty.PlayingChanged += new EventHandler(mMediaProperty_PlayingChanged);
                    }
                }
            }
        }
        /// <summary>
        /// Refreshes on every play-state change, whether playback starts or stops.
        /// </summary>
        void mMediaProperty_PlayingChanged(object sender, EventArgs e)
        {
            if (this.Initialized)
            {
                Update();
            }
        }

        /// <summary>
        /// Time changes refresh only while paused and online, so the box is not rewritten on each
        /// time step during playback.
        /// </summary>
        void mMediaProperty_MediaTimeChanged(object sender, EventArgs e)
        {
            if (this.Initialized && !this.MediaProperty.Playing && this.MediaProperty.Online)
            {
                Update();
            }
        }
        #endregion

        #region Label Text
        [Category("Conf")]
        [DefaultValue("Text")]
        public string LabelText
        {
            get
            {
                return this.titleLabel.Text;
            }
            set
            {
                this.titleLabel.Text = value;
            }
        }

        [Category("Conf")]
        [DefaultValue(null)]
        public Image LabelImage
        {
            get
            {
                return this.titleLabel.Values.Image;
            }
            set
            {
                this.titleLabel.Values.Image = value;
            }
        }


        #endregion

        #region NeutralValue (Reset Target)
        [Category("Conf")]
        [DefaultValue("")]
        public string NeutralValue
        {
            get
            {
                return mNeutralValue;
            }
            set
            {
                // Null is stored as an empty string, so UpdateNeutralState and Reset never compare
                // against or write null.
                mNeutralValue = value == null ? "" : value;
            }
        }

        string mNeutralValue = "";
        #endregion

        #region Text Type
        [Category("Conf")]
        public TextTypeEnum TextType
        {
            get
            {
                return mTextType;
            }
            set
            {
                // Assigning the current value does nothing. Before EndInit the layout is left for
                // EndInit to apply.
                if (mTextType != value)
                {
                    mTextType = value;
                    if (this.Initialized)
                    {
                        SetupType(mTextType);
                    }
                }
            }
        }

        /// <summary>
        /// Only edits typed by the user reach UpdateNeutralState here. The value is not written to
        /// the editor until the box loses focus.
        /// </summary>
        void textBox_TextChanged(object sender, EventArgs e)
        {
            if (Initialized && DisableNotifyCount == 0 && !this.DesignMode)
            {
                UpdateNeutralState(this.textBox.Text);
            }
        }

        void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            // In Normal mode Return is not intercepted, so the multiline box keeps it as a line
            // break. In String and FileName it is swallowed and focus leaves the box, which
            // commits the text.
            if (e.KeyCode == Keys.Return)
            {
                if (this.TextType == TextTypeEnum.FileName || this.TextType == TextTypeEnum.String)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    FocusNextControl();
                }
            }
        }

        /// <summary>
        /// In Normal and String mode the button acts as an OK button that only moves focus away;
        /// the resulting Leave commits the value.
        /// </summary>
        void editButton_Click(object sender, EventArgs e)
        {
            switch (TextType)
            {
                case TextTypeEnum.Normal:
                    FocusNextControl();
                    break;
                case TextTypeEnum.String:
                    FocusNextControl();
                    break;
                case TextTypeEnum.FileName:
                    FileDialog();
                    break;
            }
        }

        /// <summary>
        /// Defaults to Normal, the first enum member.
        /// </summary>
        TextTypeEnum mTextType;
        #endregion

        #region Neutral UI
        TripleBoolean mNeutralized;

        [Browsable(false)]
        public TripleBoolean Neutralized
        {
            get
            {
                return mNeutralized;
            }
            private set
            {
                // Only a real change swaps the reset icon and calls TouchState on the registered
                // manager. The icon is cleared when the value equals the neutral value.
                if (mNeutralized != value)
                {
                    mNeutralized = value;
                    resetButton.Values.Image = value == TripleBoolean.Yes ? null : global::melveLia.MedullaClr.MediaClr.KryptonEx.Properties.Resources.cross_small_circle16;
                    if (RegisteredManager != null)
                        RegisteredManager.TouchState();
                }
            }
        }
        #endregion

        #region Default Appearance
        /// <summary>
        /// Margin and BackColor are redeclared so the designer treats the values set in
        /// InitializeComponent as defaults. The size limits are hidden and not serialized because
        /// ReplaceAutoSize sets them at run time.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(Padding), "0, 0, 0, 1")]
        public new System.Windows.Forms.Padding Margin
        {
            get
            {
                return base.Margin;
            }
            set
            {
                base.Margin = value;
            }
        }

        [Browsable(true)]
        [DefaultValue(typeof(Color), "DimGray")]
        public new Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new System.Drawing.Size MinimumSize
        {
            get
            {
                return base.MinimumSize;
            }
            set
            {
                base.MinimumSize = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new System.Drawing.Size MaximumSize
        {
            get
            {
                return base.MaximumSize;
            }
            set
            {
                base.MaximumSize = value;
            }
        }

        #endregion

        #region IInstantKeyframeControl Member

        /// <summary>
        /// Holds one manager. Unregister clears it whatever manager is passed.
        /// </summary>
        IInstantManager RegisteredManager;

        public void Register(IInstantManager manager)
        {
            this.RegisteredManager = manager;
        }

        public void Unregister(IInstantManager manager)
        {
            this.RegisteredManager = null;
        }

        /// <summary>
        /// Refreshes the gadget, then reloads the text only if the editor was modified since the
        /// last read or write.
        /// </summary>
        public void Update()
        {
            instantKeyframeGadget.Update();
            Update(false);
        }

        /// <summary>
        /// Starts at uint.MaxValue, so the first Update(false) reloads unless the editor's count
        /// happens to equal that value.
        /// </summary>
        uint LastModifyCount = uint.MaxValue;

        /// <summary>
        /// Returns early unless the service is a ValueEditor. Example: last count 4, current 5, so
        /// the text is reloaded and 5 is stored; at 5 again it is skipped unless force is true. The
        /// counter raised around the write keeps TextChanged from running UpdateNeutralState a
        /// second time.
        /// </summary>
        public void Update(bool force)
        {
            if (this.InstantEditorService == null)
                return;
            ValueEditor valueEditor = this.InstantEditorService as ValueEditor;
            if (valueEditor == null)
                return;

            uint currentModifyCount = (this.InstantEditorService == null) ? 0 : this.InstantEditorService.ModifyCount;
            if (LastModifyCount != currentModifyCount || force)
            {
                LastModifyCount = currentModifyCount;
                try
                {
                    DisableNotifyCount++;

                    // read edited value
                    string content = "";
                    // If the editor holds no string, the box is emptied and the empty string is
                    // compared with the neutral value.
                    if (valueEditor.ContainsString())
                    {
                        content = valueEditor.GetString();
                    }

                    // write to ui
                    this.textBox.Text = content;

                    // update neutral state
                    UpdateNeutralState(content);
                }
                finally
                {
                    DisableNotifyCount--;
                }
            }
        }

        /// <summary>
        /// The comparison is ordinal and case-sensitive. Example: neutral value "" and display
        /// value "a.png" give modified, so the state is No, the label text is white and the box
        /// background is DarkGray; an equal value gives Yes, Silver text, a dimmed label image and
        /// DimGray. While the box has focus the background stays WhiteSmoke.
        /// </summary>
        private void UpdateNeutralState(string displayValue)
        {
            bool mod = !string.Equals(displayValue, this.NeutralValue);
            this.Neutralized = mod ? TripleBoolean.No : TripleBoolean.Yes;
            this.titleLabel.StateNormal.Image.Effect = mod ? PaletteImageEffect.Inherit : PaletteImageEffect.DarkDark;
            this.titleLabel.StateNormal.ShortText.Color1 = mod ? Color.White: Color.Silver;
            this.editButton.StateCommon.Content.Image.Effect = PaletteImageEffect.DarkDark;

            if (TextBoxActivated)
                this.textBox.StateCommon.Back.Color1 = Color.WhiteSmoke;
            else
                this.textBox.StateCommon.Back.Color1 = mod ? Color.DarkGray : Color.DimGray;




            try
            {
                switch (this.TextType)
                {
                    case TextTypeEnum.Normal:
                    case TextTypeEnum.String:
                        // In these modes the OK button is visible only while the box has focus.
                        this.editButton.Visible = TextBoxActivated;
                        break;
                    case TextTypeEnum.FileName:
                        // Border
                        var fileNotFound = !string.IsNullOrEmpty(this.textBox.Text) && !System.IO.File.Exists(this.textBox.Text);
                        this.textBox.StateCommon.Border.Color1 = fileNotFound ? Color.Red : Color.Gray;
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes only if the editor holds a string, but always stores the editor's current modify
        /// count so that the next Update does not reload the value just written.
        /// </summary>
        private void ApplyValue(string value)
        {
            ValueEditor valueEditor = this.InstantEditorService as ValueEditor;
            if (valueEditor != null)
            {
                if (valueEditor.ContainsString())
                {
                    valueEditor.SetString(value);
                }
                LastModifyCount = this.InstantEditorService.ModifyCount;
            }
        }

        /// <summary>
        /// Commits the box text and refreshes the visuals with TextChanged notifications
        /// suppressed.
        /// </summary>
        private void ApplyValue()
        {
            string value = textBox.Text;
            try
            {
                DisableNotifyCount++;

                ApplyValue(value);
                UpdateNeutralState(value);
            }
            finally
            {
                DisableNotifyCount--;
            }
        }


        #endregion

        #region Setup Type

        private void SetupType(TextTypeEnum type)
        {
            switch (type)
            {
                case TextTypeEnum.Normal:

                    this.editButton.Values.Image = global::melveLia.MedullaClr.MediaClr.KryptonEx.Properties.Resources.OkSmall16;
                    this.editButton.Visible = false;
                    this.textBox.Multiline = true;
                    this.textBox.AcceptsReturn = true;
                    // Example: a font height of 13 and a preferred box height of 20 give a minimum
                    // panel height of 13*4+20 = 72.
                    this.panel1.MinimumSize = new System.Drawing.Size(0, this.textBox.Font.Height * 4 + this.textBox.PreferredSize.Height);
                    this.textBox.ScrollBars = ScrollBars.Vertical;
                    break;

                case TextTypeEnum.String:

                    this.editButton.Values.Image = global::melveLia.MedullaClr.MediaClr.KryptonEx.Properties.Resources.OkSmall16;
                    this.editButton.Visible = false;
                    this.textBox.Multiline = false;
                    this.textBox.AcceptsReturn = true;
                    // Keeps the panel tall enough for whichever of the button and the box is
                    // taller.
                    this.panel1.MinimumSize = new System.Drawing.Size(0, Math.Max(this.editButton.PreferredSize.Height, this.textBox.Height));
                    this.textBox.ScrollBars = ScrollBars.None;
                    break;

                case TextTypeEnum.FileName:

                    this.editButton.Values.Image = global::melveLia.MedullaClr.MediaClr.KryptonEx.Properties.Resources.OpenFile16;
                    this.editButton.Values.Text = "";
                    this.textBox.Multiline = false;
                    this.textBox.AcceptsReturn = true;
                    this.editButton.Visible = true;
                    this.panel1.MinimumSize = new System.Drawing.Size(0, Math.Max(this.editButton.PreferredSize.Height, this.textBox.Height));
                    this.textBox.ScrollBars = ScrollBars.None;
                    break;
            }
        }
        /// <summary>
        /// Disabling the focused box forces focus off it and raises Leave, which commits the value;
        /// re-enabling at once leaves it editable. In FileName mode, moving focus to the button
        /// raises Leave in the same way.
        /// </summary>
        private void FocusNextControl()
        {
            switch(this.TextType)
            {
                case TextTypeEnum.Normal:
                case TextTypeEnum.String:
                    // trigger leave
                    this.textBox.Enabled = false;
                    this.textBox.Enabled = true;
                    break;
                case TextTypeEnum.FileName:
                    this.editButton.Focus();
                    break;
            }
        }
        #endregion

        /// <summary>
        /// A counter rather than a flag, so nested suppression in resetButton_Click and ApplyValue
        /// unwinds correctly.
        /// </summary>
        int DisableNotifyCount = 0;

        #region Dialogs
        /// <summary>
        /// Strips the current directory when the path lies below it. Example: with current
        /// directory C:\proj, "C:\proj\media\a.png" becomes "media\a.png". The comparison is
        /// case-sensitive, and a path no longer than the prefix is returned unchanged.
        /// </summary>
        private string CookPath(string path)
        {
            string currentDirPrefix = Environment.CurrentDirectory + System.IO.Path.DirectorySeparatorChar;
            if (path.Length > currentDirPrefix.Length)
            {
                if (path.Substring(0, currentDirPrefix.Length) == currentDirPrefix)
                {
                    path = path.Substring(currentDirPrefix.Length);
                }
            }
            return path;
        }

        /// <summary>
        /// Exceptions from an unusable path in the box are ignored so the dialog still opens. On OK
        /// the chosen path is made relative where possible and committed at once.
        /// </summary>
        private void FileDialog()
        {
            try
            {
                this.openFileDialog.FileName = System.IO.Path.GetFileName(textBox.Text);
                this.openFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(textBox.Text);
            }
            catch (Exception)
            {
            }
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                textBox.Text = CookPath(openFileDialog.FileName);
                ApplyValue();
            }
        }
        #endregion

        /// <summary>
        /// Marks the editor time-invariant before writing the neutral value. The caller here
        /// suppresses TextChanged around the call.
        /// </summary>
        public void Reset()
        {
            string value = this.NeutralValue;
            if (this.InstantEditorService != null)
            {
                this.InstantEditorService.TimeInvariant = true;
            }

            textBox.Text = value;
            ApplyValue(value);
            UpdateNeutralState(value);
        }


        private void resetButton_Click(object sender, EventArgs e)
        {
            try
            {
                DisableNotifyCount++;
                Reset();
            }
            finally
            {
                DisableNotifyCount--;
            }
        }

        /// <summary>
        /// Fixes the height at the current preferred height by setting the minimum and maximum to
        /// it, with width 0 left unconstrained, and then turns AutoSize off. Later layout changes
        /// therefore no longer change the control's height.
        /// </summary>
        private void ReplaceAutoSize()
        {
            var size = this.PreferredSize;
            this.MinimumSize = this.MaximumSize = new System.Drawing.Size(0, size.Height);
            this.AutoSize = false;
        }

        /// <summary>
        /// The final background is WhiteSmoke. TextBoxActivated makes UpdateNeutralState keep that
        /// color and show the OK button while the box has focus.
        /// </summary>
        void textBox_Enter(object sender, EventArgs e)
        {
            TextBoxActivated = true;
            textBox.StateCommon.Back.Color1 = Color.DarkGray;
            editButton.StateCommon.Content.Image.Effect = PaletteImageEffect.Inherit;
            textBox.StateCommon.Back.Color1 = Color.WhiteSmoke;
        }
        void textBox_Leave(object sender, EventArgs e)
        {
            // The flag is cleared before committing, so UpdateNeutralState picks the unfocused
            // background and hides the OK button.
            TextBoxActivated = false;
            ApplyValue();
        }

        bool TextBoxActivated = false;

        #region Drag & Drop
        /// <summary>
        /// Only the first dropped file is used. It is made relative where possible and committed at
        /// once, whatever the text type.
        /// </summary>
        void textBox_DragDrop(object sender, DragEventArgs e)
        {
            DataObject dataObject = e.Data as DataObject;
            if (dataObject != null && dataObject.ContainsFileDropList())
            {
                System.Collections.Specialized.StringCollection fileDropList = dataObject.GetFileDropList();
                if (fileDropList.Count > 0)
                {
                    textBox.Text = CookPath(fileDropList[0]);
                    ApplyValue();
                }
            }
        }


        void textBox_DragOver(object sender, DragEventArgs e)
        {
            DataObject dataObject = e.Data as DataObject;
            // Any drag without a file drop list is refused.
            e.Effect = DragDropEffects.None;
            if (dataObject != null && dataObject.ContainsFileDropList())
            {
                e.Effect = DragDropEffects.Copy;
            }
        }
        #endregion


        #region IInstantKeyframeControl Member


        /// <summary>
        /// Maps the interface's Enabled onto the control's own Enabled property.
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

        #endregion

    }
}
