using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using melveLia;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pSystemClr;
using melveLia.UI.Controls;
using ComponentFactory.Krypton.Toolkit;
namespace melveLia.MedullaClr.MediaClr.KryptonEx
{
    public partial class InstantKeyframeSliderControl : UserControl, ISupportInitialize, IInstantKeyframeControl, IInstantKeyframeElement
    {
        
        private IContainer components;
        
        private TableLayoutPanel tableLayoutPanel1;
        
        private Krypton.InstantKeyframeGadgetControl instantKeyframeGadget;
        
        private KryptonLabel titleLabel;
        
        private KryptonNumericUpDown numericUpDown;
        
        private ValueSliderControl valueSlider;
        
        private KryptonButton resetButton;
        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                this.PrvDispose();
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.resetButton = new KryptonButton();
            this.titleLabel = new KryptonLabel();
            this.numericUpDown = new KryptonNumericUpDown();
            this.valueSlider = new ValueSliderControl();
            this.instantKeyframeGadget = new Krypton.InstantKeyframeGadgetControl();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)this.instantKeyframeGadget).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.resetButton, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.titleLabel, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.numericUpDown, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.valueSlider, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.instantKeyframeGadget, 2, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new Padding(1, 1, 1, 1);
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(229, 66);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // resetButton
            // 
            this.resetButton.Anchor = AnchorStyles.None;
            this.resetButton.AutoSize = true;
            this.resetButton.ButtonStyle = ButtonStyle.ButtonSpec;
            this.resetButton.CanFocus = false;
            this.resetButton.Location = new System.Drawing.Point(1, 11);
            this.resetButton.Margin = new Padding(0, 0, 0, 0);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new System.Drawing.Size(14, 14);
            this.resetButton.StateCommon.Content.Padding = new Padding(-2, -2, -2, -2);
            this.resetButton.TabIndex = 4;
            this.resetButton.Values.Image = Properties.Resources.cross_small_circle16;
            this.resetButton.Values.Text = "";
            this.resetButton.Click += new System.EventHandler(this.resetButton_Click);
            // 
            // titleLabel
            // 
            this.titleLabel.Anchor = AnchorStyles.Left;
            this.titleLabel.LabelStyle = LabelStyle.ItalicControl;
            this.titleLabel.Location = new System.Drawing.Point(18, 8);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(32, 19);
            this.titleLabel.TabIndex = 1;
            this.titleLabel.Values.Text = "Text";
            // 
            // numericUpDown
            // 
            this.numericUpDown.AlwaysActive = false;
            this.numericUpDown.Dock = DockStyle.Right;
            this.numericUpDown.InputControlStyle = InputControlStyle.Ribbon;
            this.numericUpDown.Location = new System.Drawing.Point(165, 38);
            this.numericUpDown.Minimum = -100;
            this.numericUpDown.Name = "numericUpDown";
            this.numericUpDown.Size = new System.Drawing.Size(60, 24);
            this.numericUpDown.StateActive.Back.Color1 = System.Drawing.Color.WhiteSmoke;
            this.numericUpDown.StateActive.Border.Draw = InheritBool.True;
            this.numericUpDown.StateActive.Border.DrawBorders = ((PaletteDrawBorders)(((((PaletteDrawBorders.Top | PaletteDrawBorders.Bottom) 
            | PaletteDrawBorders.Left) 
            | PaletteDrawBorders.Right))));
            this.numericUpDown.StateCommon.Back.Color1 = System.Drawing.Color.DarkGray;
            this.numericUpDown.StateCommon.Border.Draw = InheritBool.False;
            this.numericUpDown.StateCommon.Border.DrawBorders = ((PaletteDrawBorders)(((((PaletteDrawBorders.Top | PaletteDrawBorders.Bottom) 
            | PaletteDrawBorders.Left) 
            | PaletteDrawBorders.Right))));
            this.numericUpDown.StateCommon.Border.Rounding = 3;
            this.numericUpDown.StateCommon.Content.Color1 = System.Drawing.Color.Black;
            this.numericUpDown.StateDisabled.Back.Color1 = System.Drawing.Color.DimGray;
            this.numericUpDown.StateDisabled.Border.Draw = InheritBool.False;
            this.numericUpDown.StateDisabled.Border.DrawBorders = ((PaletteDrawBorders)(((((PaletteDrawBorders.Top | PaletteDrawBorders.Bottom) 
            | PaletteDrawBorders.Left) 
            | PaletteDrawBorders.Right))));
            this.numericUpDown.StateDisabled.Content.Color1 = System.Drawing.Color.Silver;
            this.numericUpDown.TabIndex = 2;
            this.numericUpDown.TextAlign = HorizontalAlignment.Right;
            this.numericUpDown.Value = -100;
            this.numericUpDown.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // valueSlider
            // 
            this.valueSlider.ButtonSize = new Size(12, 12);
            this.tableLayoutPanel1.SetColumnSpan(this.valueSlider, 2);
            this.valueSlider.Dock = DockStyle.Top;
            this.valueSlider.LabelText = null;
            this.valueSlider.LabelTextLocation = new Point(4, 0);
            this.valueSlider.LargeChange = 2;
            this.valueSlider.Location = new System.Drawing.Point(4, 38);
            this.valueSlider.MinimumSize = new Size(40, 24);
            this.valueSlider.Name = "valueSlider";
            this.valueSlider.Size = new System.Drawing.Size(140, 24);
            this.valueSlider.SmallChange = 1;
            this.valueSlider.SmoothScrolling = true;
            this.valueSlider.TabIndex = 3;
            this.valueSlider.TickColor = System.Drawing.Color.Silver;
            this.valueSlider.TickStyle = TickStyle.TopLeft;
            this.valueSlider.TickType = ValueSliderControl.TickMode.BeginEnd;
            this.valueSlider.TrackBorderColor = System.Drawing.Color.Transparent;
            this.valueSlider.TrackDepth = 2;
            this.valueSlider.TrackInnerImage = null;
            this.valueSlider.TrackInnerStyle = ValueSliderControl.TrackInnerStyleType.Interpolated;
            this.valueSlider.TrackShadow = true;
            this.valueSlider.Value = 0;
            this.valueSlider.ValueChanged += new melveLia.UI.Controls.ValueSliderControl.ValueChangedDelegate(this.valueSlider_ValueChanged);
            // 
            // instantKeyframeGadget
            // 
            this.instantKeyframeGadget.AutoSize = true;
            this.instantKeyframeGadget.Dock = DockStyle.Top;
            this.instantKeyframeGadget.InstantEditorService = null;
            this.instantKeyframeGadget.Location = new System.Drawing.Point(150, 4);
            this.instantKeyframeGadget.MediaProperty = null;
            this.instantKeyframeGadget.Name = "instantKeyframeGadget";
            this.instantKeyframeGadget.Size = new System.Drawing.Size(75, 28);
            this.instantKeyframeGadget.TabIndex = 0;
            // 
            // InstantKeyframeSliderControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.DimGray;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new Padding(0, 0, 0, 1);
            this.MinimumSize = new Size(130, 60);
            this.Name = "InstantKeyframeSliderControl";
            this.Size = new System.Drawing.Size(229, 66);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)this.instantKeyframeGadget).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
