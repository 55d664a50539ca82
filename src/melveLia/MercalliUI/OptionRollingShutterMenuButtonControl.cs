/*
 * Shows the rolling-shutter correction mode of a linked MercalliMediaServiceComponent on a Krypton
 * drop button and lets the user pick another mode from the button's context menu. UpdateButton
 * refreshes the button text and colors whenever Service is set or the service raises its
 * processing, mode or compensation events. The menu is rebuilt from scratch each time it opens,
 * and its check marks are then set from the service's current mode. Menu entries call back into
 * the service to select, save or reset the mode, or open the intensive-repair settings dialog.
 * Initialized (driven by ISupportInitialize) and DesignMode suppress updates, and
 * DisableNotifyCount makes menu clicks do nothing while it is non-zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;
using InheritBool = ComponentFactory.Krypton.Toolkit.InheritBool;

using melveLia.MedullaClr;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using melveLia.UI.Controls;

namespace melveLia.MercalliUI
{
    public partial class OptionRollingShutterMenuButtonControl : UserControl, ISupportInitialize
    {
        /// <summary>
        /// Starts true so a control built without BeginInit updates at once; while
        /// BeginInit/EndInit holds it false, Service changes and service events skip UpdateButton.
        /// </summary>
        bool Initialized = true;
        /// <summary>
        /// Nesting counter raised around menu rebuilds, check-mark updates and button refreshes;
        /// MenuItem_Click only acts when it is back at zero.
        /// </summary>
        int DisableNotifyCount = 0;

        /// <summary>
        /// These three flags are only read when the menu is built, so changing them takes effect
        /// the next time the menu opens.
        /// </summary>
        bool mQuickRepairVisible = true;
        bool mVibrationVisible = true;
        bool mIntensiveVisible = true;

        /// <summary>
        /// Fixed order matters: MakeMenuItems reaches entries by index, with 0 standard, 1 quick
        /// repair, 2 vibrations/wobble and 3 intensive repair, and DefaultSollingShutterItem falls
        /// back to index 0.
        /// </summary>
        KeyValuePair<Guid, string>[] ValueItems;
        /// <summary>
        /// Holds only the selectable mode entries of the last built menu, not headings, spacers or
        /// the edit entry; its length equals ItemCount at build time.
        /// </summary>
        KryptonContextMenuItem[] RsTypemenuItem;
        /// <summary>
        /// Maps a mode to the set of modes whose menu entries get checked when it is active; each
        /// mode currently maps to just itself.
        /// </summary>
        Dictionary<Guid, Guid[]> RsIncludedTypes;

        MercalliMediaServiceComponent mService = null;

        Font mMenuItemModifyFont = null;

        public OptionRollingShutterMenuButtonControl()
        {
            InitializeComponent();

            var sVibrations = Localize.Standard_Vibrations_D43817F6B1A6429BAA912F72D18D9E7D;
            var sWobble = Localize.Standard_Wobble_70A03EB0A1CE4B8D90AED709FA494814;
            var sStandard = Localize.Standard_Standard_AB85AE5EDEC5493DABE94B3D32F938A7;
            var sQuickRepair = Localize.Standard_QuickRepair_3F5CC98CB94A440FBD984AB3AF6BD2A6;
            var sIntensiveRepair = Localize.Title_IntensiveRepair_64E0172F633644409A71FF118CC3128E;

            ValueItems = new KeyValuePair<Guid, string>[] { 
                new KeyValuePair<Guid, string>(MercalliParam.RollingShutter_RS, sStandard),
                new KeyValuePair<Guid, string>(MercalliParam.RollingShutter_Pfp, sQuickRepair),
                new KeyValuePair<Guid, string>(MercalliParam.RollingShutter_Pof, sVibrations + " / " + sWobble),
                new KeyValuePair<Guid, string>(MercalliParam.RollingShutter_T, sIntensiveRepair)
            };

            RsIncludedTypes = new Dictionary<Guid, Guid[]>();
            RsIncludedTypes.Add(MercalliParam.RollingShutter_RS,
                new Guid[] {
                    MercalliParam.RollingShutter_RS
                }
            );

            RsIncludedTypes.Add(MercalliParam.RollingShutter_Pfp,
                new Guid[] {
                    MercalliParam.RollingShutter_Pfp
                }
            );

            RsIncludedTypes.Add(MercalliParam.RollingShutter_Pof,
                new Guid[] {
                    MercalliParam.RollingShutter_Pof
                }
            );

            RsIncludedTypes.Add(MercalliParam.RollingShutter_T,
                new Guid[] {
                    MercalliParam.RollingShutter_T
                }
            );
        }

        /// <summary>
        /// Called from Dispose; assigning null through the Service setter detaches all three
        /// service event handlers before the menu items are dropped.
        /// </summary>
        void PrvDispose()
        {
            Service = null;
            RsTypemenuItem = null;

            contextMenu.Items.Clear();
        }

        #region ISupportInitialize Members

        public void BeginInit()
        {
            Initialized = false;
        }

        public void EndInit()
        {
            Initialized = true;
        }

        #endregion

        #region MercalliMediaService 

        /// <summary>
        /// Reassigning the same instance does nothing; otherwise handlers move from the old service
        /// to the new one, so events from a replaced service stop reaching this control.
        /// </summary>
        [Category("Linking")]
        [DefaultValue(typeof(MercalliMediaServiceComponent), "null")]
        public MercalliMediaServiceComponent Service
        {
            [DebuggerStepThrough]
            get
            {
                return mService;
            }
            set
            {
                if (mService != value)
                {
                    if (mService != null)
                    {
                        mService.ProcessingEnabledChanged -= mService_ProcessingEnabledChanged;
                        mService.RollingShutterModeChanged -= mService_RollingShutterModeChanged;
                        // Both the mode event and the compensation-enabled event go to the same
                        // handler, since either one changes the button's text or colors.
                        mService.RollingShutterCompenstationEnabledChanged -= mService_RollingShutterModeChanged;
                    }

                    mService = value;

                    if (mService != null)
                    {
                        mService.ProcessingEnabledChanged += mService_ProcessingEnabledChanged;
                        mService.RollingShutterModeChanged += mService_RollingShutterModeChanged;
                        mService.RollingShutterCompenstationEnabledChanged += mService_RollingShutterModeChanged;
                    }

                    // During BeginInit/EndInit or in the designer the refresh is skipped here;
                    // Control_Load calls UpdateButton again at load.
                    if (Initialized && !DesignMode)
                    {
                        UpdateButton();
                    }
                }
            }
        }

        void mService_RollingShutterModeChanged(object sender, EventArgs e)
        {
            if (Initialized && !DesignMode)
            {
                UpdateButton();
            }
        }

        void mService_ProcessingEnabledChanged(object sender, EventArgs e)
        {
            if (Initialized && !DesignMode)
            {
                UpdateButton();
            }
        }

        /// <summary>
        /// When null, MakeMenuItem highlights the active entry with the drop button's long-text
        /// font instead.
        /// </summary>
        [DefaultValue(typeof(Font), "null")]
        [Category("Style")]
        public Font MenuItemModifyFont
        {
            [DebuggerStepThrough]
            get { return mMenuItemModifyFont; }
            set { mMenuItemModifyFont = value; }
        }

        #endregion

        #region Additional settings

        [Category("Conf")]
        [DefaultValue(true)]
        public bool QuickRepairVisible
        {
            [DebuggerStepThrough]
            get { return mQuickRepairVisible; }
            set { mQuickRepairVisible = value; }
        }

        [Category("Conf")]
        [DefaultValue(true)]
        public bool VibrationVisible
        {
            [DebuggerStepThrough]
            get { return mVibrationVisible; }
            set { mVibrationVisible = value; }
        }

        [Category("Conf")]
        [DefaultValue(true)]
        public bool IntensiveVisible
        {
            [DebuggerStepThrough]
            get { return mIntensiveVisible; }
            set { mIntensiveVisible = value; }
        }

        #endregion

        /// <summary>
        /// With no service this yields the key Guid.Empty and the text "?", which UpdateButtonText
        /// shows on a silver/gray button; a mode not found in ValueItems falls back to the
        /// service's default mode.
        /// </summary>
        KeyValuePair<Guid, string> SelectedRollingShutterItem
        {
            get
            {
                if (Service == null)
                {
                    return new KeyValuePair<Guid, string>(Guid.Empty, "?");
                }

                foreach (var item in ValueItems)
                {
                    if (item.Key == Service.RollingShutterMode)
                    {
                        return item;
                    }
                }

                return DefaultSollingShutterItem;
            }
        }

        /// <summary>
        /// Falls back to ValueItems[0] when there is no service or the service's default mode
        /// matches no entry.
        /// </summary>
        KeyValuePair<Guid, string> DefaultSollingShutterItem
        {
            [DebuggerStepThrough]
            get
            {
                if (Service != null)
                {
                    foreach (var item in ValueItems)
                    {
                        if (item.Key == Service.DefaultRollingShutterMode)
                        {
                            return item;
                        }
                    }
                }

                return ValueItems[0];
            }
        }

        /// <summary>
        /// Standard is always present, so the result ranges from 1 to 4; for example with
        /// QuickRepairVisible false and the other two true it is 3, sizing RsTypemenuItem to match
        /// the entries MakeMenuItems adds.
        /// </summary>
        int ItemCount
        {
            get
            {
                int nItemCount = 1; // standard

                if (QuickRepairVisible)
                {
                    nItemCount++;
                }

                if (VibrationVisible)
                {
                    nItemCount++;
                }

                if (IntensiveVisible)
                {
                    nItemCount++;
                }

                return nItemCount;
            }
        }

        UnjelloSmartSettingsMenuItem CreateExtraUnjelloMenuItem()
        {
            return new UnjelloSmartSettingsMenuItem() { Service = Service };
        }

        #region Profile Item selection

        /// <summary>
        /// Only asks the service to change the mode; the button is refreshed through the service's
        /// mode event subscription, not here.
        /// </summary>
        void SelectRollingShutterItem(KeyValuePair<Guid, string> item)
        {
            if (Service != null)
            {
                Service.SetRollingShutterMode(item.Key);
            }
        }

        #endregion

        /// <summary>
        /// Disabled blank entry used as vertical spacing between menu sections.
        /// </summary>
        KryptonContextMenuItem MakeMenuSpacer()
        {
            KryptonContextMenuItem item = new KryptonContextMenuItem(" ");
            item.Enabled = false;
            return item;
        }

        /// <summary>
        /// Reads Service.RollingShutterMode, so it needs a linked service; BuildMenuItems checks
        /// for one before building.
        /// </summary>
        KryptonContextMenuItem MakeMenuItem(KeyValuePair<Guid, string> item)
        {
            KryptonContextMenuItem menuItem = new KryptonContextMenuItem(item.Value);
            // The key/text pair kept in Tag is cast back by MenuItem_Click, Item_Tracking and
            // UpdateMenuItemState.
            menuItem.Tag = item;

            // The currently active mode is marked in gold and, when a font is available, in
            // MenuItemModifyFont or the button's font.
            if (Service.RollingShutterMode == item.Key)
            {
                Font f = MenuItemModifyFont;
                if (f == null)
                {
                    f = profileDropButton.StateCommon.Content.LongText.Font;
                }

                if (f != null)
                {
                    menuItem.StateNormal.ItemTextStandard.ShortText.Font = f;
                }

                menuItem.StateNormal.ItemTextStandard.ShortText.Color1 = Color.Gold;
            }

            menuItem.Click += MenuItem_Click;
            menuItem.Tracking += Item_Tracking;

            return menuItem;
        }

        /// <summary>
        /// While the pointer tracks an entry its mode's check marks preview that entry; when
        /// tracking ends the checks return to the service's actual mode.
        /// </summary>
        void Item_Tracking(object sender, TrackingEventArgs e)
        {
            if (e.Tracked)
            {
                KryptonContextMenuItem item = (KryptonContextMenuItem)sender;
                KeyValuePair<Guid, string> pair = (KeyValuePair<Guid, string>)item.Tag;
                UpdateMenuItemState(pair.Key);
            }
            else
            {
                UpdateMenuItemState(Service.RollingShutterMode);
            }
        }

        /// <summary>
        /// Builds a heading with the standard entry, a general-cases section with the optional
        /// quick and vibration entries, and an optional exceptional-cases section with the
        /// intensive entry plus its edit item; i advances only for mode entries, so with only
        /// IntensiveVisible true RsTypemenuItem is [standard, intensive].
        /// </summary>
        KryptonContextMenuItems MakeMenuItems()
        {
            KryptonContextMenuItems startItems = new KryptonContextMenuItems();

            int nItemCount = ItemCount;
            int i = 0;
            RsTypemenuItem = new KryptonContextMenuItem[nItemCount];

            startItems.Items.Add(new KryptonContextMenuHeading(Localize.Title_CmosCorrection_97DC3CFB1CCF4BDE94B1BC1BF6D39D13));

            RsTypemenuItem[i] = MakeMenuItem(ValueItems[0]);
            startItems.Items.Add(RsTypemenuItem[i]);
            i++;

            startItems.Items.Add(MakeMenuSpacer());
            startItems.Items.Add(new KryptonContextMenuHeading(Localize.Standard_GeneralCases_7F333A72349743459BBC94567B738E36));

            if (QuickRepairVisible)
            {
                RsTypemenuItem[i] = MakeMenuItem(ValueItems[1]);
                startItems.Items.Add(RsTypemenuItem[i]);
                i++;
            }

            if (VibrationVisible)
            {
                RsTypemenuItem[i] = MakeMenuItem(ValueItems[2]);
                startItems.Items.Add(RsTypemenuItem[i]);
                i++;
            }

            if (IntensiveVisible)
            {
                startItems.Items.Add(MakeMenuSpacer());
                startItems.Items.Add(new KryptonContextMenuHeading(Localize.Title_ExceptionalCases_56B4A5D69BEA481E9B164A5483A7F1D4));

                RsTypemenuItem[i] = MakeMenuItem(ValueItems[3]);
                startItems.Items.Add(RsTypemenuItem[i]);
                i++;

                // This edit entry has no Tag and is not stored in RsTypemenuItem, so tracking and
                // check-mark logic never touch it.
                KryptonContextMenuItem editIntensiveRepairItem = new KryptonContextMenuItem(Localize.Title_EditIntensiveRepair_D52DDC4E3DD6458DAE7CA74BE18FB9B1 + "...");
                editIntensiveRepairItem.Click += IntensivityLevelItem_Click;

                startItems.Items.Add(MakeMenuSpacer());
                startItems.Items.Add(new KryptonContextMenuSeparator());
                startItems.Items.Add(editIntensiveRepairItem);
            }

            return startItems;
        }

        /// <summary>
        /// Builds a horizontal Save/Reset row whose enabled states come from the service; both
        /// flags start false before the service fills them by reference.
        /// </summary>
        KryptonContextMenuItems MakeLoadSaveMenuItems()
        {
            KryptonContextMenuItems line = new KryptonContextMenuItems();
            KryptonContextMenuItem resetItem = new KryptonContextMenuItem(Localize.Button_Reset_5DDB5FEC11E04AB8BD74050B37563C86);
            KryptonContextMenuItem saveItem = new KryptonContextMenuItem(Localize.Button_Save_37A3CBE1C41D4EE59F6C52672EEE1FFC);

            line.Orientation = Orientation.Horizontal;
            line.ImageColumn = false;
            line.StandardStyle = false;

            bool saveAvailable = false;
            bool resetAvailable = false;
            Service.GetRollingShutterModeSaveStatus(ref saveAvailable, ref resetAvailable);

            resetItem.Enabled = resetAvailable;
            saveItem.Enabled = saveAvailable;

            line.Items.Add(saveItem);
            line.Items.Add(resetItem);

            saveItem.Click += SaveItem_Click;
            resetItem.Click += ResetItem_Click;

            return line;
        }

        /// <summary>
        /// Picks the label from the selected item and a color scheme from the mode, falling back to
        /// silver background and gray text when there is no service or compensation is off.
        /// </summary>
        void UpdateButtonText()
        {
            Color fgColor = Color.Black;
            Color bgColor = Color.Transparent;

            var item = SelectedRollingShutterItem;
            string sProfileName = item.Value;

            profileDropButton.Values.Text = "";

            // Text from the first '[' on is dropped, so "Quick [beta]" becomes "Quick "; a bracket
            // at position 0 is kept because the test is greater than zero.
            int nBracketPos = sProfileName.IndexOf('[');
            if (nBracketPos > 0)
            {
                sProfileName = sProfileName.Substring(0, nBracketPos);
            }

            if (Service == null || !Service.RollingShutterCompenstationEnabled)
            {
                bgColor = Color.Silver;
                fgColor = Color.Gray;
            }
            else if (item.Key == MercalliParam.RollingShutter_RS)
            {
                // Mode colors use alpha 160 so the button's own background partly shows through.
                bgColor = Color.FromArgb(160, Color.LightGreen);
            }
            else if (item.Key == MercalliParam.RollingShutter_Pfp)
            {
                bgColor = Color.FromArgb(160, Color.Yellow);
            }
            else if (item.Key == MercalliParam.RollingShutter_Pof)
            {
                bgColor = Color.FromArgb(160, Color.Gold);
            }
            else if (item.Key == MercalliParam.RollingShutter_T)
            {
                bgColor = Color.FromArgb(160, Color.Red);
            }

            SetButtonFgColor(fgColor);
            SetButtonBgColor(bgColor);

            // The label goes into ExtraText while Text is kept empty.
            profileDropButton.Values.ExtraText = sProfileName;
        }

        /// <summary>
        /// Transparent means "no own background": Draw is set to Inherit so the palette decides,
        /// while any other color forces drawing Color1; both normal and tracking states are set so
        /// hovering keeps the color.
        /// </summary>
        void SetButtonBgColor(Color bgColor)
        {
            profileDropButton.StateNormal.Back.Color1 = bgColor;
            profileDropButton.StateNormal.Back.Draw = bgColor == Color.Transparent ? InheritBool.Inherit : InheritBool.True;

            profileDropButton.StateTracking.Back.Color1 = bgColor;
            profileDropButton.StateTracking.Back.Draw = bgColor == Color.Transparent ? InheritBool.Inherit : InheritBool.True;
        }

        /// <summary>
        /// Sets the foreground color; both gradient colors are set so the text stays a flat color.
        /// </summary>
        void SetButtonFgColor(Color fgColor)
        {
            // Only StateNormal is changed; other button states keep their palette text colors.
            profileDropButton.StateNormal.Content.ShortText.Color1 = fgColor;
            profileDropButton.StateNormal.Content.ShortText.Color2 = fgColor;
            profileDropButton.StateNormal.Content.LongText.Color1 = fgColor;
            profileDropButton.StateNormal.Content.LongText.Color2 = fgColor;
        }

        /// <summary>
        /// Checks every built mode entry whose key is in keys and unchecks the rest, so an empty
        /// array clears all checks.
        /// </summary>
        void UpdateMenuItemState(Guid[] keys)
        {
            DisableNotifyCount++;

            if (RsTypemenuItem != null && RsTypemenuItem.Length > 0)
            {
                for (int i = 0; i < RsTypemenuItem.Length; i++)
                {
                    KryptonContextMenuItem menuItem = RsTypemenuItem[i];
                    if (menuItem.Tag != null)
                    {
                        KeyValuePair<Guid, string> MenuKey = (KeyValuePair<Guid, string>)menuItem.Tag;
                        menuItem.Checked = Array.Exists(keys, k => k == MenuKey.Key);
                    }
                }
            }

            DisableNotifyCount--;
        }

        /// <summary>
        /// A mode missing from RsIncludedTypes, such as Guid.Empty, leaves every entry unchecked.
        /// </summary>
        void UpdateMenuItemState(Guid rsType)
        {
            if (RsIncludedTypes.ContainsKey(rsType))
            {
                UpdateMenuItemState(RsIncludedTypes[rsType]);
            }
            else
            {
                UpdateMenuItemState(new Guid[] { });
            }
        }

        /// <summary>
        /// Clears and rebuilds the whole menu so highlights, visibility flags and Save/Reset states
        /// reflect the service at opening time; with no service the menu is left empty.
        /// </summary>
        void BuildMenuItems()
        {
            DisableNotifyCount++;

            contextMenu.Items.Clear();

            if (Service != null)
            {
                KryptonContextMenuItems firstLine = MakeMenuItems();

                // Separates the mode entries from the Save/Reset row added next.
                firstLine.Items.Add(new KryptonContextMenuSeparator());

                contextMenu.Items.Add(firstLine);
                contextMenu.Items.Add(MakeLoadSaveMenuItems());
            }

            DisableNotifyCount--;
        }

        void UpdateButton()
        {
            // The finally keeps DisableNotifyCount balanced even if UpdateButtonText throws.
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
        /// Gives the context menu one empty item group at load when a service is linked;
        /// BuildMenuItems replaces it when the menu opens.
        /// </summary>
        void BuildDummyMenu()
        {
            if (Service != null)
            {
                contextMenu.Items.Add(new KryptonContextMenuItems());
            }
        }

        #region patch for default config menu

        /// <summary>
        /// The dialog is modal with this control as owner, and using disposes it once it closes.
        /// </summary>
        void ShowUnjelloSmartSettingsForm()
        {
            using (var form = new FormUnjelloSmartSettings())
            {
                form.Text = Localize.Title_EditIntensiveRepair_D52DDC4E3DD6458DAE7CA74BE18FB9B1;
                form.Service = Service;
                form.ShowDialog(this);
            }
        }

        #endregion

        #region event handler

        void Control_Load(object sender, EventArgs e)
        {
            UpdateButton();

            BuildDummyMenu();
        }

        /// <summary>
        /// Clicks raised while DisableNotifyCount is non-zero, during initialization or in the
        /// designer are ignored.
        /// </summary>
        void MenuItem_Click(object sender, EventArgs e)
        {
            if (DisableNotifyCount == 0 && Initialized && !DesignMode)
            {
                KryptonContextMenuItem item = (KryptonContextMenuItem)sender;
                KeyValuePair<Guid, string> pair = (KeyValuePair<Guid, string>)item.Tag;

                MedullaClr.Medulla.VerboseEvent("OptionRollingShutterMenuButtonControl::MenuItem_Click: " + pair.Value);

                SelectRollingShutterItem(pair);
            }
        }

        /// <summary>
        /// Called only from the Save/Reset row, which exists only when a service is linked.
        /// </summary>
        void ResetItem_Click(object sender, EventArgs e)
        {
            MedullaClr.Medulla.VerboseEvent("OptionRollingShutterMenuButtonControl::ResetItem_Click");

            Service.ResetRollingShutterMode();
        }

        void SaveItem_Click(object sender, EventArgs e)
        {
            MedullaClr.Medulla.VerboseEvent("OptionRollingShutterMenuButtonControl::SaveVirtCamProfile");

            Service.SaveRollingShutterMode();
        }

        /// <summary>
        /// Check marks are applied after the rebuild because BuildMenuItems creates fresh,
        /// unchecked entries.
        /// </summary>
        void profileContextMenu_Opening(object sender, CancelEventArgs e)
        {
            if (Initialized && !DesignMode)
            {
                MedullaClr.Medulla.VerboseEvent("OptionRollingShutterMenuButtonControl::profileContextMenu_Opening");

                BuildMenuItems();
                UpdateMenuItemState(Service.RollingShutterMode);
            }
        }

        void IntensivityLevelItem_Click(object sender, EventArgs e)
        {
            ShowUnjelloSmartSettingsForm();
        }

        #endregion
    }
}
