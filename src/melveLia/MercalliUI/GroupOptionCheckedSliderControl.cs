/*
 * Combines a checkbox option control, a slider option control and a hidden-by-default chart button
 * into one user control. Service and the two option settings are passed straight through to the
 * child controls. Four stored colors give normal and selected backgrounds for the control and for
 * the slider. UpdateCtrlColors picks the selected pair only while a service is attached, the
 * checkbox is checked and the control is not in design mode. It reruns whenever a color changes or
 * the checkbox toggles. A click on the chart button raises OpenChart.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;

using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;

namespace melveLia.MercalliUI
{
	///<summary>
	///</summary>
	public class GroupOptionCheckedSliderControl : UserControl
	{
		#region Event OpenChart
		///<summary>
		///</summary>
		public event EventHandler OpenChart;

		///<summary>
		///</summary>
		public virtual void OnOpenChart( EventArgs e )
		{	if( OpenChart != null )
				OpenChart( this, e );
		}
		#endregion

		///<summary>
		///</summary>
		public GroupOptionCheckedSliderControl()
		{	InitializeComponent();

			// Needed for controls with a translated rectangle, since the parent background isn't transparent by default
			SetStyle( ControlStyles.SupportsTransparentBackColor, true );
			// Writes the base color directly; the stored BackColor is also Transparent, so both
			// agree until a color or the checkbox changes.
			base.BackColor = Color.Transparent;
		}

		private void PrvDispose()
		{	OpenChart = null;
			// Goes through the setter, so both children are given null.
			Service = null;
		}

		///<summary>
		///</summary>
		[Category("Linking")]
		[DefaultValue(typeof(MercalliMediaServiceComponent), "null")]
		public MercalliMediaServiceComponent Service
		{	[System.Diagnostics.DebuggerStepThrough]
			get
			{	return optionCheckbox.Service;
			}
			// The getter reads only the checkbox's Service, so both children must be set here to
			// stay in step.
			set
			{	optionCheckbox.Service = value;
				optionSlider.Service = value;
			}
		}

		/// <summary>
		/// Background of the whole control when not selected, applied through UpdateCtrlColors.
		/// </summary>
		private Color mBackColor = Color.Transparent;

		///<summary>
		///</summary>
		[Category("Style")]
		[DefaultValue(typeof(Color), "Transparent")]
		public Color BackColor
		{	get { return mBackColor; }
			set
			{	if( mBackColor != value )
				{	mBackColor = value;
					// Colors are reapplied only on a real change.
					UpdateCtrlColors();
				}
			}
		}

		/// <summary>
		/// Slider background when not selected.
		/// </summary>
		private Color mSliderBackColor = Color.Black;

		///<summary>
		///</summary>
		[Category("Style")]
		[DefaultValue(typeof(Color), "Black")]
		public Color SliderBackColor
		{	get { return mSliderBackColor; }
			set
			{	if( mSliderBackColor != value )
				{	mSliderBackColor = value;
					UpdateCtrlColors();
				}
			}
		}

		/// <summary>
		/// Background of the whole control while selected.
		/// </summary>
		private Color mBackColorSelect = Color.Transparent;

		///<summary>
		///</summary>
		[Category("Style")]
		[DefaultValue(typeof(Color), "Transparent")]
		public Color BackColorSelect
		{	get { return mBackColorSelect; }
			set
			{	if( mBackColorSelect != value )
				{	mBackColorSelect = value;
					UpdateCtrlColors();
				}
			}
		}

		/// <summary>
		/// Slider background while selected.
		/// </summary>
		private Color mSliderBackColorSelect = Color.Black;

		///<summary>
		///</summary>
		[Category("Style")]
		[DefaultValue(typeof(Color), "Black")]
		public Color SliderBackColorSelect
		{	get { return mSliderBackColorSelect; }
			set
			{	if( mSliderBackColorSelect != value )
				{	mSliderBackColorSelect = value;
					UpdateCtrlColors();
				}
			}
		}

		///<summary>
		///</summary>
		[Category("Style")]
		[DefaultValue(typeof(SettingsOption), "None")]
		public SettingsOption OptionEnabled
		{	[System.Diagnostics.DebuggerStepThrough]
			get
			{	return optionCheckbox.Option;
			}
			set
			{	optionCheckbox.Option = value;
			}
		}

		///<summary>
		///</summary>
		[Category("Style")]
		[DefaultValue(typeof(SettingsOption), "None")]
		public SettingsOption OptionValue
		{	[System.Diagnostics.DebuggerStepThrough]
			get
			{	return optionSlider.Option;
			}
			set
			{	optionSlider.Option = value;
			}
		}

		///<summary>
		///</summary>
		[Category("Style")]
		[DefaultValue(typeof(LabelStyle), "NormalControl")]
		public LabelStyle LabelStyle
		{	[System.Diagnostics.DebuggerStepThrough]
			get
			{	return optionCheckbox.LabelStyle;
			}
			set
			{	optionCheckbox.LabelStyle = value;
			}
		}

		///<summary>
		///</summary>
		[Category("Style")]
		[DefaultValue(typeof(bool), "false")]
		public bool OpenCharVisible
		{	[System.Diagnostics.DebuggerStepThrough]
			get { return openChartButton.Visible; }
			set { openChartButton.Visible = value; }
		}
		///<summary>
		///</summary>
		public Control OpenChartControl
		{	[System.Diagnostics.DebuggerStepThrough]
			get
			{	return openChartButton;
			}
		}

		/// <summary>
		/// Example: with a service set and the checkbox checked at run time, the control gets
		/// BackColorSelect and the slider SliderBackColorSelect; unchecking switches both to
		/// BackColor and SliderBackColor. Assigning Service does not call this, so colors update on
		/// the next toggle or color change.
		/// </summary>
		void UpdateCtrlColors()
		{	if( Service == null || !optionCheckbox.Checked || DesignMode )
			{	base.BackColor = BackColor;
				optionSlider.BackColor = SliderBackColor;
			}
			else
			{	base.BackColor = BackColorSelect;
				optionSlider.BackColor = SliderBackColorSelect;
			}
		}

		private void optionCheckbox_CheckedChanged( object sender, EventArgs e )
		{	UpdateCtrlColors();
		}

		/// <summary>
		/// Forwards the click as OpenChart with empty arguments.
		/// </summary>
		private void openChartButton_Click( object sender, EventArgs e )
		{	OnOpenChart( EventArgs.Empty );
		}
#region Disposes
		/// <summary>
		/// PrvDispose runs first so the event and service links are cleared before child components
		/// are released.
		/// </summary>
		protected override void Dispose( bool disposing )
		{	if( disposing )
				PrvDispose();
			if( disposing && ( components != null ) )
			{	components.Dispose();
			}
			base.Dispose( disposing );
		}

#region Component Designer generated code
		/// <summary>
		/// Layout: this panel, docked to the top, holds the checkbox in column 0 and the chart
		/// button in column 1; the slider fills the space below.
		/// </summary>
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private OptionCheckboxControl optionCheckbox;
		private OptionSliderControl optionSlider;
		private KryptonButton openChartButton;
		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.openChartButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.optionSlider = new OptionSliderControl();
			this.optionCheckbox = new OptionCheckboxControl();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.optionSlider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.optionCheckbox)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSize = true;
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.optionCheckbox, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.openChartButton, 1, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 1;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(144, 24);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// openChartButton
			// 
			this.openChartButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.ButtonSpec;
            this.openChartButton.AutoSize = true;
			this.openChartButton.CanFocus = false;
			this.openChartButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.openChartButton.Location = new System.Drawing.Point(123, 3);
			this.openChartButton.Name = "openChartButton";
			this.openChartButton.Size = new System.Drawing.Size(18, 18);
			this.openChartButton.StateCommon.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.GrayScale;
			this.openChartButton.TabIndex = 2;
			this.openChartButton.Values.Image = melveLia.MercalliUI.Properties.Resources.chart16;
			this.openChartButton.Values.Text = "";
			this.openChartButton.Visible = false;
			this.openChartButton.Click += new System.EventHandler(this.openChartButton_Click);
			// 
			// optionSlider
			// 
			this.optionSlider.AutoSize = true;
			this.optionSlider.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.optionSlider.BackColor = System.Drawing.Color.Transparent;
			this.optionSlider.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.optionSlider.Dock = System.Windows.Forms.DockStyle.Fill;
			this.optionSlider.InnerLabelText = null;
			this.optionSlider.Location = new System.Drawing.Point(0, 24);
			this.optionSlider.Margin = new System.Windows.Forms.Padding(0);
			this.optionSlider.MinimumSize = new System.Drawing.Size(70, 50);
			this.optionSlider.Name = "optionSlider";
			this.optionSlider.Size = new System.Drawing.Size(144, 127);
			this.optionSlider.TabIndex = 1;
			// 
			// optionCheckbox
			// 
			this.optionCheckbox.AutoSize = true;
			this.optionCheckbox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.optionCheckbox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.optionCheckbox.Location = new System.Drawing.Point(4, 0);
			this.optionCheckbox.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.optionCheckbox.Name = "optionCheckbox";
			this.optionCheckbox.Size = new System.Drawing.Size(29, 24);
			this.optionCheckbox.TabIndex = 0;
			this.optionCheckbox.CheckedChanged += new System.EventHandler(this.optionCheckbox_CheckedChanged);
			// 
			// GroupOptionCheckedSliderControl
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.optionSlider);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "GroupOptionCheckedSliderControl";
			this.Size = new System.Drawing.Size(144, 151);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.optionSlider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.optionCheckbox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
#endregion
#endregion
	}
}
