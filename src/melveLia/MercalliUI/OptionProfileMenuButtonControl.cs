/*
 * Shows the stabilization profile set on a linked MercalliMediaServiceComponent as a Krypton drop
 * button, and lets the user switch profiles from its context menu. Assigning Service hooks the
 * service's change events, and each of them calls UpdateButton, which recolors the button and
 * writes the profile name into its extra text. The menu is rebuilt from ProfileItems each time it
 * opens: the current profile is marked, and a horizontal Save/Reset row follows whose enabled
 * state comes from the service. BeginInit/EndInit and DesignMode keep all of this from running
 * while the designer assigns properties.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Drawing;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;
using InheritBool = ComponentFactory.Krypton.Toolkit.InheritBool;

namespace melveLia.MercalliUI
{
	using Medulla = melveLia.MedullaClr.Medulla;

	public class OptionProfileMenuButtonControl : UserControl, ISupportInitialize
	{
		public OptionProfileMenuButtonControl() 
		{
			InitializeComponent();
			
			// The array order is the menu order, and ProfileItems[0] is the fallback
			// DefaultProfileItem returns when no service is set or the service's default profile
			// is not in this list.
			ProfileItems = new KeyValuePair<Guid, string>[] 
			{
				new KeyValuePair<Guid, string>(MercalliParam.Profile_SmartUniversal, Localize.Combobox_UniversalCamera_3D0B78B906CE44EE950226A2E2DAEA91),
				new KeyValuePair<Guid, string>(MercalliParam.Profile_ActionCam, Localize.Combobox_SportsCamera_8F8F6B8591234A0481D09986E74E5F3C),
				new KeyValuePair<Guid, string>(MercalliParam.Profile_GlideCam, Localize.Combobox_GlideCamera_0FEC2288157E4FFCACB6DE2B0F56FB1E),
				new KeyValuePair<Guid, string>(MercalliParam.Profile_RockSteady, Localize.Combobox_RockSteadyCamera_67805A7565774EC08F295D38E5982435),
				new KeyValuePair<Guid, string>(MercalliParam.Profile_Aggressive, Localize.Combobox_ForensicCamera_CFA2C37A6E0D46938165E7DA1759D564),
			};
		}

		protected override void Dispose(bool disposing)
		{
			// PrvDispose runs only on managed disposal, before the designer container is disposed.
			if(disposing && (components != null))
			{
				PrvDispose();
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void PrvDispose()
		{
			// Going through the Service setter unhooks all four service event handlers, so the
			// service no longer keeps references to this control.
			Service = null;

			contextMenu.Items.Clear();
		}

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.profileDropButton = new ComponentFactory.Krypton.Toolkit.KryptonDropButton();
            this.contextMenu = new ComponentFactory.Krypton.Toolkit.KryptonContextMenu(this.components);
            this.kryptonContextMenuItems2 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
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
            // OptionProfileMenuButtonControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.profileDropButton);
            this.Name = "OptionProfileMenuButtonControl";
            this.Size = new System.Drawing.Size(250, 29);
            this.Load += new System.EventHandler(this.Control_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #region Component

        /// <summary>
        /// Starts true so a control created in code without BeginInit refreshes at once; EndInit
        /// itself does not refresh the button, Control_Load does.
        /// </summary>
        bool					Initialized						= true;

		public void BeginInit()
		{
			Initialized = false;
		}

		public void EndInit()
		{
			Initialized = true;
		}

		#endregion
		#region Properties

		[Category("Linking")]
        [DefaultValue(typeof(MercalliMediaServiceComponent), "null")]
		public 
		MercalliMediaServiceComponent
					Service
		{
			[DebuggerStepThrough]
			get
			{
				return mService;
			}
			set
			{
				// Reassigning the same instance does nothing, so handlers are never subscribed
				// twice.
				if(mService != value)
				{
					if(mService != null)
					{
						mService.ProcessingEnabledChanged 		-= mService_ProcessingEnabledChanged;
						mService.ProfileChanged					-= mService_ProfileChanged;
						mService.ProfileModifiedChanged			-= mService_ProfileModifiedChanged;
						// CameraSmoothEnabledChanged shares the ProfileChanged handler because
						// both only need UpdateButton; this list must stay identical to the
						// subscribe list below.
						mService.CameraSmoothEnabledChanged		-= mService_ProfileChanged;
					}

					mService = value;

					if(mService != null)
					{
						mService.ProcessingEnabledChanged		+= mService_ProcessingEnabledChanged;
						mService.ProfileChanged					+= mService_ProfileChanged;
						mService.ProfileModifiedChanged			+= mService_ProfileModifiedChanged;
						mService.CameraSmoothEnabledChanged		+= mService_ProfileChanged;
					}

					// Also runs when Service is set to null, which gives the grey "?" button.
					if(Initialized && !DesignMode)
					{
						UpdateButton();
					}
				}
			}
		}

		/// <summary>
		/// The three service handlers are identical; each refreshes the button only outside
		/// designer initialization.
		/// </summary>
		private void mService_ProcessingEnabledChanged(Object sender, EventArgs e)
		{
			if(Initialized && !DesignMode)
			{
				UpdateButton();
			}
		}

		private void mService_ProfileModifiedChanged(object sender, EventArgs e)
		{
			if(Initialized && !DesignMode)
			{
				UpdateButton();
			}
		}

		private void mService_ProfileChanged(Object sender, EventArgs e)
		{
			if(Initialized && !DesignMode)
			{
				UpdateButton();
			}
		}

		[Category("Style")]	
        [DefaultValue(typeof(Font), "null")]
		public 
		Font	MenuItemModifyFont
		{
			[DebuggerStepThrough]
			get
			{
				return mMenuItemModifyFont;
			}
			set
			{
				mMenuItemModifyFont = value;
			}
		}

		#endregion
		#region Helper methods

		/// <summary>
		/// Without a service this yields (Guid.Empty, "?"). A service profile missing from
		/// ProfileItems falls back to DefaultProfileItem, so the button shows the default profile's
		/// name rather than "?".
		/// </summary>
		KeyValuePair<Guid, String>	SelectedProfileItem
		{
			get
			{
				if(Service == null)
				{
					return new KeyValuePair<Guid, String>(Guid.Empty, "?");
				}

				foreach(KeyValuePair<Guid, String> item in ProfileItems)
				{
					if(item.Key == Service.Profile)
					{
						return item;
					}
				}

				return DefaultProfileItem;
			}
		}

		KeyValuePair<Guid, String>	DefaultProfileItem
		{
			// Looks up Service.DefaultProfile in ProfileItems and falls back to the first entry.
			[ SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode") ]
			[DebuggerStepThrough]
			get
			{
				if(Service != null)
				{
					foreach(KeyValuePair<Guid, String> item in ProfileItems)
					{
						if(item.Key == Service.DefaultProfile)
						{
							return item;
						}
					}
				}

				return ProfileItems[0];
			}
		}

		/// <summary>
		/// Also switches camera smoothing on, so picking a profile while the button is grey
		/// (smoothing off) re-enables it.
		/// </summary>
		void SelectProfileItem(KeyValuePair<Guid, String> profile)
		{
			if(Service != null)
			{
				Service.SetProfile(profile.Key);
				Service.SetCameraSmoothEnabled(true);
			}
		}

		/// <summary>
		/// Dereferences Service without a check; BuildMenuItems calls it only when Service is set.
		/// The Tag carries the pair that MenuItem_Click reads back.
		/// </summary>
		KryptonContextMenuItem MakeMenuItem(KeyValuePair<Guid, String> item)
		{
			KryptonContextMenuItem menuItem = new KryptonContextMenuItem(item.Value);
			menuItem.Tag = item;

			// The current profile gets MenuItemModifyFont, or the button's bold long-text font
			// when that property is null.
			if(Service.Profile == item.Key)
			{
				Font selectedFont = MenuItemModifyFont;
				if(selectedFont == null)
				{
					selectedFont = profileDropButton.StateCommon.Content.LongText.Font;
				}
				if(selectedFont != null)
				{
					menuItem.StateNormal.ItemTextStandard.ShortText.Font = selectedFont;
				}
			}

			/// could be an indicator if profile is the default profile (read only)
			/// if the profilemodfyed then the current used isn't the default profile not need
			/// to set the color

			if(!Service.ProfileModified && (Service.Profile == item.Key))
			{
				// Check mark and gold text appear only while the current profile is unmodified.
				menuItem.Checked = true;
				menuItem.StateNormal.ItemTextStandard.ShortText.Color1 = Color.Gold;
			}

			menuItem.Click += MenuItem_Click;

			return menuItem;
		}

		KryptonContextMenuItems MakeMenuItems()
		{
			KryptonContextMenuItems items = new KryptonContextMenuItems();

			foreach(KeyValuePair<Guid, String> item in ProfileItems)
			{
				items.Items.Add(MakeMenuItem(item));
			}

			return items;
		}

		/// <summary>
		/// For example, GlideCam with media loaded and the profile modified shows the GlideCam name
		/// plus " *" over a translucent yellow background.
		/// </summary>
		void UpdateButtonText()
		{
			KeyValuePair<Guid, String> item = SelectedProfileItem;

			String itemName = item.Value;

			profileDropButton.Values.Text = "";	// because profileDropButton.Text is declared new

			// The modified marker needs media loaded as well as ProfileModified.
			if(Service != null && Service.Media != null && Service.ProfileModified)
			{
				itemName += " *";
			}

			Color textColor = Color.Black;
			Color bgColor = Color.Transparent;

			// A missing service or disabled smoothing overrides every profile color with silver
			// and gray.
			if(Service == null || !Service.CameraSmoothEnabled)
			{
				bgColor = Color.Silver;
				textColor = Color.Gray;
			}
			else if(item.Key == MercalliParam.Profile_SmartUniversal)
			{
				bgColor = Color.FromArgb(160, Color.LightSeaGreen);
			}
			else if(item.Key == MercalliParam.Profile_GlideCam)
			{
				bgColor = Color.FromArgb(160, 255, 255, 100);
			}
			else if(item.Key == MercalliParam.Profile_RockSteady)
			{
				bgColor = Color.FromArgb(100, Color.Orchid);
			}
			else if(item.Key == MercalliParam.Profile_ActionCam)
			{
				bgColor = Color.FromArgb(100, Color.Orange);
			}
			else if(item.Key == MercalliParam.Profile_Aggressive)
			{
				// ActionCam and Aggressive share the same orange.
				bgColor = Color.FromArgb(100, Color.Orange);
			}

			SetButtonFgColor(textColor);
			SetButtonBgColor(bgColor);

			profileDropButton.Values.ExtraText = itemName;
		}

		/// <summary>
		/// Transparent turns background drawing off so the inherited palette background shows; the
		/// normal and tracking (hover) states are kept in step.
		/// </summary>
		void SetButtonBgColor(Color bgColor)
		{
			profileDropButton.StateNormal.Back.Color1 	= bgColor;
			profileDropButton.StateNormal.Back.Draw 	= (bgColor == Color.Transparent)
															? InheritBool.False
															: InheritBool.True;

			profileDropButton.StateTracking.Back.Color1 = bgColor;
			profileDropButton.StateTracking.Back.Draw 	= (bgColor == Color.Transparent)
															? InheritBool.False
															: InheritBool.True;
		}

		/// <summary>
		/// Both gradient colors are set to the same value so the text is drawn in one solid color.
		/// </summary>
		void SetButtonFgColor(Color fgColor)
		{
			profileDropButton.StateNormal.Content.ShortText.Color1 	= fgColor;
			profileDropButton.StateNormal.Content.ShortText.Color2 	= fgColor;

			profileDropButton.StateNormal.Content.LongText.Color1 	= fgColor;
			profileDropButton.StateNormal.Content.LongText.Color2 	= fgColor;
		}

		#endregion

		[SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "melveLia.Medulla.MedullaClr.Medulla.VerboseEvent(System.String)")]
		void BuildMenuItems()
		{
			// While the count is nonzero, MenuItem_Click ignores clicks.
			DisableNotifyCount++;

			// The menu is rebuilt on every opening, so it is cleared first to keep items from
			// piling up and to reflect the service's current state.
			contextMenu.Items.Clear();

			if(Service != null)
			{
				KryptonContextMenuItems items = MakeMenuItems();
				items.Items.Add(new KryptonContextMenuSeparator());
				contextMenu.Items.Add(items);

                // The Save/Reset row is added as a separate item group after the profile list and
                // its separator.
                contextMenu.Items.Add(MakeLoadSaveMenuItems());

			}

			DisableNotifyCount--;
		}
		[SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "melveLia.Medulla.MedullaClr.Medulla.VerboseEvent(System.String)")]
		void UpdateButton()
		{
			try
			{
				DisableNotifyCount++;
				UpdateButtonText();
			}
			finally
			{
				DisableNotifyCount--;
			}
		}

		/// <summary>
		/// Adds an empty group so the menu has content before the first Opening rebuilds it.
		/// </summary>
		void BuildDummyMenu()
		{
			if(Service != null)
			{
				contextMenu.Items.Add(new KryptonContextMenuItems());
			}
		}

        #region tryOut - Save Settings button

        /// <summary>
        /// The service fills both flags through ref. Both start false, so an item stays disabled
        /// unless the service enables it.
        /// </summary>
        KryptonContextMenuItems MakeLoadSaveMenuItems()
        {
            KryptonContextMenuItems items = new KryptonContextMenuItems();
            KryptonContextMenuItem resetItem = new KryptonContextMenuItem(Localize.Button_Reset_5DDB5FEC11E04AB8BD74050B37563C86);
            KryptonContextMenuItem saveItem = new KryptonContextMenuItem(Localize.Button_Save_37A3CBE1C41D4EE59F6C52672EEE1FFC);

            items.Orientation = Orientation.Horizontal;
            items.ImageColumn = false;
            items.StandardStyle = false;

            Boolean saveEnabled = false;
            Boolean resetEnabled = false;

            Service.GetVirtCamProfileSaveStatus(ref saveEnabled, ref resetEnabled);
            resetItem.Enabled = resetEnabled;
            saveItem.Enabled = saveEnabled;

            items.Items.Add(saveItem);
            items.Items.Add(resetItem);

            saveItem.Click += SaveItem_Click;
            resetItem.Click += ResetItem_Click;

            return items;
        }

        #endregion

        /// <summary>
        /// Refreshes the button once the control is loaded, because property assignments made
        /// before it was parented may have skipped UpdateButton.
        /// </summary>
        private void Control_Load(object sender, EventArgs e)
		{
			/// Control must be created before Form, 
			/// so the menu must be rebuilded after the parent is set

			UpdateButton();

			/// create a dummy item otherwise the list looks strange

			BuildDummyMenu();
		}

		private void MenuItem_Click(object sender, EventArgs e)
		{
			// After SetProfile, the service's change events refresh the button through the
			// handlers above rather than from here.
			if(DisableNotifyCount == 0 && Initialized && !DesignMode)
			{
				KryptonContextMenuItem menuItem = (KryptonContextMenuItem)sender;
				KeyValuePair<Guid, String> item = (KeyValuePair<Guid, String>)menuItem.Tag;

				Medulla.VerboseEvent("OptionProfileMenuButtonControl::MenuItem_Click: " + item.Value);

				SelectProfileItem(item);
			}
		}

		/// <summary>
		/// Uses Service unchecked; Save/Reset items are added to the menu only while a service is
		/// set.
		/// </summary>
		void ResetItem_Click(object sender, EventArgs e)
		{
			Medulla.VerboseEvent("OptionProfileMenuButtonControl::ResetItem_Click");
			Service.ResetVirtCamProfile();
		}

		void SaveItem_Click(object sender, EventArgs e)
		{
			Medulla.VerboseEvent("OptionProfileMenuButtonControl::SaveVirtCamProfile");
			Service.SaveVirtCamProfile();
		}

        /// <summary>
        /// Rebuilding at opening means the marks and Save/Reset states match the service at the
        /// moment the menu is shown.
        /// </summary>
        void profileContextMenu_Opening(object sender, CancelEventArgs e)
		{
			if(Initialized && !DesignMode)
			{
				Medulla.VerboseEvent("OptionProfileMenuButtonControl::profileContextMenu_Opening");

				BuildMenuItems();
			}
		}

		#region Variables

		IContainer				components;

		/// <summary>
		/// A counter rather than a flag, so nested increments and decrements balance.
		/// </summary>
		int						DisableNotifyCount;

        ComponentFactory.Krypton.Toolkit.KryptonDropButton profileDropButton;
        ComponentFactory.Krypton.Toolkit.KryptonContextMenu contextMenu;

		#endregion
		#region Configuration Variables

		/// <summary>
		/// Pairs of profile id and localized display name, set once in the constructor.
		/// </summary>
		KeyValuePair<Guid, String>[]		ProfileItems;

		MercalliMediaServiceComponent	mService;

		/// <summary>
		/// Font for the current profile's menu item; when null, the button's long-text font is
		/// used.
		/// </summary>
		Font							mMenuItemModifyFont;

		#endregion

        private KryptonContextMenuItems kryptonContextMenuItems2;
    }
}
