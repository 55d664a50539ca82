/*
 * Shows a tool window that lists tutorials as link labels and reports which one the user picks.
 * AddTutorial adds one label per call, storing the name and file name in its Tag. A click copies
 * that pair into SelectedName and SelectedFileName and then raises SelectionChanged. A static
 * AlwaysOpen flag, shared by every instance, is read from the per-user application registry once
 * per process and written back whenever the user toggles the checkbox. Holding Shift skips both
 * the read and the write.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;

namespace melveLia.MercalliUI
{
    public class FormTutorialList : KryptonForm
    {
        private System.ComponentModel.IContainer components = null;
        private KryptonPanel kryptonPanel;
        private FlowLayoutPanel flowLayoutPanel;
        private KryptonCheckBox alwaysOpenCheckBox;

        /// <summary>
        /// Counter, not flag, so nested programmatic updates stay muted. While above zero,
        /// CheckedChanged neither changes AlwaysOpen nor writes the registry.
        /// </summary>
        private int DisableNotifyCount = 0;
        #region SelectionChanged

        public event EventHandler SelectionChanged;

        /// <summary>
        /// Raises the event with this form as sender and does nothing when there are no
        /// subscribers.
        /// </summary>
        public virtual void OnSelectionChanged(EventArgs e)
        {
            if (SelectionChanged != null) {
                SelectionChanged(this, e);
            }
        }

        #endregion

        #region Properties

        private string mSelectedName;

        /// <summary>
        /// Null until the first link click, then keeps the most recent selection.
        /// </summary>
        public string SelectedName {
            get { return mSelectedName; }
            private set { mSelectedName = value; }
        }

        private string mSelectedFileName;

        public string SelectedFileName {
            get { return mSelectedFileName; }
            private set { mSelectedFileName = value; }
        }

        /// <summary>
        /// Stays true if the registry read fails or Shift is held during static construction.
        /// </summary>
        private static bool mAlwaysOpen = true;

        public static bool AlwaysOpen {
            get { return mAlwaysOpen; }
            private set { mAlwaysOpen = value; }
        }

        #endregion

        #region Construktion / Destruction

        /// <summary>
        /// Runs once per process before the first instance or static access, so AlwaysOpen is
        /// readable before any window is shown. Shift is checked at that moment only.
        /// </summary>
        static FormTutorialList()
        {
            LoadAppSettings();
        }

        /// <summary>
        /// The localized texts must be set after InitializeComponent, because the controls are
        /// created there and the designer texts would otherwise remain.
        /// </summary>
        public FormTutorialList()
        {
            InitializeComponent();
            alwaysOpenCheckBox.Values.Text = Localize.Checkbox_AlwaysOpen_42377C174D9341808A628B486E370B59;
            this.Text = Localize.Standard_Tutorial_7D0C4D95AE424E3AA287076291C550AA;
        }

        /// <summary>
        /// PrvDispose runs only on explicit disposal, so subscribers are dropped only on that path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                PrvDispose();
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void PrvDispose()
        {
            // Drops subscribers so the disposed form no longer references them.
            SelectionChanged = null;
        }

        private void InitializeComponent()
        {
            this.kryptonPanel = new KryptonPanel();
            this.flowLayoutPanel = new FlowLayoutPanel();
            this.alwaysOpenCheckBox = new KryptonCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).BeginInit();
            this.kryptonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.flowLayoutPanel);
            this.kryptonPanel.Controls.Add(this.alwaysOpenCheckBox);
            this.kryptonPanel.Dock = DockStyle.Fill;
            this.kryptonPanel.Location = new Point(0, 0);
            this.kryptonPanel.Name = "kryptonPanel";
            this.kryptonPanel.PanelBackStyle = PaletteBackStyle.ControlAlternate;
            this.kryptonPanel.Size = new Size(390, 163);
            this.kryptonPanel.TabIndex = 0;
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.AutoScroll = true;
            this.flowLayoutPanel.BackColor = Color.Transparent;
            this.flowLayoutPanel.Dock = DockStyle.Fill;
            this.flowLayoutPanel.Location = new Point(0, 0);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Padding = new Padding(16);
            this.flowLayoutPanel.Size = new Size(390, 144);
            this.flowLayoutPanel.TabIndex = 0;
            // 
            // alwaysOpenCheckBox
            // 
            this.alwaysOpenCheckBox.Dock = DockStyle.Bottom;
            this.alwaysOpenCheckBox.Location = new Point(0, 144);
            this.alwaysOpenCheckBox.Name = "alwaysOpenCheckBox";
            this.alwaysOpenCheckBox.Size = new Size(390, 19);
            this.alwaysOpenCheckBox.TabIndex = 1;
            this.alwaysOpenCheckBox.Values.Text = "Immer öffnen";
            this.alwaysOpenCheckBox.CheckedChanged += new EventHandler(this.alwaysOpenCheckBox_CheckedChanged);
            // 
            // FormTutorialList
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(390, 163);
            this.Controls.Add(this.kryptonPanel);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.GroupBackStyle = PaletteBackStyle.ControlAlternate;
            this.GroupBorderStyle = PaletteBorderStyle.ControlAlternate;
            this.HeaderStyle = HeaderStyle.DockInactive;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormTutorialList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Tutorials";
            this.Load += new EventHandler(this.FormTutorialList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).EndInit();
            this.kryptonPanel.ResumeLayout(false);
            this.kryptonPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region API

        /// <summary>
        /// Duplicate names are not checked, so two calls with the same name give two labels. The
        /// Tag pair is what Label_Click reads back; for example, ("Intro", "intro.xml") makes
        /// SelectedName "Intro" and SelectedFileName "intro.xml".
        /// </summary>
        public void AddTutorial(string name, string fileName)
        {
            KeyValuePair<string, string> tag = new     KeyValuePair<string, string>(name, fileName);

            KryptonLinkLabel label = new KryptonLinkLabel();
            label.Tag = tag;
            label.Text = name;
            label.Click += Label_Click;
            flowLayoutPanel.Controls.Add(label);
        }

        private void CenterOnOwner()
        {
            // Without an owner the form keeps its default location.
            if (Owner != null) {
                int x;
                int y;

                // Example: owner at X=100, width 800, this form 390 gives 100 + (800-390)/2 = 305.
                // A form wider than its owner can go negative, hence the clamp to 0.
                x = Owner.Location.X + ((Owner.Size.Width - Size.Width) / 2);
                y = Owner.Location.Y + ((Owner.Size.Height - Size.Height) / 2);

                if (x < 0) {
                    x = 0;
                }

                if (y < 0) {
                    y = 0;
                }

                Location = new Point(x, y);
            }
        }

        #endregion

        #region App Settings

        private static void LoadAppSettings()
        {
            // With Shift held the stored value is ignored and AlwaysOpen keeps its initial true.
            if ((ModifierKeys & Keys.Shift) == 0) {
                try {
                    // CreateSubKey opens the key or creates it, so a first run still gets a key
                    // and falls back to the default value.
                    RegistryKey key = Application.UserAppDataRegistry.CreateSubKey("FormTutorialList");

                    // Load and Save must use the same value name. A missing value defaults to 1
                    // (true). A non-integer value throws on the cast and is swallowed, leaving the
                    // default true.
                    mAlwaysOpen = ((int)key.GetValue("AlwasyOpen", 1) != 0);
                }
                catch (Exception) {
                    // nothing to do
                }
            }
        }

        private static void SaveAppSettings()
        {
            // The Shift check is repeated at save time, so a toggle made while Shift is held
            // changes AlwaysOpen in memory but is not stored.
            if ((ModifierKeys & Keys.Shift) == 0) {
                try {
                    RegistryKey key = Application.UserAppDataRegistry.CreateSubKey("FormTutorialList");

                    // Written as a DWord of 1 or 0, which LoadAppSettings reads back through its
                    // int cast.
                    key.SetValue("AlwasyOpen", (AlwaysOpen) ? 1 : 0, RegistryValueKind.DWord);
                }
                catch (Exception) {
                    // nothing to do
                }
            }
        }

        #endregion

        #region Events

        private void FormTutorialList_Load(object sender, System.EventArgs e)
        {
            if (!DesignMode) {
                CenterOnOwner();

                // Setting Checked here raises CheckedChanged; the counter stops that echo from
                // saving the value it just loaded.
                DisableNotifyCount++;
                alwaysOpenCheckBox.Checked = AlwaysOpen;
                DisableNotifyCount--;
            }
        }

        private void Label_Click(object sender, EventArgs e)
        {
            // The casts assume the sender is a label created by AddTutorial, whose Tag holds a
            // boxed KeyValuePair.
            KryptonLinkLabel label = (KryptonLinkLabel)sender;
            KeyValuePair<string, string> tag = (KeyValuePair<string, string>)label.Tag;

            // Both properties are set before raising the event so handlers can read them.
            SelectedFileName = tag.Value;
            SelectedName = tag.Key;

            // Marks the chosen link as visited so the user can see which tutorials were already
            // opened.
            label.LinkVisited = true;

            OnSelectionChanged(e);
        }

        private void alwaysOpenCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Only a user toggle reaches this branch. The new value changes the static flag for
            // all instances and is persisted immediately.
            if (DisableNotifyCount == 0) {
                AlwaysOpen = alwaysOpenCheckBox.Checked;
                SaveAppSettings();
            }
        }

        #endregion
    }
}
