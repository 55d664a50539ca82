using System;

namespace melveLia.MercalliUI
{
	public partial class PathologyChartSelectorControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		partial void PrvDispose();

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				PrvDispose();
				this.components.Dispose();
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
			this.components = new System.ComponentModel.Container();
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.translationXYCorrectionCheckButton = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.rotationCorrectionCheckButton = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.rollershutterCorrectionCheckButton = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.translationZCorrectionCheckButton = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.rotationXYCorrectionCheckButton = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.zoomInCorrectionCheckButton = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
			this.rollershutterCheckBox = new System.Windows.Forms.CheckBox();
			this.rotationCheckBox = new System.Windows.Forms.CheckBox();
			this.translationZCheckBox = new System.Windows.Forms.CheckBox();
			this.rotationXYCheckBox = new System.Windows.Forms.CheckBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			//
			this.tableLayoutPanel.AutoSize = true;
			this.tableLayoutPanel.ColumnCount = 2;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel.Controls.Add(this.translationXYCorrectionCheckButton, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.rotationCorrectionCheckButton, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.rollershutterCorrectionCheckButton, 0, 2);
			this.tableLayoutPanel.Controls.Add(this.translationZCorrectionCheckButton, 0, 3);
			this.tableLayoutPanel.Controls.Add(this.rotationXYCorrectionCheckButton, 0, 4);
			this.tableLayoutPanel.Controls.Add(this.zoomInCorrectionCheckButton, 0, 5);
			this.tableLayoutPanel.Controls.Add(this.rollershutterCheckBox, 1, 2);
			this.tableLayoutPanel.Controls.Add(this.rotationCheckBox, 1, 1);
			this.tableLayoutPanel.Controls.Add(this.translationZCheckBox, 1, 3);
			this.tableLayoutPanel.Controls.Add(this.rotationXYCheckBox, 1, 4);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 5;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel.Size = new System.Drawing.Size(42, 137);
			this.tableLayoutPanel.TabIndex = 0;
			// 
			// translationXYCorrectionCheckButton
			//
			this.translationXYCorrectionCheckButton.AllowUncheck = false;
			this.translationXYCorrectionCheckButton.AutoSize = true;
			this.translationXYCorrectionCheckButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Standalone;
			this.translationXYCorrectionCheckButton.CanFocus = false;
			this.translationXYCorrectionCheckButton.Location = new System.Drawing.Point(0, 0);
			this.translationXYCorrectionCheckButton.Margin = new System.Windows.Forms.Padding(0);
			this.translationXYCorrectionCheckButton.Name = "translationXYCorrectionCheckButton";
			this.translationXYCorrectionCheckButton.Size = new System.Drawing.Size(19, 17);
			this.translationXYCorrectionCheckButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(2, -2, 2, -2);
			this.translationXYCorrectionCheckButton.TabIndex = 0;
			this.toolTip1.SetToolTip(this.translationXYCorrectionCheckButton, "Pan Chart");
			this.translationXYCorrectionCheckButton.Values.Text = "P";
			this.translationXYCorrectionCheckButton.Click += new System.EventHandler(this.translationXYCorrectionCheckButton_Click);
			// 
			// rotationCorrectionCheckButton
			//
			this.rotationCorrectionCheckButton.AllowUncheck = false;
			this.rotationCorrectionCheckButton.AutoSize = true;
			this.rotationCorrectionCheckButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Standalone;
			this.rotationCorrectionCheckButton.CanFocus = false;
			this.rotationCorrectionCheckButton.Checked = true;
			this.rotationCorrectionCheckButton.Location = new System.Drawing.Point(0, 17);
			this.rotationCorrectionCheckButton.Margin = new System.Windows.Forms.Padding(0);
			this.rotationCorrectionCheckButton.Name = "rotationCorrectionCheckButton";
			this.rotationCorrectionCheckButton.Size = new System.Drawing.Size(19, 17);
			this.rotationCorrectionCheckButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(2, -2, 2, -2);
			this.rotationCorrectionCheckButton.TabIndex = 2;
			this.toolTip1.SetToolTip(this.rotationCorrectionCheckButton, "Rotation Chart");
			this.rotationCorrectionCheckButton.Values.Text = "R";
			this.rotationCorrectionCheckButton.Click += new System.EventHandler(this.rotationCorrectionCheckButton_Click);
			// 
			// rollershutterCorrectionCheckButton
			//
			this.rollershutterCorrectionCheckButton.AllowUncheck = false;
			this.rollershutterCorrectionCheckButton.AutoSize = true;
			this.rollershutterCorrectionCheckButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Standalone;
			this.rollershutterCorrectionCheckButton.CanFocus = false;
			this.rollershutterCorrectionCheckButton.Location = new System.Drawing.Point(0, 37);
			this.rollershutterCorrectionCheckButton.Margin = new System.Windows.Forms.Padding(0);
			this.rollershutterCorrectionCheckButton.Name = "rollershutterCorrectionCheckButton";
			this.rollershutterCorrectionCheckButton.Size = new System.Drawing.Size(20, 17);
			this.rollershutterCorrectionCheckButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(2, -2, 2, -2);
			this.rollershutterCorrectionCheckButton.TabIndex = 1;
			this.toolTip1.SetToolTip(this.rollershutterCorrectionCheckButton, "CMOS-Sensor Chart");
			this.rollershutterCorrectionCheckButton.Values.Text = "C";
			this.rollershutterCorrectionCheckButton.Click += new System.EventHandler(this.rollershutterCorrectionCheckButton_Click);
			// 
			// translationZCorrectionCheckButton
			//
			this.translationZCorrectionCheckButton.AllowUncheck = false;
			this.translationZCorrectionCheckButton.AutoSize = true;
			this.translationZCorrectionCheckButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Standalone;
			this.translationZCorrectionCheckButton.CanFocus = false;
			this.translationZCorrectionCheckButton.Location = new System.Drawing.Point(0, 57);
			this.translationZCorrectionCheckButton.Margin = new System.Windows.Forms.Padding(0);
			this.translationZCorrectionCheckButton.Name = "translationZCorrectionCheckButton";
			this.translationZCorrectionCheckButton.Size = new System.Drawing.Size(19, 17);
			this.translationZCorrectionCheckButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(2, -2, 2, -2);
			this.translationZCorrectionCheckButton.TabIndex = 3;
			this.toolTip1.SetToolTip(this.translationZCorrectionCheckButton, "Zoom Chart");
			this.translationZCorrectionCheckButton.Values.Text = "Z";
			this.translationZCorrectionCheckButton.Click += new System.EventHandler(this.translationZCorrectionCheckButton_Click);
			// 
			// rotationXYCorrectionCheckButton
			//
			this.rotationXYCorrectionCheckButton.AllowUncheck = false;
			this.rotationXYCorrectionCheckButton.AutoSize = true;
			this.rotationXYCorrectionCheckButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Standalone;
			this.rotationXYCorrectionCheckButton.CanFocus = false;
			this.rotationXYCorrectionCheckButton.Location = new System.Drawing.Point(0, 77);
			this.rotationXYCorrectionCheckButton.Margin = new System.Windows.Forms.Padding(0);
			this.rotationXYCorrectionCheckButton.Name = "rotationXYCorrectionCheckButton";
			this.rotationXYCorrectionCheckButton.Size = new System.Drawing.Size(18, 17);
			this.rotationXYCorrectionCheckButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(2, -2, 2, -2);
			this.rotationXYCorrectionCheckButton.TabIndex = 4;
			this.toolTip1.SetToolTip(this.rotationXYCorrectionCheckButton, "Tilt Chart");
			this.rotationXYCorrectionCheckButton.Values.Text = "T";
			this.rotationXYCorrectionCheckButton.Click += new System.EventHandler(this.rotationXYCorrectionCheckButton_Click);
			// 
			// zoomInCorrectionCheckButton
			//
			this.zoomInCorrectionCheckButton.AllowUncheck = false;
			this.zoomInCorrectionCheckButton.AutoSize = true;
			this.zoomInCorrectionCheckButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Standalone;
			this.zoomInCorrectionCheckButton.CanFocus = false;
			this.zoomInCorrectionCheckButton.Location = new System.Drawing.Point(0, 97);
			this.zoomInCorrectionCheckButton.Margin = new System.Windows.Forms.Padding(0);
			this.zoomInCorrectionCheckButton.Name = "zoomInCorrectionCheckButton";
			this.zoomInCorrectionCheckButton.Size = new System.Drawing.Size(18, 17);
			this.zoomInCorrectionCheckButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(2, -2, 2, -2);
			this.zoomInCorrectionCheckButton.TabIndex = 9;
			this.toolTip1.SetToolTip(this.zoomInCorrectionCheckButton, "Scale Chart");
			this.zoomInCorrectionCheckButton.Values.Text = "S";
			this.zoomInCorrectionCheckButton.Click += new System.EventHandler(this.zoomInCorrectionCheckButton_Click);
			// 
			// rollershutterCheckBox
			// 
			this.rollershutterCheckBox.AutoSize = true;
			this.rollershutterCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rollershutterCheckBox.Location = new System.Drawing.Point(23, 40);
			this.rollershutterCheckBox.Name = "rollershutterCheckBox";
			this.rollershutterCheckBox.Size = new System.Drawing.Size(16, 14);
			this.rollershutterCheckBox.TabIndex = 5;
			this.toolTip1.SetToolTip(this.rollershutterCheckBox, "Enable/Disable Rollershutter Compensation");
			this.rollershutterCheckBox.UseVisualStyleBackColor = true;
			this.rollershutterCheckBox.CheckedChanged += new System.EventHandler(rollershutterCheckBox_CheckedChanged);
			// 
			// rotationCheckBox
			// 
			this.rotationCheckBox.AutoSize = true;
			this.rotationCheckBox.Location = new System.Drawing.Point(23, 20);
			this.rotationCheckBox.Name = "rotationCheckBox";
			this.rotationCheckBox.Size = new System.Drawing.Size(15, 14);
			this.rotationCheckBox.TabIndex = 6;
			this.toolTip1.SetToolTip(this.rotationCheckBox, "Enable/Disable Roll Compensation");
			this.rotationCheckBox.UseVisualStyleBackColor = true;
			this.rotationCheckBox.CheckedChanged += new System.EventHandler(rotationCheckBox_CheckedChanged);
			// 
			// translationZCheckBox
			// 
			this.translationZCheckBox.AutoSize = true;
			this.translationZCheckBox.Location = new System.Drawing.Point(23, 60);
			this.translationZCheckBox.Name = "translationZCheckBox";
			this.translationZCheckBox.Size = new System.Drawing.Size(15, 14);
			this.translationZCheckBox.TabIndex = 7;
			this.toolTip1.SetToolTip(this.translationZCheckBox, "Enable/Disable Zoom Compensation");
			this.translationZCheckBox.UseVisualStyleBackColor = true;
			this.translationZCheckBox.CheckedChanged += new System.EventHandler(translationZCheckBox_CheckedChanged);
			// 
			// rotationXYCheckBox
			// 
			this.rotationXYCheckBox.AutoSize = true;
			this.rotationXYCheckBox.Location = new System.Drawing.Point(23, 80);
			this.rotationXYCheckBox.Name = "rotationXYCheckBox";
			this.rotationXYCheckBox.Size = new System.Drawing.Size(15, 14);
			this.rotationXYCheckBox.TabIndex = 8;
			this.toolTip1.SetToolTip(this.rotationXYCheckBox, "Enable/Disable Tilt Compensation");
			this.rotationXYCheckBox.UseVisualStyleBackColor = true;
			this.rotationXYCheckBox.CheckedChanged += new System.EventHandler(rotationXYCheckBox_CheckedChanged);
			// 
			// PathologyChartSelectorControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Silver;
			this.Controls.Add(this.tableLayoutPanel);
			this.Name = "PathologyChartSelectorControl";
			this.Size = new System.Drawing.Size(42, 137);
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton rollershutterCorrectionCheckButton;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton translationXYCorrectionCheckButton;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton rotationCorrectionCheckButton;
		private System.Windows.Forms.ToolTip toolTip1;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton translationZCorrectionCheckButton;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton rotationXYCorrectionCheckButton;
		private System.Windows.Forms.CheckBox rollershutterCheckBox;
		private System.Windows.Forms.CheckBox rotationCheckBox;
		private System.Windows.Forms.CheckBox translationZCheckBox;
		private System.Windows.Forms.CheckBox rotationXYCheckBox;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckButton zoomInCorrectionCheckButton;
	}
}
