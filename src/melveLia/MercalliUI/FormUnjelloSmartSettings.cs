/*
 * Shows a settings control in a fixed, centred dialog with OK and Cancel buttons at the bottom,
 * and passes the Service link straight through to that control. After InitializeComponent the
 * constructor replaces the designer button texts with localized ones. On Load at runtime the inner
 * control refreshes its states and relays itself out. OK, whether clicked or pressed with Enter,
 * applies default settings if none are set and closes with DialogResult.OK. Cancel and Escape
 * close with DialogResult.Cancel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;

namespace melveLia.MercalliUI
{
    /// <summary>
    /// Dialog around UnjelloSmartSettingsMenuControl, with OK and Cancel buttons.
    /// </summary>
    public class FormUnjelloSmartSettings : KryptonForm
    {
        private System.ComponentModel.IContainer components;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel;
        private UnjelloSmartSettingsMenuControl unjelloSmartSettings;
        private ComponentFactory.Krypton.Toolkit.KryptonButton okButton;
        private ComponentFactory.Krypton.Toolkit.KryptonButton cancelButton;

        public FormUnjelloSmartSettings()
        {
            this.InitializeComponent();

            // Translate
            this.okButton.Text = Localize.Button_OK_86600CEF9A984B30BC1B0126BE826387;
            this.cancelButton.Text = Localize.Button_Cancel_689B830B3168400789A26FCD30F786E5;
        }

        /// <summary>
        /// Link to a mercalli service component
        /// </summary>
        [Category("Linking")]
        [DefaultValue(typeof(MercalliMediaServiceComponent), "null")]
        public MercalliMediaServiceComponent Service
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return this.unjelloSmartSettings.Service; }
            // Forwards to the inner control; the form keeps no link of its own.
            set { this.unjelloSmartSettings.Service = value; }
        }

        private void FormUnjelloSmartSettings_Load(object sender, System.EventArgs e)
        {
            // Runs only at runtime, so the designer does not query the service.
            if (!DesignMode)
            {
                // Done on Load rather than in the constructor, so a Service assigned after
                // construction is already in place when the states are read.
                unjelloSmartSettings.UpdateControlStates(true);
                unjelloSmartSettings.RelayoutForm();
            }
        }

        private void closeButton_Click(object sender, System.EventArgs e)
        {

            // need some rules if smart params are set
            // supplied by surrounding form - getter report empty default params if not
            // adjusted
            unjelloSmartSettings.ApplyDefaultSettingsIfEmpty();

            // Only OK is wired to this handler. Cancel closes through DialogResult without
            // applying defaults.
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            // components is not created in InitializeComponent, so this check keeps Dispose off a
            // null container.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Client height 536 splits into 41 for the bottom-docked button panel and 495 for the
        /// Fill-docked settings control. The buttons at x 173 and 292, each 104 wide, are anchored
        /// right inside the 408-wide panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.kryptonPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.okButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.unjelloSmartSettings = new melveLia.MercalliUI.UnjelloSmartSettingsMenuControl();
            this.cancelButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).BeginInit();
            this.kryptonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.cancelButton);
            this.kryptonPanel.Controls.Add(this.okButton);
            this.kryptonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.kryptonPanel.Location = new System.Drawing.Point(0, 495);
            this.kryptonPanel.Name = "kryptonPanel";
            this.kryptonPanel.Size = new System.Drawing.Size(408, 41);
            this.kryptonPanel.TabIndex = 0;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.CanFocus = false;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(173, 9);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(104, 26);
            this.okButton.TabIndex = 0;
            this.okButton.Values.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // unjelloSmartSettings
            // 
            this.unjelloSmartSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.unjelloSmartSettings.Location = new System.Drawing.Point(0, 0);
            this.unjelloSmartSettings.Name = "unjelloSmartSettings";
            this.unjelloSmartSettings.Size = new System.Drawing.Size(408, 495);
            this.unjelloSmartSettings.TabIndex = 1;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.CanFocus = false;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(292, 9);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(104, 26);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Values.Text = "Cancel";
            // 
            // FormUnjelloSmartSettings
            // 
            this.AcceptButton = this.okButton;
            this.AllowFormChrome = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(408, 536);
            this.Controls.Add(this.unjelloSmartSettings);
            this.Controls.Add(this.kryptonPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUnjelloSmartSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.FormUnjelloSmartSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).EndInit();
            this.kryptonPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
