/*
 * Shows a localized caption for one SettingsOption in a Krypton label that fills the control on a
 * transparent background. Setting Option or Service refreshes the text through UpdateControlStyle,
 * which reads only Option via GetText. Between BeginInit and EndInit, and once disposal has
 * started, those setters skip the refresh, and EndInit then renders the text once.
 */
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using ComponentFactory.Krypton.Toolkit;


namespace melveLia.MercalliUI
{
	#region [public] --- OptionLabelControl ---

	public class OptionLabelControl : UserControl, System.ComponentModel.ISupportInitialize
	{
		private System.ComponentModel.IContainer	components;
		/// <summary>
		/// Set by PrvDispose so that property setters running during teardown leave the label
		/// alone.
		/// </summary>
		private bool								Disposing							= false;
		private KryptonLabel						label;
		/// <summary>
		/// Starts true so setters refresh at once outside designer initialization; BeginInit clears
		/// it until EndInit.
		/// </summary>
		private bool								Initialized							= true;
		private MercalliMediaServiceComponent		mService							= null;
		private SettingsOption						mOption								= SettingsOption.None;

		protected override void Dispose(bool disposing)
		{
			if(disposing) { this.PrvDispose(); };
			if(disposing && (components != null)) { this.components.Dispose(); };
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.label = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.SuspendLayout();
			// 
			// label
			// 
			this.label.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label.Location = new System.Drawing.Point(0, 0);
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(150, 57);
			this.label.TabIndex = 0;
			this.label.Values.Text = "-";
			// 
			// OptionLabelControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label);
			this.Name = "OptionLabelControl";
			this.Size = new System.Drawing.Size(150, 57);
			this.ResumeLayout(false);
			this.PerformLayout();

		}


		#region ----- interface -----

		public OptionLabelControl()
		{
			InitializeComponent();
			// The style must be switched on before BackColor is set to Transparent, because
			// Windows Forms rejects a transparent back color on a control that does not support
			// it.
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.BackColor = Color.Transparent;
		}

		// --- private ---

		private void PrvDispose()
		{
			// Must come before clearing Service: the Service setter checks this flag and so skips
			// UpdateControlStyle during teardown.
			this.Disposing	= true;
			this.Service		= null;
		}

		// ----- ISupportInitialize -----
		public void BeginInit()	{ this.Initialized	= false; }
		public void EndInit()
		{
			this.Initialized	= true;

			// update
			this.UpdateControlStyle();
		}

		// ----- public -----
		[Category("Linking")][DefaultValue(typeof(MercalliMediaServiceComponent), "null")]
		public MercalliMediaServiceComponent Service { [DebuggerStepThrough]get { return this.mService; } set
		{
			if(this.mService != value)
			{
				this.mService	= value;

				// update
				if(this.Initialized && !this.Disposing) this.UpdateControlStyle();
			};
		}}

		/// <summary>
		/// Redeclared to give the designer a Transparent default that matches the constructor, so
		/// that value is not serialized.
		/// </summary>
		[Category("Style")]
		[DefaultValue(typeof(Color), "Transparent")]
		public new Color BackColor
		{
			get { return base.BackColor; }
			set { base.BackColor = value; }
		}

		[Category("Style")][DefaultValue(typeof(SettingsOption), "None")]
		public SettingsOption Option { [DebuggerStepThrough]get { return this.mOption; } set
		{
			if(this.mOption != value)
			{
				this.mOption		= value;

				// update
				if(this.Initialized && !this.Disposing) this.UpdateControlStyle();
			};
		}}
		[Category("Style")][DefaultValue(typeof(LabelStyle), "NormalControl")]
		public LabelStyle LabelStyle { [DebuggerStepThrough]get { return this.label.LabelStyle; } set { this.label.LabelStyle = value; } }

		// --- private ---

		private string GetText()
		{
			// None shows "?", and any option without a case here shows a fixed warning text
			// instead of throwing.
			switch(this.Option)
			{
			case SettingsOption.None:	return ("?");

			case SettingsOption.Border:		return (Localize.Standard_Border_CA9F5629F9244B89B25522DD172C1F99);
			case SettingsOption.Fill:		return (Localize.Standard_Fill_CF18A82CC3AC4765867BFAB60788B6E5);

			case SettingsOption.XRotationSmoothing:	return (Localize.Button_XRotationSmoothing_269C9B112BBB45998464B9C82423AE79);
			case SettingsOption.YRotationSmoothing:	return (Localize.Button_YRotationSmoothing_6FEAC76931074535995F9B53FFECF1DA);
			case SettingsOption.ZRotationSmoothing:	return (Localize.Button_ZRotationSmoothing_3A984FEDE0634B3AAD3D3D94BB02C9BF);
			case SettingsOption.ZoomSmoothing:		return (Localize.Button_ZoomSmoothing_608D7B2337AB4E509A9373355D26E08D);
			case SettingsOption.DynamicScale:		return (Localize.Button_DynamicScale_E23332EC380E48F0BE30776D8FE542F7);
			case SettingsOption.Shift:				return (Localize.Title_Shift_9BCC6B86A2934C9EBA524EF184349BDF);
			case SettingsOption.ViewScale:			return (Localize.Status_ViewScale_D80633F2FEEA4A28A9B3A559689B9630);

			default:	return ("! Option is not supported !");
			};
		}

		private void UpdateControlStyle()
		{
			this.label.Text		= this.GetText();
		}

		#endregion
	};

	#endregion

};
