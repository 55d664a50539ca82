using System.Drawing;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr.MediaClr.Krypton;

namespace melveLia.MedullaClr.MediaClr.KryptonEx {
  partial class InstantKeyframeOptionControl {
    private System.ComponentModel.IContainer components;
    private TableLayoutPanel tableLayoutPanel1;
    private InstantKeyframeGadgetControl instantKeyframeGadget;
    private KryptonLabel titleLabel;
    private KryptonButton resetButton;
    private KryptonDropButton optionDropButton;
    private KryptonContextMenu optionContextMenu;
    private KryptonContextMenuItems optionContextMenuItems;

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.tableLayoutPanel1 = new TableLayoutPanel();
      this.resetButton = new KryptonButton();
      this.titleLabel = new KryptonLabel();
      this.instantKeyframeGadget = new InstantKeyframeGadgetControl();
      this.optionDropButton = new KryptonDropButton();
      this.optionContextMenu = new KryptonContextMenu(this.components);
      this.optionContextMenuItems = new KryptonContextMenuItems();
      this.tableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.instantKeyframeGadget)).BeginInit();
      this.SuspendLayout();
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.AutoSize = true;
      this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanel1.ColumnCount = 3;
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
      this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
      this.tableLayoutPanel1.Controls.Add(this.resetButton, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.titleLabel, 1, 0);
      this.tableLayoutPanel1.Controls.Add(this.instantKeyframeGadget, 2, 0);
      this.tableLayoutPanel1.Controls.Add(this.optionDropButton, 1, 1);
      this.tableLayoutPanel1.Dock = DockStyle.Fill;
      this.tableLayoutPanel1.Location = new Point(0, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.Padding = new Padding(1);
      this.tableLayoutPanel1.RowCount = 2;
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
      this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      this.tableLayoutPanel1.Size = new Size(229, 65);
      this.tableLayoutPanel1.TabIndex = 0;
      // 
      // resetButton
      // 
      this.resetButton.Anchor = AnchorStyles.None;
      this.resetButton.AutoSize = true;
      this.resetButton.ButtonStyle = ButtonStyle.InputControl;
      this.resetButton.CanFocus = false;
      this.resetButton.Location = new Point(1, 11);
      this.resetButton.Margin = new Padding(0);
      this.resetButton.Name = "resetButton";
      this.resetButton.Size = new Size(14, 14);
      this.resetButton.StateCommon.Content.Padding = new Padding(-2);
      this.resetButton.TabIndex = 4;
      this.resetButton.Values.Image = melveLia.MedullaClr.MediaClr.KryptonEx.Properties.Resources.cross_small_circle16;
      this.resetButton.Values.Text = "";
      this.resetButton.Click += new System.EventHandler(this.resetButton_Click);
      // 
      // titleLabel
      // 
      this.titleLabel.Anchor = AnchorStyles.Left;
      this.titleLabel.LabelStyle = LabelStyle.ItalicControl;
      this.titleLabel.Location = new Point(18, 8);
      this.titleLabel.Name = "titleLabel";
      this.titleLabel.Size = new Size(32, 19);
      this.titleLabel.TabIndex = 1;
      this.titleLabel.Values.Text = "Text";
      // 
      // instantKeyframeGadget
      // 
      this.instantKeyframeGadget.AutoSize = true;
      this.instantKeyframeGadget.Dock = DockStyle.Top;
      this.instantKeyframeGadget.InstantEditorService = null;
      this.instantKeyframeGadget.Location = new Point(150, 4);
      this.instantKeyframeGadget.MediaProperty = null;
      this.instantKeyframeGadget.Name = "instantKeyframeGadget";
      this.instantKeyframeGadget.Size = new Size(75, 28);
      this.instantKeyframeGadget.TabIndex = 0;
      // 
      // optionDropButton
      // 
      this.optionDropButton.AutoSize = true;
      this.tableLayoutPanel1.SetColumnSpan(this.optionDropButton, 2);
      this.optionDropButton.Dock = DockStyle.Top;
      this.optionDropButton.KryptonContextMenu = this.optionContextMenu;
      this.optionDropButton.Location = new Point(18, 38);
      this.optionDropButton.Name = "optionDropButton";
      this.optionDropButton.Size = new Size(207, 23);
      this.optionDropButton.Splitter = false;
      this.optionDropButton.StateCommon.Back.Color1 = Color.Gray;
      this.optionDropButton.StateCommon.Back.ColorStyle = PaletteColorStyle.Dashed;
      this.optionDropButton.StateCommon.Border.Color1 = Color.Gray;
      this.optionDropButton.StateCommon.Border.Draw = InheritBool.True;
      this.optionDropButton.StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
      this.optionDropButton.StateCommon.Content.ShortText.Color1 = Color.Gainsboro;
      this.optionDropButton.StateCommon.Content.ShortText.TextH = PaletteRelativeAlign.Near;
      this.optionDropButton.StateTracking.Content.ShortText.Color1 = Color.White;
      this.optionDropButton.TabIndex = 5;
      this.optionDropButton.Values.Text = "?";
      this.optionDropButton.DropDown += new System.EventHandler<ContextPositionMenuArgs>(this.optionDropButton_DropDown);
      // 
      // optionContextMenu
      // 
      this.optionContextMenu.Items.AddRange(new KryptonContextMenuItemBase[] {
            this.optionContextMenuItems});
      this.optionContextMenu.Opened += new System.EventHandler(this.optionContextMenu_Opened);
      this.optionContextMenu.Closed += new ToolStripDropDownClosedEventHandler(this.optionContextMenu_Closed);
      // 
      // InstantKeyframeOptionControl
      // 
      this.AutoScaleMode = AutoScaleMode.None;
      this.AutoSize = true;
      this.BackColor = Color.DimGray;
      this.Controls.Add(this.tableLayoutPanel1);
      this.Margin = new Padding(0, 0, 0, 1);
      this.MinimumSize = new Size(130, 60);
      this.Name = "InstantKeyframeOptionControl";
      this.Size = new Size(229, 65);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.instantKeyframeGadget)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
