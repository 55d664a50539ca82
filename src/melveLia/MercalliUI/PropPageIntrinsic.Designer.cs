namespace melveLia.MercalliUI
{
	partial class PropPageIntrinsic
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				PrvDispose();
			}
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.camOpticLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.displayOpticLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.sourceIntrinsicControl = new melveLia.MercalliUI.IntrinsicControl();
			this.targetIntrinsicControl = new melveLia.MercalliUI.IntrinsicControl();
			this.midPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.keepRadioButton = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
			this.defishRadioButton = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
			this.customRadioButton = new ComponentFactory.Krypton.Toolkit.KryptonRadioButton();
			this.sourceToolStrip = new System.Windows.Forms.ToolStrip();
			this.sourceDisableStripButton = new System.Windows.Forms.ToolStripButton();
			this.sourceEnableStripButton = new System.Windows.Forms.ToolStripButton();
			this.targetToolStrip = new System.Windows.Forms.ToolStrip();
			this.targetDisableStripButton = new System.Windows.Forms.ToolStripButton();
			this.targetEnableStripButton = new System.Windows.Forms.ToolStripButton();
			this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sourceIntrinsicControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.targetIntrinsicControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.midPanel)).BeginInit();
			this.midPanel.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.sourceToolStrip.SuspendLayout();
			this.targetToolStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
			this.kryptonPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.99999F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.00001F));
			this.tableLayoutPanel1.Controls.Add(this.camOpticLabel, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.displayOpticLabel, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.sourceIntrinsicControl, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.targetIntrinsicControl, 2, 2);
			this.tableLayoutPanel1.Controls.Add(this.midPanel, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.sourceToolStrip, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.targetToolStrip, 2, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(520, 382);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// camOpticLabel
			// 
			this.camOpticLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.camOpticLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldPanel;
			this.camOpticLabel.Location = new System.Drawing.Point(3, 3);
			this.camOpticLabel.Name = "camOpticLabel";
			this.camOpticLabel.Size = new System.Drawing.Size(197, 28);
			this.camOpticLabel.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
			this.camOpticLabel.TabIndex = 0;
			this.camOpticLabel.Values.Text = "Camera Optic";
			// 
			// displayOpticLabel
			// 
			this.displayOpticLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.displayOpticLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldPanel;
			this.displayOpticLabel.Location = new System.Drawing.Point(319, 3);
			this.displayOpticLabel.Name = "displayOpticLabel";
			this.displayOpticLabel.Size = new System.Drawing.Size(198, 28);
			this.displayOpticLabel.StateCommon.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
			this.displayOpticLabel.TabIndex = 1;
			this.displayOpticLabel.Values.Text = "Display Optic";
			// 
			// sourceIntrinsicControl
			// 
			this.sourceIntrinsicControl.AutoSize = true;
			this.sourceIntrinsicControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sourceIntrinsicControl.Location = new System.Drawing.Point(3, 62);
			this.sourceIntrinsicControl.Name = "sourceIntrinsicControl";
			this.sourceIntrinsicControl.Size = new System.Drawing.Size(197, 317);
			this.sourceIntrinsicControl.TabIndex = 2;
			this.sourceIntrinsicControl.Modified += new System.EventHandler(this.sourceIntrinsicControl_Modified);
			// 
			// targetIntrinsicControl
			// 
			this.targetIntrinsicControl.AutoSize = true;
			this.targetIntrinsicControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.targetIntrinsicControl.Location = new System.Drawing.Point(319, 62);
			this.targetIntrinsicControl.Name = "targetIntrinsicControl";
			this.targetIntrinsicControl.Size = new System.Drawing.Size(198, 317);
			this.targetIntrinsicControl.TabIndex = 3;
			this.targetIntrinsicControl.Modified += new System.EventHandler(this.targetIntrinsicControl_Modified);
			// 
			// midPanel
			// 
			this.midPanel.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.midPanel.AutoSize = true;
			this.midPanel.Controls.Add(this.tableLayoutPanel2);
			this.midPanel.Location = new System.Drawing.Point(209, 59);
			this.midPanel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 6);
			this.midPanel.Name = "midPanel";
			this.midPanel.Padding = new System.Windows.Forms.Padding(3);
			this.midPanel.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.HeaderDockInactive;
			this.midPanel.Size = new System.Drawing.Size(101, 81);
			this.midPanel.TabIndex = 4;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.AutoSize = true;
			this.tableLayoutPanel2.ColumnCount = 1;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.Controls.Add(this.keepRadioButton, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.defishRadioButton, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.customRadioButton, 0, 2);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 3;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.Size = new System.Drawing.Size(95, 75);
			this.tableLayoutPanel2.TabIndex = 0;
			// 
			// keepRadioButton
			// 
			this.keepRadioButton.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
			this.keepRadioButton.Location = new System.Drawing.Point(3, 3);
			this.keepRadioButton.Name = "keepRadioButton";
			this.keepRadioButton.Size = new System.Drawing.Size(89, 19);
			this.keepRadioButton.TabIndex = 0;
			this.keepRadioButton.Values.Text = "Keep Fisheye";
			this.keepRadioButton.CheckedChanged += new System.EventHandler(this.keepRadioButton_CheckedChanged);
			// 
			// defishRadioButton
			// 
			this.defishRadioButton.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
			this.defishRadioButton.Location = new System.Drawing.Point(3, 28);
			this.defishRadioButton.Name = "defishRadioButton";
			this.defishRadioButton.Size = new System.Drawing.Size(55, 19);
			this.defishRadioButton.TabIndex = 1;
			this.defishRadioButton.Values.Text = "Defish";
			this.defishRadioButton.CheckedChanged += new System.EventHandler(this.defishRadioButton_CheckedChanged);
			// 
			// customRadioButton
			// 
			this.customRadioButton.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
			this.customRadioButton.Location = new System.Drawing.Point(3, 53);
			this.customRadioButton.Name = "customRadioButton";
			this.customRadioButton.Size = new System.Drawing.Size(62, 19);
			this.customRadioButton.TabIndex = 2;
			this.customRadioButton.Values.Text = "Custom";
			this.customRadioButton.CheckedChanged += new System.EventHandler(this.customRadioButton_CheckedChanged);
			// 
			// sourceToolStrip
			// 
			this.sourceToolStrip.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.sourceToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.sourceToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sourceDisableStripButton,
            this.sourceEnableStripButton});
			this.sourceToolStrip.Location = new System.Drawing.Point(0, 34);
			this.sourceToolStrip.Name = "sourceToolStrip";
			this.sourceToolStrip.Size = new System.Drawing.Size(203, 25);
			this.sourceToolStrip.TabIndex = 5;
			this.sourceToolStrip.Text = "toolStrip1";
			// 
			// sourceDisableStripButton
			// 
			this.sourceDisableStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.sourceDisableStripButton.Image = global::melveLia.MercalliUI.Properties.Resources.minus_circle_dark16;
			this.sourceDisableStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.sourceDisableStripButton.Name = "sourceDisableStripButton";
			this.sourceDisableStripButton.Size = new System.Drawing.Size(23, 22);
			this.sourceDisableStripButton.Text = "Disable";
			this.sourceDisableStripButton.Click += new System.EventHandler(this.sourceDisableStripButton_Click);
			// 
			// sourceEnableStripButton
			// 
			this.sourceEnableStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.sourceEnableStripButton.Image = global::melveLia.MercalliUI.Properties.Resources.plus_circle_dark16;
			this.sourceEnableStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.sourceEnableStripButton.Name = "sourceEnableStripButton";
			this.sourceEnableStripButton.Size = new System.Drawing.Size(23, 22);
			this.sourceEnableStripButton.Text = "Enable";
			this.sourceEnableStripButton.Click += new System.EventHandler(this.sourceEnableStripButton_Click);
			// 
			// targetToolStrip
			// 
			this.targetToolStrip.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.targetToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.targetToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.targetDisableStripButton,
            this.targetEnableStripButton});
			this.targetToolStrip.Location = new System.Drawing.Point(316, 34);
			this.targetToolStrip.Name = "targetToolStrip";
			this.targetToolStrip.Size = new System.Drawing.Size(204, 25);
			this.targetToolStrip.TabIndex = 6;
			this.targetToolStrip.Text = "toolStrip1";
			// 
			// targetDisableStripButton
			// 
			this.targetDisableStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.targetDisableStripButton.Image = global::melveLia.MercalliUI.Properties.Resources.minus_circle_dark16;
			this.targetDisableStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.targetDisableStripButton.Name = "targetDisableStripButton";
			this.targetDisableStripButton.Size = new System.Drawing.Size(23, 22);
			this.targetDisableStripButton.Text = "Disable";
			this.targetDisableStripButton.Click += new System.EventHandler(this.targetDisableStripButton_Click);
			// 
			// targetEnableStripButton
			// 
			this.targetEnableStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.targetEnableStripButton.Image = global::melveLia.MercalliUI.Properties.Resources.plus_circle_dark16;
			this.targetEnableStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.targetEnableStripButton.Name = "targetEnableStripButton";
			this.targetEnableStripButton.Size = new System.Drawing.Size(23, 22);
			this.targetEnableStripButton.Text = "Enable";
			this.targetEnableStripButton.Click += new System.EventHandler(this.targetEnableStripButton_Click);
			// 
			// kryptonPanel1
			// 
			this.kryptonPanel1.AutoSize = true;
			this.kryptonPanel1.Controls.Add(this.tableLayoutPanel1);
			this.kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.kryptonPanel1.Location = new System.Drawing.Point(0, 0);
			this.kryptonPanel1.Name = "kryptonPanel1";
			this.kryptonPanel1.Size = new System.Drawing.Size(520, 382);
			this.kryptonPanel1.TabIndex = 1;
			// 
			// PropPageIntrinsic
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.Controls.Add(this.kryptonPanel1);
			this.MinimumSize = new System.Drawing.Size(520, 382);
			this.Name = "PropPageIntrinsic";
			this.Size = new System.Drawing.Size(520, 382);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sourceIntrinsicControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.targetIntrinsicControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.midPanel)).EndInit();
			this.midPanel.ResumeLayout(false);
			this.midPanel.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.sourceToolStrip.ResumeLayout(false);
			this.sourceToolStrip.PerformLayout();
			this.targetToolStrip.ResumeLayout(false);
			this.targetToolStrip.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
			this.kryptonPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel camOpticLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel displayOpticLabel;
		private IntrinsicControl sourceIntrinsicControl;
		private IntrinsicControl targetIntrinsicControl;
		private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
		private ComponentFactory.Krypton.Toolkit.KryptonPanel midPanel;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private ComponentFactory.Krypton.Toolkit.KryptonRadioButton keepRadioButton;
		private ComponentFactory.Krypton.Toolkit.KryptonRadioButton defishRadioButton;
		private ComponentFactory.Krypton.Toolkit.KryptonRadioButton customRadioButton;
		private System.Windows.Forms.ToolStrip sourceToolStrip;
		private System.Windows.Forms.ToolStripButton sourceDisableStripButton;
		private System.Windows.Forms.ToolStripButton sourceEnableStripButton;
		private System.Windows.Forms.ToolStrip targetToolStrip;
		private System.Windows.Forms.ToolStripButton targetDisableStripButton;
		private System.Windows.Forms.ToolStripButton targetEnableStripButton;
	}
}
