/*
 * A drop-down button that shows which camera intrinsic the linked service currently uses and lets
 * the user pick another from a context menu. On load it builds a list of (ID, name) pairs from the
 * service, with a Guid.Empty entry first. It then sets the button text and locks the button width
 * to fit the widest name. Service events refresh only the button text; the menu is rebuilt from
 * scratch each time it opens. Picking an item writes its ID to the source slot, the target slot or
 * both, depending on Propose; the custom entry raises CustomClicked instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using InheritBool = ComponentFactory.Krypton.Toolkit.InheritBool;
using ComponentFactory.Krypton.Navigator;
using melveLia;
using melveLia.MedullaClr;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using System.Windows.Forms.VisualStyles;
using System.Drawing.Drawing2D;

namespace melveLia.MercalliUI
{
  /// <summary>
  /// ISupportInitialize lets callers bracket property setting with BeginInit/EndInit; between the
  /// two calls, Service changes and service events do not refresh the button.
  /// </summary>
  public class OptionCameraIntrinsicMenuButtonControl : UserControl, ISupportInitialize
  {
    private IContainer components;
    private KryptonDropButton profileDropButton;
    private KryptonContextMenu contextMenu;
    /// <summary>
    /// Raised around menu and text building and lowered afterwards; MenuItem_Click acts only while
    /// it is zero, so increments and decrements must stay paired.
    /// </summary>
    private int DisableNotifyCount;
    /// <summary>
    /// Null until Control_Load runs BuildValueItems. Index 0 holds the Guid.Empty entry and is the
    /// fallback in SelectedValueItem.
    /// </summary>
    private KeyValuePair<Guid,string>[] ValueItems;
    private EventHandler customClickedHandler;
    /// <summary>
    /// Starts true so a control that is never bracketed by BeginInit/EndInit updates at once.
    /// </summary>
    private Boolean Initialized = true;
    private ProposeMode mPropose = ProposeMode.Both;
    private MercalliMediaServiceComponent mService;
    private Font mMenuItemModifyFont;

    public OptionCameraIntrinsicMenuButtonControl ()
    {
      InitializeComponent();
    }

    protected override void Dispose ( Boolean disposing )
    {
      // PrvDispose runs before components.Dispose, so the service handlers are detached and the
      // menu items cleared while contextMenu is still alive.
      if ( disposing && ( components != null ) )
      {
        PrvDispose();
        components.Dispose();
      }

      base.Dispose( disposing );
    }

    private void InitializeComponent ()
    {
      components = new Container();
      profileDropButton = new KryptonDropButton();
      // The menu is registered with components, so disposing components also disposes the menu.
      contextMenu = new KryptonContextMenu( components );
      SuspendLayout();

      profileDropButton.AutoSize = true;
      profileDropButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.NavigatorMini;
      profileDropButton.Dock = DockStyle.Fill;
      profileDropButton.KryptonContextMenu = contextMenu;
      profileDropButton.Location = new Point( 0, 0 );
      profileDropButton.Name = "profileDropButton";
      profileDropButton.Size = new Size( 250, 29 );
      profileDropButton.Splitter = false;
      profileDropButton.StateCommon.Content.LongText.Color1 = Color.FromArgb( 70, 70, 70 );
      profileDropButton.StateCommon.Content.LongText.TextH = PaletteRelativeAlign.Near;
      profileDropButton.TabIndex = 0;
      profileDropButton.Values.ExtraText = "name";
      profileDropButton.Values.Text = "";

      // The menu content is rebuilt in this handler on every opening rather than kept up to date.
      contextMenu.Opening += profileContextMenu_Opening;

      AutoScaleMode = AutoScaleMode.None;
      Controls.Add( profileDropButton );
      Name = "OptionCameraIntrinsicMenuButtonControl";
      Size = new Size( 250, 29 );
      Load += Control_Load;
      ResumeLayout( false );
      PerformLayout();
    }

    private void PrvDispose ()
    {
      // Going through the setter unsubscribes both service events. When initialized and not in
      // design mode, it also refreshes the button, which then shows the "?" pair.
      Service = null;
      contextMenu.Items.Clear();
      customClickedHandler = null;
    }

    public void BeginInit()
    {
      Initialized = false;
    }

    public void EndInit()
    {
      Initialized = true;
    }

    [Description( "Menu-Item 'Custom' clicked" )]
    public event EventHandler CustomClicked
    {
      add
      {
        customClickedHandler += value;
      }
      remove
      {
        customClickedHandler -= value;
      }
    }

    public void OnCustomClicked ( EventArgs e )
    {
      if ( customClickedHandler != null )
        customClickedHandler( this, e );
    }

    [Browsable( true ), DefaultValue( typeof( ProposeMode ), "Both" )]
    public ProposeMode Propose
    {
      get { return mPropose; }
      set { mPropose = value; }
    }

    [DefaultValue( typeof( MercalliMediaServiceComponent ), "null" ), Category("Linking")]
    public MercalliMediaServiceComponent Service
    {
      get { return mService; }
      set
      {
        // Assigning the same instance again is a no-op, so handlers are never subscribed twice.
        // The old service is unsubscribed before the field is replaced.
        if ( mService != value )
        {
          if ( mService != null )
          {
            mService.ProcessingEnabledChanged -= mService_ProcessingEnabledChanged;
            mService.CurrentCameraIntrinsicChanged -= mService_CurrentCameraIntrinsicChanged;
          }

          mService = value;

          if ( mService != null )
          {
            mService.ProcessingEnabledChanged += mService_ProcessingEnabledChanged;
            mService.CurrentCameraIntrinsicChanged += mService_CurrentCameraIntrinsicChanged;
          }

          if ( Initialized && !DesignMode )
            UpdateButton();
        }
      }
    }

    private void mService_CurrentCameraIntrinsicChanged ( object sender, EventArgs e )
    {
      // Only the text is refreshed here; the menu is built fresh in the Opening handler.
      if ( Initialized && !DesignMode )
        UpdateButton();
    }

    private void mService_ProcessingEnabledChanged ( object sender, EventArgs e )
    {
      if ( Initialized && !DesignMode )
        UpdateButton();
    }

    [Category("Style"), DefaultValue( typeof( Font ), "null" )]
    public Font MenuItemModifyFont
    {
      get { return mMenuItemModifyFont; }
      set { mMenuItemModifyFont = value; }
    }

    [Browsable( false )]
    public Control InnerControl
    {
      get { return profileDropButton; }
    }

    private Guid CurrentCameraIntrinsicID
    {
      // Reads Service without a null check, so callers must make sure a service is linked. Both,
      // and any unlisted mode, read the source slot; in Both mode SelectValueItem writes the same
      // ID to both slots.
      get
      {
        switch ( Propose )
        {
          case ProposeMode.Source:
            return Service.CurrentSourceCameraIntrinsicID;

          case ProposeMode.Target:
            return Service.CurrentTargetCameraIntrinsicID;

          default:
          case ProposeMode.Both:
            return Service.CurrentSourceCameraIntrinsicID;
        }
      }
    }

    private KeyValuePair<Guid,string> SelectedValueItem
    {
      // Searches linearly for the entry whose key equals the current ID. If no entry matches, for
      // example an ID the service reports that was not in the list at load time, it falls back to
      // ValueItems[0], the Guid.Empty entry. With no service, or before load, it returns
      // (Guid.Empty, "?").
      get
      {
        if ( Service == null || ValueItems == null )
          return new KeyValuePair<Guid,string>( Guid.Empty, "?" );

        Guid intrinsicId = CurrentCameraIntrinsicID;

        foreach ( KeyValuePair<Guid,string> item in ValueItems )
        {
          if ( item.Key == intrinsicId )
            return item;
        }

        return ValueItems[0];
      }
    }

    private static Boolean IsGeneric ( String txt )
    {
      // True for text longer than 10 characters that starts with "Generic", or text longer than 2
      // characters that starts with '<'. Example: "Generic 180" (11 chars) is true, "Generic"
      // alone is false, "<x>" is true and "<>" is false. A null txt would throw, but
      // BuildValueItems never stores a null or empty name.
      if ( txt.Length > 10 && txt.Substring( 0, 7 ) == "Generic" )
        return true;

      if ( txt.Length > 2 && txt[0] == '<' )
        return true;

      return false;
    }

    private void Bold ( KryptonContextMenuItem item )
    {
      // Marks an item as current. It uses MenuItemModifyFont, else the button's long-text font,
      // and leaves the item's font untouched if both are null. The gold text colour is always set.
      Font font = MenuItemModifyFont;

      if ( font == null )
        font = profileDropButton.StateCommon.Content.LongText.Font;

      if ( font != null )
        item.StateNormal.ItemTextStandard.ShortText.Font = font;

      item.StateNormal.ItemTextStandard.ShortText.Color1 = Color.Gold;
    }

    private void SelectValueItem ( KeyValuePair<Guid,string> profile, Boolean clearOppositeCam )
    {
      // Does nothing without a service. In Source and Target modes, clearOppositeCam also resets
      // the other slot to Guid.Empty; in Both mode the flag is ignored. Any unlisted mode behaves
      // like Source. TouchProject runs after every write.
      if ( Service != null )
      {
        switch ( Propose )
        {
          default:
          case ProposeMode.Source:
            Service.SetCurrentSourceCameraIntrinsic( profile.Key );
            if ( clearOppositeCam )
              Service.SetCurrentTargetCameraIntrinsic( Guid.Empty );
            break;

          case ProposeMode.Target:
            Service.SetCurrentTargetCameraIntrinsic( profile.Key );
            if ( clearOppositeCam )
              Service.SetCurrentSourceCameraIntrinsic( Guid.Empty );
            break;

          case ProposeMode.Both:
            Service.SetCurrentSourceCameraIntrinsic( profile.Key );
            Service.SetCurrentTargetCameraIntrinsic( profile.Key );
            break;
        }

        Service.TouchProject();
      }
    }

    private KryptonContextMenuItem MakeMenuItem ( KeyValuePair<Guid,string> item )
    {
      KryptonContextMenuItem menuItem = new KryptonContextMenuItem( item.Value );
      // The pair is kept in Tag so MenuItem_Click can unbox it and act on the ID.
      menuItem.Tag = item;

      Guid intrinsicId = CurrentCameraIntrinsicID;

      if ( intrinsicId == item.Key )
        Bold( menuItem );

      if ( intrinsicId == item.Key )
        menuItem.Checked = true;

      // This runs after Bold, so an item that is both current and generic ends up light blue
      // rather than gold, while still checked.
      if ( IsGeneric( item.Value ) )
        menuItem.StateNormal.ItemTextStandard.ShortText.Color1 = Color.LightBlue;

      menuItem.Click += MenuItem_Click;

      return menuItem;
    }

    private KryptonContextMenuItems MakeLargeMenuItems ()
    {
      // Flat layout that puts a separator wherever the first space-separated word changes.
      // Example: "A x", "A y", "B z" gives A x, A y, separator, B z.
      KryptonContextMenuItems menuItems = new KryptonContextMenuItems();
      int numItems = ValueItems.Length;
      String lastItemType = null;

      for ( int itemIdx = 0; itemIdx < numItems; itemIdx++ )
      {
        String[] itemParts = ValueItems[itemIdx].Value.Split( new char[] { ' ' } );
        if ( itemParts.Length > 0 )
        {
          if ( itemIdx > 0 && lastItemType != itemParts[0] )
            menuItems.Items.Add( new KryptonContextMenuSeparator() );

          lastItemType = itemParts[0];
        }

        menuItems.Items.Add( MakeMenuItem( ValueItems[itemIdx] ) );
      }

      return menuItems;
    }

    private KryptonContextMenuItems MakeGroupedMenuItems ()
    {
      // Layout from top to bottom: entry 0, a separator, the leading generic entries, a separator,
      // then one submenu per first word in sorted order. The custom entry is shown among the
      // generics only while processing is enabled.
      Boolean processingEnabled = ( Service != null && Service.ProcessingEnabled );

      KryptonContextMenuItems menuItems = new KryptonContextMenuItems();
      Dictionary<String, List<int>> groupItems = new Dictionary<String, List<int>>();
      int numItems = ValueItems.Length;

      // Counts consecutive generic names starting at index 1; endOfGenerics ends up one past the
      // last of them. Example: [empty, "<Custom>", "Generic 180 lens", "Brand X"] gives 3, and
      // grouping then starts at index 3. If index 1 is not generic, it stays 0 and no separators
      // are added.
      int endOfGenerics = 0;
      for ( int i = 1; i < numItems; i++ )
      {
        Boolean generic = false;

        if ( IsGeneric( ValueItems[i].Value ) )
          generic = true;

        if ( !generic )
          break;
        else
          endOfGenerics = ( i + 1 );
      }

      // Buckets the remaining entries by the first word of their name. Split always returns at
      // least one part, so every entry lands in a bucket, even under the key "".
      for ( int i = endOfGenerics; i < numItems; i++ )
      {
        String[] itemParts = ValueItems[i].Value.Split( new char[] { ' ' } );
        if ( itemParts.Length > 0 )
        {
          if ( !groupItems.ContainsKey( itemParts[0] ) )
            groupItems.Add( itemParts[0], new List<int>() );

          groupItems[itemParts[0]].Add( i );
        }
      }

      menuItems.Items.Add( MakeMenuItem( ValueItems[0] ) );

      if ( endOfGenerics > 0 )
        menuItems.Items.Add( new KryptonContextMenuSeparator() );

      for ( int i = 1; i < endOfGenerics; i++ )
      {
        if ( processingEnabled || ValueItems[i].Key != MercalliParam.CamOptic_Custom )
          menuItems.Items.Add( MakeMenuItem( ValueItems[i] ) );
      }

      if ( endOfGenerics > 0 )
        menuItems.Items.Add( new KryptonContextMenuSeparator() );

      // Group and subgroup names are sorted with the default string comparer, so menu order is
      // alphabetical rather than the service's order.
      List<String> groupNames = new List<String>( groupItems.Keys );
      groupNames.Sort();

      foreach ( String groupName in groupNames )
      {
        KryptonContextMenuItems mainMenuItems = new KryptonContextMenuItems();
        KryptonContextMenuItems currentMenuItems = mainMenuItems;

        KryptonContextMenuItem mainMenu = new KryptonContextMenuItem( groupName );
        KryptonContextMenuItem mainSubMenu = null;

        // When this value is above 12, each second-word subgroup gets its own submenu; otherwise
        // all of the group's items go straight into the group menu.
        int subGroupCount = groupItems[groupName].Capacity;

        String lastItemType = "";

        menuItems.Items.Add( mainMenu );
        mainMenu.Items.Add( mainMenuItems );

        Dictionary<String, List<int>> subGroupItems = new Dictionary<String, List<int>>();
        // Splits the group by the second word of each name. Names with only one word share the ""
        // subgroup, which sorts first.
        foreach ( int itemIdx in groupItems[groupName] )
        {
          String[] itemParts = ValueItems[itemIdx].Value.Split( new char[] { ' ' } );
          if ( itemParts.Length >= 2 )
          {
            String key = itemParts[1];

            if ( !subGroupItems.ContainsKey( key ) )
              subGroupItems[key] = new List<int>();

            subGroupItems[key].Add( itemIdx );
          }
          else
          {
            String key = "";

            if ( !subGroupItems.ContainsKey( key ) )
              subGroupItems[key] = new List<int>();

            subGroupItems[key].Add( itemIdx );
          }
        }

        List<String> subGroupNames = new List<String>( subGroupItems.Keys );
        subGroupNames.Sort();

        foreach ( String subGroupName in subGroupNames )
        {
          int typeIdx = 2;

          if ( subGroupCount > 12 )
          {
            // lastItemType is reset only for a new submenu. In the flat case it carries over
            // between subgroups, so a separator appears wherever the second word changes.
            lastItemType = "";

            mainSubMenu = new KryptonContextMenuItem( subGroupName );
            currentMenuItems = new KryptonContextMenuItems();
            mainSubMenu.Items.Add( currentMenuItems );

            mainMenuItems.Items.Add( mainSubMenu );
          }

          foreach ( int itemIdx in subGroupItems[subGroupName] )
          {
            String[] itemParts = ValueItems[itemIdx].Value.Split( new char[] { ' ' } );
            // With typeIdx 2, this compares the second word. One-word names skip the check and
            // never trigger a separator.
            if ( itemParts.Length >= typeIdx )
            {
              if ( lastItemType != itemParts[typeIdx - 1] )
              {
                if ( !String.IsNullOrEmpty( lastItemType ) )
                  currentMenuItems.Items.Add( new KryptonContextMenuSeparator() );

                lastItemType = itemParts[typeIdx - 1];
              }
            }

            KryptonContextMenuItem menuItem = MakeMenuItem( ValueItems[itemIdx] );

            // A checked item propagates its mark and gold styling to its group menu, and to its
            // subgroup submenu when one exists.
            if ( menuItem.Checked )
            {
              mainMenu.Checked = true;
              Bold( mainMenu );

              if ( mainSubMenu != null )
              {
                mainSubMenu.Checked = true;
                Bold( mainSubMenu );
              }
            }

            currentMenuItems.Items.Add( menuItem );
          }
        }
      }

      return menuItems;
    }

    private KryptonContextMenuItems MakeMenuItems ()
    {
      // Always uses the grouped layout.
      return MakeGroupedMenuItems();
    }

    /// <summary>
    /// Re-applies the current selection, or the entry-0 fallback, and clears the opposite slot.
    /// Without a service, SelectValueItem writes nothing.
    /// </summary>
    public void SetAgainAndClearOppositeCam ()
    {
      SelectValueItem( SelectedValueItem, true );
    }

    /// <summary>
    /// Reads Service without a null check; BuildMenuItems calls this only when a service is linked.
    /// Enable states are queried fresh on every build, so they reflect the service at opening time.
    /// </summary>
    private KryptonContextMenuItems MakeLoadSaveMenuItems ()
    {
      KryptonContextMenuItems saveMenuItems = new KryptonContextMenuItems();

      KryptonContextMenuItem resetItem = new KryptonContextMenuItem( Localize.Button_Reset_5DDB5FEC11E04AB8BD74050B37563C86 );
      KryptonContextMenuItem miSave = new KryptonContextMenuItem( Localize.Button_Save_37A3CBE1C41D4EE59F6C52672EEE1FFC );

      saveMenuItems.Orientation = System.Windows.Forms.Orientation.Horizontal;
      saveMenuItems.ImageColumn = false;
      saveMenuItems.StandardStyle = false;

      Boolean canSave = false;
      Boolean canReset = false;
      Service.GetCameraIntrinsicSaveStatus( ref canSave, ref canReset );

      resetItem.Enabled = canReset;
      miSave.Enabled = canSave;

      saveMenuItems.Items.Add( miSave );
      saveMenuItems.Items.Add( resetItem );

      miSave.Click += SaveItem_Click;
      resetItem.Click += ResetItem_Click;

      return saveMenuItems;
    }

    private void UpdateButtonText()
    {
      KeyValuePair<Guid,String> item = SelectedValueItem;
      String itemName = item.Value;

      profileDropButton.Values.Text = "";
      // The background is drawn for any selection except the Guid.Empty entry and the no-service
      // "?" pair.
      SetExtraButtonBgColor( item.Key != Guid.Empty );
      profileDropButton.Values.ExtraText = itemName;
    }

    /// <summary>
    /// Copies the pressed-state palette into the normal state so a selected profile looks pushed
    /// in; highlighted only toggles whether back and border are drawn.
    /// </summary>
    private void SetExtraButtonBgColor ( Boolean highlighted )
    {
      profileDropButton.StateNormal.Back.Color1 = profileDropButton.StatePressed.Back.Color1;
      profileDropButton.StateNormal.Back.Color2 = profileDropButton.StatePressed.Back.Color2;
      profileDropButton.StateNormal.Back.ColorAlign = profileDropButton.StatePressed.Back.ColorAlign;
      profileDropButton.StateNormal.Back.ColorAngle = profileDropButton.StatePressed.Back.ColorAngle;
      profileDropButton.StateNormal.Back.ColorStyle = profileDropButton.StatePressed.Back.ColorStyle;
      profileDropButton.StateNormal.Back.Draw = highlighted ? InheritBool.True : InheritBool.False;
      profileDropButton.StateNormal.Border.Color1 = profileDropButton.StatePressed.Border.Color1;
      profileDropButton.StateNormal.Border.Color2 = profileDropButton.StatePressed.Border.Color2;
      profileDropButton.StateNormal.Border.Rounding = profileDropButton.StatePressed.Border.Rounding;
      profileDropButton.StateNormal.Border.Draw = highlighted ? InheritBool.True : InheritBool.False;
    }

    private void BuildMenuItems()
    {
      // Clearing and rebuilding on each opening keeps check marks and save/reset states current.
      // The counter makes MenuItem_Click ignore clicks while the rebuild runs.
      DisableNotifyCount ++;

      contextMenu.Items.Clear();

      if ( Service != null )
      {
        KryptonContextMenuItems menuItems = MakeMenuItems();
        // The trailing separator divides the profile list from the horizontal save/reset row.
        menuItems.Items.Add( new KryptonContextMenuSeparator() );
        contextMenu.Items.Add( menuItems );
        contextMenu.Items.Add( MakeLoadSaveMenuItems() );
      }

      DisableNotifyCount --;
    }

    private void UpdateButton()
    {
      try
      {
        DisableNotifyCount ++;

        UpdateButtonText();
      }
      finally
      {
        DisableNotifyCount --;
      }
    }

    private void BuildValueItems ()
    {
      // Guid.Empty is added first, and empty IDs from the service are skipped, so index 0 is the
      // only empty entry. Example: service IDs [Empty, A, B] give the list [Empty, A, B].
      List<Guid> intrinsicIDs = new List<Guid>();

      intrinsicIDs.Add( Guid.Empty );

      if ( Service != null )
      {
        Guid[] tmpCamIntrinsicIDs = Service.CameraIntrinsicIDs;

        for ( int i = 0; i < tmpCamIntrinsicIDs.Length; i++ )
        {
          if ( tmpCamIntrinsicIDs[i] != Guid.Empty )
            intrinsicIDs.Add( tmpCamIntrinsicIDs[i] );
        }
      }

      ValueItems = new KeyValuePair<Guid,string>[intrinsicIDs.Count];
      for ( int i = 0; i < intrinsicIDs.Count; i++ )
      {
        String idName = ( Service != null ) ? Service.GetCameraIntrinsicName( intrinsicIDs[i] ) : null;

        // Missing names, and the name "Non", are replaced by the localized combined label.
        if ( String.IsNullOrEmpty( idName ) || idName == "Non" )
          idName = Localize.Checkbox_NoFisheye_6F59ED73CF7B4862B9076EE85759EBB5 + " (" + Localize.Standard_Standard_AB85AE5EDEC5493DABE94B3D32F938A7 + ")";

        ValueItems[i] = new KeyValuePair<Guid,string>( intrinsicIDs[i], idName );
      }
    }

    private void BuildDummyMenu ()
    {
      // Adds an empty items collection only when a service is linked; the Opening handler clears
      // it and rebuilds anyway.
      if ( Service != null )
        contextMenu.Items.Add( new KryptonContextMenuItems() );
    }

    private void FixButtonSize ()
    {
      // Widens the button by the width difference between the widest name and the current name,
      // then locks that width through equal minimum and maximum sizes. Example: at 250 px wide,
      // with the current name 80 px and the widest 140 px, the button becomes 310 px. If ExtraText
      // matches no name, currentItemSize stays zero and the full widest width is added. Names are
      // measured with the button's Font.
      if ( profileDropButton.AutoSize )
      {
        try
        {
          DisableNotifyCount ++;

          SizeF textSize = new SizeF( 0, 0 );
          SizeF currentItemSize = new SizeF( 0, 0 );

          using ( Graphics g = profileDropButton.CreateGraphics() )
          {
            foreach ( KeyValuePair<Guid,String> item in ValueItems )
            {
              SizeF size = g.MeasureString( item.Value, profileDropButton.Font );
              textSize.Width = Math.Max( textSize.Width, size.Width );
              textSize.Height = Math.Max( textSize.Height, size.Height );

              if ( profileDropButton.Values.ExtraText == item.Value )
                currentItemSize = size;
            }
          }

          Size newButtonSize = profileDropButton.Size;
          newButtonSize.Width += ( int ) Math.Max( 0.0f, textSize.Width - currentItemSize.Width );

          profileDropButton.MinimumSize = newButtonSize;
          profileDropButton.MaximumSize = newButtonSize;
        }
        finally
        {
          DisableNotifyCount --;
        }
      }
    }

    private void Control_Load ( object sender, EventArgs e )
    {
      try
      {
        // Order matters: ValueItems must exist before UpdateButton, which would otherwise show
        // "?", and before FixButtonSize, which iterates it. Exceptions are logged and not
        // rethrown.
        if ( !DesignMode )
        {
          BuildValueItems();
          UpdateButton();
          FixButtonSize();
          BuildDummyMenu();
        }
      }
      catch ( Exception ex )
      {
        MedullaClr.Medulla.VerboseException( ex );
      }
    }

    private void MenuItem_Click ( object sender, EventArgs e )
    {
      // Clicks are ignored during a rebuild, during BeginInit/EndInit, and in the designer.
      if ( DisableNotifyCount == 0 && Initialized && !DesignMode )
      {
        try
        {
          KryptonContextMenuItem menuItem = ( KryptonContextMenuItem ) sender;
          KeyValuePair<Guid,String> item = ( KeyValuePair<Guid,String> ) menuItem.Tag;
          MedullaClr.Medulla.VerboseEvent( "OptionCameraIntrinsicMenuButtonControl::MenuItem_Click: " + item.Value );

          // The custom entry only raises CustomClicked; it does not write an ID to the service.
          if ( item.Key == MercalliParam.CamOptic_Custom )
            OnCustomClicked( EventArgs.Empty );
          else
            SelectValueItem( item, false );
        }
        catch ( Exception ex )
        {
          MedullaClr.Medulla.VerboseException( ex );
        }
      }
    }

    private void ResetItem_Click ( object sender, EventArgs e )
    {
      MedullaClr.Medulla.VerboseEvent( "OptionCameraIntrinsicMenuButtonControl::ResetItem_Click" );
      // Service is used without a check; this item exists only in menus built while a service was
      // linked.
      Service.ResetCameraIntrinsic();
    }

    private void SaveItem_Click ( object sender, EventArgs e )
    {
      MedullaClr.Medulla.VerboseEvent( "OptionCameraIntrinsicMenuButtonControl::SaveVirtCamProfile" );
      Service.SaveCameraIntrinsic();
    }

    private void profileContextMenu_Opening ( object sender, CancelEventArgs e )
    {
      if ( Initialized && !DesignMode )
      {
        MedullaClr.Medulla.VerboseEvent( "OptionCameraIntrinsicMenuButtonControl::profileContextMenu_Opening" );

        BuildMenuItems();
      }
    }

    public enum ProposeMode
    {
      /// <summary>
      /// Chooses which service slot the control reads and writes: source, target, or both at once.
      /// </summary>
      Source,
      Target,
      Both
    }
  }
}
