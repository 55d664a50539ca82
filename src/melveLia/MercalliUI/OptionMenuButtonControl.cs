/*
 * Presents one SettingsOption as a drop-down button whose context menu lists the choices and
 * writes the picked one back to a MercalliMediaServiceComponent. Assigning Service or Option
 * unhooks the change events of the old pairing and hooks them for the new one. RefreshButton then
 * rebuilds the choice list, reads the service's current value into SelectedOption, and updates the
 * text and enabled state. The menu is rebuilt on Load and each time it opens, and GetValue and
 * SetValue map fixed GUIDs to and from BorderMode; only Border and None are handled, and other
 * options throw.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using ComponentFactory.Krypton.Toolkit;
using InheritBool = ComponentFactory.Krypton.Toolkit.InheritBool;


namespace melveLia.MercalliUI
{
	#region [public] --- OptionMenuButtonControl ---

	public class OptionMenuButtonControl : UserControl, System.ComponentModel.ISupportInitialize
	{
		#region ---------- private ----------

		private System.ComponentModel.IContainer	components;
		private KryptonDropButton					button;
		private KryptonContextMenu					contextMenu;

		#region ----- methods -----

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null)) { this.PrvDispose(); this.components.Dispose(); };
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.button = new ComponentFactory.Krypton.Toolkit.KryptonDropButton();
			this.contextMenu = new ComponentFactory.Krypton.Toolkit.KryptonContextMenu(this.components);
			this.SuspendLayout();
			// 
			// button
			// 
			this.button.AutoSize = true;
			this.button.Dock = System.Windows.Forms.DockStyle.Fill;
			this.button.KryptonContextMenu = this.contextMenu;
			this.button.Location = new System.Drawing.Point(0, 0);
			this.button.Name = "button";
			this.button.Size = new System.Drawing.Size(320, 30);
			this.button.Splitter = false;
			this.button.StateNormal.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
			this.button.StateNormal.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
			this.button.TabIndex = 0;
			this.button.Values.Text = "?";
			// 
			// contextMenu
			// 
			this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Opening);
			// 
			// OptionMenuButtonControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.button);
			this.Name = "OptionMenuButtonControl";
			this.Size = new System.Drawing.Size(320, 30);
			this.Load += new System.EventHandler(this.Control_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Cleared by BeginInit and restored by EndInit; while false, the setters and service
		/// events leave the button untouched, and EndInit itself does not refresh.
		/// </summary>
		private bool	Initialized	= true;

		public OptionMenuButtonControl()
		{
			this.InitializeComponent();
		}

		// --- private ---

		private void PrvDispose()
		{
			// Disposing is raised first so SelectedOption changes during teardown skip
			// UpdateButton; clearing Service then runs its setter, which detaches this control's
			// handlers from the service.
			this.Disposing		= true;
			this.Service		= null;

			// free resource
			this.contextMenu.Items.Clear();
		}

		// ----- ISupportInitialize -----
		public void BeginInit()	{ this.Initialized	= false; }
		public void EndInit()	{ this.Initialized	= true;  }

		#region ----- public -----

		[Category("Linking")]
		[DefaultValue(typeof(MercalliMediaServiceComponent), "null")]
		public MercalliMediaServiceComponent Service { [DebuggerStepThrough]get { return this.mService; } set
		{
			// Deinstall must run while mService still holds the old component, because it unhooks
			// from this.mService; Install then hooks the new one.
			if(this.mService != value)
			{
				// uninstall V1
				if(this.mService != null)
				{ this.Deinstall();
				  this.mService.ProcessingEnabledChanged	-= mService_ProcessingEnabledChanged; };

				this.mService	= value;

				// install V2
				if(this.mService != null)
				{ this.Install();
				  this.mService.ProcessingEnabledChanged	+= mService_ProcessingEnabledChanged; };

				// update
				if(this.Initialized && !this.DesignMode) this.RefreshButton();
			};
		}}
		/// <summary>
		/// A change in processing enablement only re-evaluates button state, while a value change
		/// re-reads the service value into SelectedOption.
		/// </summary>
		private void mService_ProcessingEnabledChanged(object sender, EventArgs e) { if(this.Initialized && !this.DesignMode) this.UpdateButton(); }
		private void Service_ValueChanged(object sender, EventArgs e) { if(this.Initialized && !this.DesignMode) this.UpdateSelectedOption(); }

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Color BackColor { get { return base.BackColor; } }

		[Category("Style")]
		[DefaultValue(typeof(SettingsOption), "None")]
		public SettingsOption Option { [DebuggerStepThrough]get { return this.mOption; } set
		{
			if(this.mOption != value)
			{
				// uninstall V1
				if(this.Service != null) this.Deinstall();

				this.mOption	= value;

				// install V2
				if(this.Service != null) this.Install();

				// update
				if(this.Initialized && !this.Disposing) this.RefreshButton();
				else if(this.DesignMode && !this.Disposing) this.button.Values.Text = (this.mOption.ToString());
			};
		}}
		[Category("Style")]
		[DefaultValue(typeof(ButtonStyle), "Standalone")]
		public ButtonStyle ButtonStyle { [DebuggerStepThrough]get { return this.button.ButtonStyle; } set { this.button.ButtonStyle = value; } }

		// --- private ---

		private bool Disposing				= false;

		private KeyValuePair<Guid, string>[]			OptionItems;
		private MercalliMediaServiceComponent	mService;
		private KeyValuePair<Guid, string>	mSelectedOption;
		private SettingsOption				mOption;
		/// <summary>
		/// Nonzero while the control rebuilds, updates or writes a value; MenuItem_Click ignores
		/// clicks until it is back to zero.
		/// </summary>
		private int				DisableNotifyCount	= 0;
		/// <summary>
		/// Only a changed Key counts, so a pair with the same GUID but different text does not
		/// trigger UpdateButton.
		/// </summary>
		private KeyValuePair<Guid, string> SelectedOption { get { return this.mSelectedOption; } set
		{
			if(value.Key != this.mSelectedOption.Key)
			{
				this.mSelectedOption	= value;

				if(this.Initialized && !this.DesignMode && !this.Disposing)
					this.UpdateButton();
			};
		}}


		/// <summary>
		/// Menu items, GetValue and SetValue all identify the border choices by these GUIDs;
		/// Guid.Empty stands for no value.
		/// </summary>
		private static readonly Guid	ID_BorderSuppress		= new Guid("2D10FC6B-BFBE-4540-AE03-0EBEEA81CE49");
		private static readonly Guid	ID_BorderDynCrop		= new Guid("08D5236E-F8EC-4205-97FF-DAB702958A0B");
		private static readonly Guid	ID_BorderFixCrop		= new Guid("C8DCF88E-1CB1-404e-BE49-214D3CB2C4F1");
		private static readonly Guid	ID_BorderRaw			= new Guid("35D2E139-FF6B-4e80-B143-2B2684959C07");


		private void Deinstall()
		{
			switch(this.Option)
			{
			case SettingsOption.Border:
				this.mService.BorderChanged			-= Service_ValueChanged;
				break;

			case SettingsOption.None:			// no option - no deinstall - do nothing
				break;

			default: throw new System.NotSupportedException("Option");
			};
		}
		private void Install()
		{
			switch(this.Option)
			{
			case SettingsOption.Border:
				this.mService.BorderChanged			+= Service_ValueChanged;
				break;

			case SettingsOption.None:			// no option - no install - do nothing
				break;

			default: throw new System.NotSupportedException("Option");
			};
		}

		// ----- value conversion -----

		private Guid GetValue()
		{
			// Guid.Empty matches no choice, so UpdateSelectedOption then selects the "?"
			// placeholder.
			if(this.Service == null || this.OptionItems == null)
				return Guid.Empty;

			switch(this.Option)
			{
			case SettingsOption.None:			// no option - no value
				return Guid.Empty;

			case SettingsOption.Border:
				// In design mode Suppress is returned without reading the service.
				if(this.DesignMode) return ID_BorderSuppress;

				switch(this.Service.Border)
				{
				case BorderMode.Unknown:	return Guid.Empty;

				case BorderMode.DynCrop:	return ID_BorderDynCrop;
				case BorderMode.FixCrop:	return ID_BorderFixCrop;
				case BorderMode.Suppress:	return ID_BorderSuppress;
				case BorderMode.Raw:		return ID_BorderRaw;
				default: throw new System.NotSupportedException("BorderMode");
				};

			default: throw new System.NotSupportedException("Option");
			};
		}
		private void SetValue(Guid value)
		{
			if(this.Service == null || !this.Initialized || this.DesignMode) return;

			try
			{
				this.DisableNotifyCount++;

				switch(this.Option)
				{
				case SettingsOption.Border:
				{
					BorderMode	newValue	= BorderMode.Unknown;

					// Any GUID other than the four border IDs, Guid.Empty included, throws; the
					// finally block still restores DisableNotifyCount.
					if(value == ID_BorderDynCrop)		newValue	= BorderMode.DynCrop;
					else if(value == ID_BorderFixCrop)	newValue	= BorderMode.FixCrop;
					else if(value == ID_BorderSuppress)	newValue	= BorderMode.Suppress;
					else if(value == ID_BorderRaw)		newValue	= BorderMode.Raw;
					else throw new System.NotSupportedException("BorderMode");

					this.Service.SetBorder(newValue);
				}
				break;

				case SettingsOption.None:			// no option - no value - do nothing
					break;

				default: throw new System.NotSupportedException("Option");
				};
			}
			finally
			{
				this.DisableNotifyCount--;
			}
		}

		// ----- UI generation -----

		private KeyValuePair<Guid, string>[] GetOptions()
		{
			switch(this.Option)
			{
			case SettingsOption.Border:
				// FixCrop has an ID but no entry here, so when the service reports FixCrop,
				// IndexOfID finds nothing and the button shows "?".
				return (new KeyValuePair<Guid, string>[]
				{
					new KeyValuePair<Guid, string>(ID_BorderSuppress,	Localize.Combobox_Suppress_74EC8FFB5F6F41C394043E6B3886E714),
					new KeyValuePair<Guid, string>(ID_BorderDynCrop,	Localize.Combobox_DynCrop_ABF88E76122C463BBE3234970F1DCF99),
					new KeyValuePair<Guid, string>(ID_BorderRaw,		Localize.Combobox_ForensicView_3FAA28C44B574B5595422CEE228F65D5)
				});

			case SettingsOption.None:			// no option - no options - do nothing
				break;
			};
			// None and every other option give an empty list, so the menu gets no entries.
			return (new KeyValuePair<Guid, string>[0]);
		}
		private static int IndexOfID(KeyValuePair<Guid, string>[] list, Guid id)
		{
			int i;
			// Scans from the end and returns -1 when id is absent; with duplicate keys the last
			// match wins. Example: with three items and id at index 1, it tests 2, then 1, and
			// returns 1.
			for(i = list.Length; (--i)>=0;)
				if(list[i].Key == id) break;
			return (i);
		}
		private KryptonContextMenuItem MakeMenuItem(KeyValuePair<Guid, string> item, Guid selectedID)
		{
			KryptonContextMenuItem	menuItem	= new KryptonContextMenuItem(item.Value);
			// The pair is boxed into Tag so MenuItem_Click can get back both the GUID and the
			// text.
			menuItem.Tag	= item;

			// With the "?" placeholder selected, no item is checked.
			if(selectedID == item.Key) menuItem.Checked		= true;

			menuItem.Click	+= new EventHandler(this.MenuItem_Click);
			return (menuItem);
		}
		private KryptonContextMenuItems MakeMenuItems()
		{
			KryptonContextMenuItems	kryptonMenuItem	= new KryptonContextMenuItems();

			foreach(KeyValuePair<Guid, string> item in this.OptionItems)
			{
				kryptonMenuItem.Items.Add(this.MakeMenuItem(item, this.SelectedOption.Key));
			};
			return (kryptonMenuItem);
		}

		// --- private ---

		private void UpdateSelectedOption()
		{
			if(this.Service == null || this.OptionItems == null) return;

			int	index	= IndexOfID(this.OptionItems, this.GetValue());

			if(index < 0) this.SelectedOption	= new KeyValuePair<Guid, string>(Guid.Empty, "?");
			else this.SelectedOption	= this.OptionItems[index];
		}
		private void UpdateButtonText()
		{
			// Value is null only for the default pair, before any value has been read; the option
			// name is then the main text. Otherwise the main text stays empty and the choice goes
			// into ExtraText.
			string	sel		= this.SelectedOption.Value;

			this.button.Values.Text			= "";
			if(sel == null) this.button.Values.Text	= this.Option.ToString();
			this.button.Values.ExtraText	= sel;
		}

		private void SetButtonBgColor(Color bgColor)
		{
			this.button.StateNormal.Back.Color1		= bgColor;
			// Transparent switches background drawing off for the normal and tracking states
			// instead of painting a transparent fill.
			this.button.StateNormal.Back.Draw		= (bgColor == Color.Transparent) ? InheritBool.False : InheritBool.True;
			this.button.StateTracking.Back.Color1	= bgColor;
			this.button.StateTracking.Back.Draw		= (bgColor == Color.Transparent) ? InheritBool.False : InheritBool.True;
		}

		// --- update ---

		private void RefreshButton()
		{
			try
			{
				this.DisableNotifyCount++;

				// The list is rebuilt before the value is read, because UpdateSelectedOption looks
				// IDs up in it.
				this.OptionItems	= this.GetOptions();
				this.UpdateSelectedOption();
				this.UpdateButton();
			}
			finally
			{
				this.DisableNotifyCount--;
			}
		}
		private void BuildMenuItems()
		{
			// Old items are cleared first; nothing is added until a service is attached and
			// RefreshButton has filled OptionItems.
			this.DisableNotifyCount++;
			this.contextMenu.Items.Clear();

			if((this.Service != null) && (this.OptionItems != null))
				this.contextMenu.Items.Add(this.MakeMenuItems());

			this.DisableNotifyCount--;
		}
		private void UpdateButton()
		{
			try
			{
				this.DisableNotifyCount++;

					// enabling
				if (this.Service == null)
				{ this.button.Enabled = false; }
				else
				{ this.button.Enabled = this.Service.ProcessingEnabled;
				  this.UpdateButtonText(); };
			}
			finally
			{
				this.DisableNotifyCount--;
			}
		}

		// --- event handler ---

		private void Control_Load(object sender, EventArgs e)
		{
			// update UI
			this.RefreshButton();

			// create context menu
			this.BuildMenuItems();
		}

		private void MenuItem_Click(object sender, EventArgs e)
		{
			// Clicks during internal updates, during initialization or in the designer are
			// dropped.
			if(this.DisableNotifyCount == 0 && this.Initialized && !this.DesignMode)
			{
				// get item
				KryptonContextMenuItem			menuItem	= (KryptonContextMenuItem)sender;
				KeyValuePair<Guid, string>	item		= (KeyValuePair<Guid, string>)menuItem.Tag;

				// The selection is updated here first so the button text changes at once; SetValue
				// then pushes the GUID to the service as a BorderMode.
				this.SelectedOption	= item;
				this.SetValue(item.Key);
			};
		}

		private void contextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Rebuilding on each opening keeps the check mark in line with the latest selection,
			// including changes reported by the service.
			if(this.Initialized && !this.DesignMode)
				this.BuildMenuItems();
		}

		#endregion

		#endregion

		#endregion
	};

	#endregion

};
