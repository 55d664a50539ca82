namespace melveLia.MercalliUI
{
    partial class OptionRollingShutterMenuButtonControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                PrvDispose();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.profileDropButton = new ComponentFactory.Krypton.Toolkit.KryptonDropButton();
            this.contextMenu = new ComponentFactory.Krypton.Toolkit.KryptonContextMenu(this.components);
            this.SuspendLayout();
            // 
            // profileDropButton
            // 
            this.profileDropButton.AutoSize = true;
            this.profileDropButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.profileDropButton.KryptonContextMenu = this.contextMenu;
            this.profileDropButton.Location = new System.Drawing.Point(0, 0);
            this.profileDropButton.Name = "profileDropButton";
            this.profileDropButton.Size = new System.Drawing.Size(250, 29);
            this.profileDropButton.Splitter = false;
            this.profileDropButton.StateCommon.Content.LongText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.profileDropButton.TabIndex = 0;
            this.profileDropButton.Values.ExtraText = "name";
            this.profileDropButton.Values.Text = "";
            // 
            // contextMenu
            // 
            this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.profileContextMenu_Opening);
            // 
            // OptionRollingShutterMenuButtonControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.profileDropButton);
            this.Name = "KryptonProfileComboboxControl";
            this.Size = new System.Drawing.Size(250, 29);
            this.Load += new System.EventHandler(this.Control_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonDropButton profileDropButton;
        private ComponentFactory.Krypton.Toolkit.KryptonContextMenu contextMenu;
    }
}
