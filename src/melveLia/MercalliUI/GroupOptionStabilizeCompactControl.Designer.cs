using System;

namespace melveLia.MercalliUI
{
	partial class GroupOptionStabilizeCompactControl
	{
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null ) )
			{
				PrvDispose();
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Vom Komponenten-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.optionCameraSmoothCheckbox = new OptionCheckButtonControl();
			this.kryptonBorderEdge1 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
			this.optionRollingShutterCheckbox = new OptionCheckboxControl();
			this.rollingShutterChooser = new melveLia.MedullaClr.MediaClr.Krypton.PerformanceChooserControl();
			this.kryptonBorderEdge2 = new ComponentFactory.Krypton.Toolkit.KryptonBorderEdge();
			this.opticLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.defishSwitchButton = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.optionCameraIntrinsicMenuButton = new OptionCameraIntrinsicMenuButtonControl();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionCameraSmoothCheckbox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionRollingShutterCheckbox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rollingShutterChooser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionCameraIntrinsicMenuButton)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel1.ColumnCount = 6;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.optionCameraSmoothCheckbox, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.kryptonBorderEdge1, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.optionRollingShutterCheckbox, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.rollingShutterChooser, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.kryptonBorderEdge2, 3, 0);
			this.tableLayoutPanel1.Controls.Add(this.opticLabel, 4, 0);
			this.tableLayoutPanel1.Controls.Add(this.defishSwitchButton, 5, 0);
			this.tableLayoutPanel1.Controls.Add(this.optionCameraIntrinsicMenuButton, 4, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(525, 56);
			this.tableLayoutPanel1.TabIndex = 1;
			//
			// optionCameraSmoothCheckbox
			//
			this.optionCameraSmoothCheckbox.AutoSize = true;
			this.optionCameraSmoothCheckbox.CheckedNormalBackColor = System.Drawing.Color.Khaki;
			this.optionCameraSmoothCheckbox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.optionCameraSmoothCheckbox.Image = global::melveLia.MercalliUI.Properties.Resources.Stabilize32;
			this.optionCameraSmoothCheckbox.ImageV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
			this.optionCameraSmoothCheckbox.Location = new System.Drawing.Point(3, 3);
			this.optionCameraSmoothCheckbox.Name = "optionCameraSmoothCheckbox";
			this.optionCameraSmoothCheckbox.Option = melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.SettingsOption.DeviceCorrection;
			this.optionCameraSmoothCheckbox.Padding = new System.Windows.Forms.Padding(4, 0, 8, 0);
			this.tableLayoutPanel1.SetRowSpan(this.optionCameraSmoothCheckbox, 2);
			this.optionCameraSmoothCheckbox.Size = new System.Drawing.Size(63, 55);
			this.optionCameraSmoothCheckbox.TabIndex = 8;
			this.optionCameraSmoothCheckbox.Text = "Stabilize";
            this.optionCameraSmoothCheckbox.Click += new System.EventHandler(this.optionCameraSmoothCheckbox_Click);
			// 
			// kryptonBorderEdge1
			// 
			this.kryptonBorderEdge1.BorderStyle = ComponentFactory.Krypton.Toolkit.PaletteBorderStyle.FormInactive;
			this.kryptonBorderEdge1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.kryptonBorderEdge1.Location = new System.Drawing.Point(72, 3);
			this.kryptonBorderEdge1.Name = "kryptonBorderEdge1";
			this.kryptonBorderEdge1.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.tableLayoutPanel1.SetRowSpan(this.kryptonBorderEdge1, 2);
			this.kryptonBorderEdge1.Size = new System.Drawing.Size(1, 55);
			this.kryptonBorderEdge1.Text = "kryptonBorderEdge1";
			// 
			// optionRollingShutterCheckbox
			// 
			this.optionRollingShutterCheckbox.AutoSize = true;
			this.optionRollingShutterCheckbox.Dock = System.Windows.Forms.DockStyle.Top;
			this.optionRollingShutterCheckbox.Location = new System.Drawing.Point(82, 2);
			this.optionRollingShutterCheckbox.Margin = new System.Windows.Forms.Padding(8, 2, 2, 2);
			this.optionRollingShutterCheckbox.Name = "optionRollingShutterCheckbox";
			this.optionRollingShutterCheckbox.Option = melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.SettingsOption.GoproCorrection;
			this.optionRollingShutterCheckbox.Size = new System.Drawing.Size(153, 19);
			this.optionRollingShutterCheckbox.TabIndex = 1;
			// 
			// rollingShutterChooser
			// 
			this.rollingShutterChooser.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.rollingShutterChooser.BorderSize = 0;
			this.rollingShutterChooser.CellSize = new System.Drawing.Size(32, 20);
			this.rollingShutterChooser.EdgeRound = 1;
			this.rollingShutterChooser.LabelVisible = false;
			this.rollingShutterChooser.Location = new System.Drawing.Point(100, 31);
			this.rollingShutterChooser.Maximal = 3;
			this.rollingShutterChooser.Name = "rollingShutterChooser";
			this.rollingShutterChooser.Size = new System.Drawing.Size(110, 26);
			this.rollingShutterChooser.TabIndex = 12;
			this.rollingShutterChooser.UseMinimumSize = true;
            this.rollingShutterChooser.ValueChanged += new System.EventHandler(this.rollingShutterChooser_ValueChanged);
			// 
			// kryptonBorderEdge2
			// 
			this.kryptonBorderEdge2.BorderStyle = ComponentFactory.Krypton.Toolkit.PaletteBorderStyle.FormInactive;
			this.kryptonBorderEdge2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.kryptonBorderEdge2.Location = new System.Drawing.Point(240, 3);
			this.kryptonBorderEdge2.Name = "kryptonBorderEdge2";
			this.kryptonBorderEdge2.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.tableLayoutPanel1.SetRowSpan(this.kryptonBorderEdge2, 2);
			this.kryptonBorderEdge2.Size = new System.Drawing.Size(1, 55);
			this.kryptonBorderEdge2.Text = "kryptonBorderEdge2";
			// 
			// opticLabel
			// 
			this.opticLabel.Location = new System.Drawing.Point(245, 3);
			this.opticLabel.Name = "opticLabel";
			this.opticLabel.Size = new System.Drawing.Size(42, 16);
			this.opticLabel.StateCommon.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.opticLabel.TabIndex = 6;
			this.opticLabel.Values.Text = "Optics";
			// 
			// defishSwitchButton
			// 
			this.defishSwitchButton.AutoSize = true;
			this.defishSwitchButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
			this.defishSwitchButton.CanFocus = false;
			this.defishSwitchButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.defishSwitchButton.Location = new System.Drawing.Point(497, 0);
			this.defishSwitchButton.Margin = new System.Windows.Forms.Padding(0);
			this.defishSwitchButton.Name = "defishSwitchButton";
			this.defishSwitchButton.Size = new System.Drawing.Size(28, 28);
			this.defishSwitchButton.TabIndex = 13;
			this.defishSwitchButton.Values.Image = global::melveLia.MercalliUI.Properties.Resources.digikam22;
			this.defishSwitchButton.Values.Text = "";
            this.defishSwitchButton.Click += new System.EventHandler(this.defishSwitchButton_Click);
			// 
			// optionCameraIntrinsicMenuButton
			// 
			this.optionCameraIntrinsicMenuButton.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.optionCameraIntrinsicMenuButton, 2);
			this.optionCameraIntrinsicMenuButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.optionCameraIntrinsicMenuButton.Location = new System.Drawing.Point(245, 31);
			this.optionCameraIntrinsicMenuButton.MenuItemModifyFont = null;
			this.optionCameraIntrinsicMenuButton.Name = "optionCameraIntrinsicMenuButton";
			this.optionCameraIntrinsicMenuButton.Propose = OptionCameraIntrinsicMenuButtonControl.ProposeMode.Both;
			this.optionCameraIntrinsicMenuButton.Size = new System.Drawing.Size(277, 19);
			this.optionCameraIntrinsicMenuButton.TabIndex = 4;
            this.optionCameraIntrinsicMenuButton.CustomClicked += new System.EventHandler(this.optionCameraIntrinsicMenuButton_CustomClicked);
			//
			// toolTip1
			//
			this.toolTip1.AutoPopDelay = 15000;
			this.toolTip1.InitialDelay = 500;
			this.toolTip1.ReshowDelay = 100;
			this.toolTip1.ShowAlways = true;
			// 
			// GroupOptionStabilizeCompactControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "GroupOptionStabilizeCompactControl";
			this.Size = new System.Drawing.Size(525, 56);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionCameraSmoothCheckbox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionRollingShutterCheckbox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rollingShutterChooser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionCameraIntrinsicMenuButton)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private OptionCheckboxControl optionRollingShutterCheckbox;
		private OptionCameraIntrinsicMenuButtonControl optionCameraIntrinsicMenuButton;
		private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge1;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel opticLabel;
		private ComponentFactory.Krypton.Toolkit.KryptonBorderEdge kryptonBorderEdge2;
        private OptionCheckButtonControl optionCameraSmoothCheckbox;
		private melveLia.MedullaClr.MediaClr.Krypton.PerformanceChooserControl rollingShutterChooser;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton defishSwitchButton;
        private System.Windows.Forms.ToolTip toolTip1;
	}
}
