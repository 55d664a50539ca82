/*
 * Lets the user pick one CommonItem from Items as the Guid value of a keyframed media property,
 * shown on a drop button next to a keyframe gadget. Update pulls the Guid from the instant editor
 * service, when that service is a ValueEditor, whenever its ModifyCount changes, and maps it back
 * to an item; ApplyValue pushes the selected key the other way. While closed, the option menu
 * holds a single placeholder entry; it is filled with checked items only when dropped down and
 * emptied again on close. The neutral state (no selection, or the NeutralValue key) drives the
 * styling and is reported to a registered IInstantManager through TouchState.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr.MediaClr.Krypton;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pSystemClr.ContainerClr;
using melveLia.pSystemClr;

namespace melveLia.MedullaClr.MediaClr.KryptonEx {
  public partial class InstantKeyframeOptionControl : System.Windows.Forms.UserControl, ISupportInitialize, IInstantKeyframeControl, IInstantKeyframeElement {
    /// <summary>
    /// Nesting counter raised around Update(force) and the reset handlers; try/finally always
    /// restores it, and resetSpecAny_Click acts only while it is zero.
    /// </summary>
    private int DisableNotifyCount = 0;

    /// <summary>
    /// True by default, so a control built without BeginInit/EndInit reacts to events at once;
    /// BeginInit clears it until EndInit.
    /// </summary>
    private bool Initialized = true;

    /// <summary>
    /// Starting at uint.MaxValue makes the first Update(false) see a change unless the service
    /// itself reports uint.MaxValue.
    /// </summary>
    private uint LastModifyCount = uint.MaxValue;
    private Guid mNeutralValue = Guid.Empty;
    private IInstantManager RegisteredManager;
    private IMediaKeyframeInstantEditorService mInstantEditorService;
    private MediaPropertyComponent mMediaProperty;
    private CommonItemCollection mItems;
    private CommonItem mSelectedItem;
    private bool mContextMenuOpened;
    private TripleBoolean mNeutralized;
    /// <summary>
    /// Shown on the drop button whenever no item is selected.
    /// </summary>
    private string mItemDefaultText = "?";

    /// <summary>
    /// Subscribing to Items changes keeps the placeholder menu in line with the item count.
    /// </summary>
    public InstantKeyframeOptionControl() {
      InitializeComponent();
      this.mItems = new CommonItemCollection();
      this.mItems.Modifiled += new EventHandler(this.Items_Modifiled);
    }

    /// <summary>
    /// Clearing both properties goes through their setters, which unhook the media events and clear
    /// the gadget's links as well.
    /// </summary>
    private void PrvDispose() {
      this.InstantEditorService = null;
      this.MediaProperty = null;


      if (this.mItems != null) {
        this.mItems.Modifiled -= new EventHandler(this.Items_Modifiled);
        this.mItems.Clear();
      }
    }

    #region ISupportInitialize Implementierung
    public void BeginInit() {
      this.Initialized = false;
    }

    /// <summary>
    /// EndInit sets Initialized only at its end, so the SelectedItem setter stays silent here; that
    /// is why the button text is refreshed explicitly afterwards.
    /// </summary>
    public void EndInit() {
      // Jetzt ist eigtl erst alles initialisiert. Nur ausserhalb des Designmode
      if (!this.DesignMode && !Medulla.IsInDesigner) {
        // ersetze autosize , da wir sonst das layout durcheinander bekommen. Die GropBoxen sind gestapelt
        // jede Box ist im autosize. fehler... falsche Constraints.
        this.ReplaceAutoSize();
        // Starts on the neutral item; if FindKey yields null, the button falls back to
        // ItemDefaultText.
        this.SelectedItem = this.Items.FindKey(this.NeutralValue);
        this.UpdateOptionButtonContent();
        this.BuildInactiveContextMenu();
        this.UpdateNeutralState();
      }
      this.Initialized = true;
    }
    #endregion

    #region Properties
    [DefaultValue(typeof(IMediaKeyframeInstantEditorService), "null")]
    [Category("Linking")]
    public IMediaKeyframeInstantEditorService InstantEditorService {
      get { return this.mInstantEditorService; }
      // Forwarded so the gadget and this control work against the same service.
      set {
        this.mInstantEditorService = value;
        this.instantKeyframeGadget.InstantEditorService = value;
      }
    }
    [DefaultValue(typeof(MediaPropertyComponent), "null")]
    [Category("Linking")]
    public MediaPropertyComponent MediaProperty {
      get { return this.mMediaProperty; }
      set {
        // The same-instance check avoids hooking the media events twice.
        if (this.mMediaProperty == value) return;
        if (this.mMediaProperty != null) {
          this.mMediaProperty.MediaTimeChanged -= new EventHandler(this.mMediaProperty_MediaTimeChanged);
          this.mMediaProperty.PlayingChanged -= new EventHandler(this.mMediaProperty_PlayingChanged);
        }
        this.mMediaProperty = value;
        this.instantKeyframeGadget.MediaProperty = value;
        if (this.mMediaProperty != null) {
          this.mMediaProperty.MediaTimeChanged += new EventHandler(this.mMediaProperty_MediaTimeChanged);
          this.mMediaProperty.PlayingChanged += new EventHandler(this.mMediaProperty_PlayingChanged);
        }
      }
    }

    private void mMediaProperty_PlayingChanged(object sender, EventArgs e) {
      if (!this.Initialized) return;
      this.Update();
    }

    /// <summary>
    /// Skips while playing or offline; otherwise refreshes the gadget and then runs Update(false).
    /// </summary>
    private void mMediaProperty_MediaTimeChanged(object sender, EventArgs e) {
      if (!this.Initialized) return;
      if (this.MediaProperty.Playing) return;
      if (!this.MediaProperty.Online) return;
      this.Update();
    }

    [Category("Conf")]
    [DefaultValue("Text")]
    public String LabelText {
      get { return this.titleLabel.Text; }
      set { this.titleLabel.Text = value; }
    }

    [Category("Conf")]
    [DefaultValue(typeof(Image), "null")]
    public Image LabelImage {
      get { return this.titleLabel.Values.Image; }
      set { this.titleLabel.Values.Image = value; }
    }

    /// <summary>
    /// Key treated as neutral by UpdateNeutralState and selected by EndInit and Reset.
    /// </summary>
    [Category("Conf")]
    [DefaultValue(typeof(Guid), "00000000-0000-0000-0000-000000000000")]
    public Guid NeutralValue {
      get { return this.mNeutralValue; }
      set { this.mNeutralValue = value; }
    }

    [Category("Conf")]
    [DefaultValue("?")]
    public String ItemDefaultText {
      get { return this.mItemDefaultText; }
      set { this.mItemDefaultText = value; }
    }

    [Category("Conf")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public CommonItemCollection Items {
      get { return this.mItems; }
    }

    private CommonItem SelectedItem {
      get { return this.mSelectedItem; }
      // Outside initialization or the designer, the button text is left for the caller to refresh.
      set {
        if (this.mSelectedItem == value) return;
        this.mSelectedItem = value;
        if (this.Initialized && !this.DesignMode) { this.UpdateOptionButtonContent(); }
      }
    }

    private bool ContextMenuOpened {
      get { return this.mContextMenuOpened; }
      set { this.mContextMenuOpened = value; }
    }

    [Browsable(false)]
    public TripleBoolean Neutralized {
      get { return this.mNeutralized; }
      // Only a real change swaps the reset button image (hidden when True) and notifies the
      // manager.
      private set {
        if (this.mNeutralized == value) return;
        this.mNeutralized = value;
        this.resetButton.Values.Image = (value == TripleBoolean.True ? null : melveLia.MedullaClr.MediaClr.KryptonEx.Properties.Resources.cross_small_circle16);
        if (this.RegisteredManager != null) { this.RegisteredManager.TouchState(); }
      }
    }
    #endregion

    #region Overrides
    // supress DefaultPaddings
    [Browsable(true)]
    [DefaultValue(typeof(Padding), "0,0,0,1")]
    public new Padding Margin { get { return base.Margin; } set { base.Margin = value; } }
    // FallBackBackColor
    [Browsable(true)]
    [DefaultValue(typeof(Color), "DimGray")]
    public new Color BackColor { get { return base.BackColor; } set { base.BackColor = value; } }
    // AutoSizeProblems
    [Browsable(true)]
    [DefaultValue(true)]
    public new bool AutoSize { get { return base.AutoSize; } set { base.AutoSize = value; } }
    // Verhalten keep
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new Size MinimumSize { get { return base.MinimumSize; } set { base.MinimumSize = value; } }
    // Verhalten komisch keep
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new Size MaximumSize { get { return base.MaximumSize; } set { base.MaximumSize = value; } }


    #endregion

    #region IInstantKeyframeControl implementation
    /// <summary>
    /// Holds one manager; Unregister clears it whatever argument is passed.
    /// </summary>
    public void Register(IInstantManager manager) {
      this.RegisteredManager = manager;
    }
    public void Unregister(IInstantManager manager) {
      this.RegisteredManager = null;
    }
    public void Update() { 
      instantKeyframeGadget.Update();
      this.Update(false);
    }
    /// <summary>
    /// Without a ValueEditor service nothing can be read, so it returns early.
    /// </summary>
    public void Update(bool force) {
      // Service kann auch einfach nicht erreichbar sein oder gar null

      // if service is null then value config is impossible.
      if (this.InstantEditorService == null) return;
      // other way around also impossible.
      ValueEditor _valueEditor = this.InstantEditorService as ValueEditor;
      if (_valueEditor == null) return;

      // aenderungen reagieren
      uint newModifyCount = this.InstantEditorService == null ? 0 : this.InstantEditorService.ModifyCount;
      // Example: LastModifyCount 5 and service 5 means no work unless forced; service 6 means the
      // Guid is read again and the count stored.
      if (this.LastModifyCount != newModifyCount || force) {
        this.LastModifyCount = newModifyCount;
        // merk, dass wir grade an der control sind
        try {
          // und nicht dass wir gleich wegen updates ausrasten
          this.DisableNotifyCount++;
          // If the service holds no Guid, Guid.Empty is looked up, which selects the neutral item
          // when NeutralValue is Empty.
          System.Guid _newValue = System.Guid.Empty;
          if (_valueEditor.ContainsGuid()) { _newValue = _valueEditor.GetGuid(); }
          this.SelectedItem = this.Items.FindKey(_newValue);
          this.UpdateNeutralState();
        } finally {
          this.DisableNotifyCount--;
        }
      }
    }
    #endregion

    #region internal implementation
    #region GuidOption Button setup
    private void UpdateOptionButtonContent() {
      if (this.SelectedItem == null) {
        this.optionDropButton.Values.Text = this.ItemDefaultText;
        return;
      } else {
        this.optionDropButton.Values.Text = this.SelectedItem.Text;
      }
    }
    /// <summary>
    /// One empty placeholder entry is enough for the drop button to open; with no items the menu is
    /// emptied so nothing drops down.
    /// </summary>
    private void BuildInactiveContextMenu() {
      // if there are items .. build inactive menu
      if (this.Items.Count > 0) {
        // add a placeholder item only once and keep it,
        // so the drop button knows there is something to show.
        if (this.optionContextMenuItems.Items.Count == 0) {
          this.optionContextMenuItems.Items.Add(new KryptonContextMenuItem(""));
        }
      } else {
        // no items, nothing to show
        if (this.optionContextMenuItems.Items.Count > 0) {
          this.optionContextMenuItems.Items.Clear();
        }
      }
    }
    /// <summary>
    /// The builder fills the emptied collection from Items, asking ItemState for each entry's check
    /// mark and click handler, and is disposed afterwards.
    /// </summary>
    private void BuildActiveContextMenu() {
      using (CommonItemContextMenuBuilder _builder = new CommonItemContextMenuBuilder()) {
        // wir wollen wissen ob jedes COMMANItem ausgewaehlt ist
        _builder.ItemState += this.CommonItemContextMenuBuilder_ItemState;
        // alle vorhaendenen optionen erstmal killen.
        this.optionContextMenuItems.Items.Clear();
        _builder.Make(this.optionContextMenuItems.Items, this.Items);
      }
    }
    #endregion

    private void UpdateNeutralState() {
      // Example: with NeutralValue Empty, a selected key of Empty counts as neutral, and any other
      // key as not neutral.
      bool _isNeutral = this.SelectedItem == null || this.SelectedItem.Key == this.NeutralValue;
      this.Neutralized = _isNeutral ? TripleBoolean.True : TripleBoolean.False;
      this.titleLabel.StateNormal.Image.Effect = (_isNeutral ? PaletteImageEffect.DarkDark : PaletteImageEffect.Inherit);
      this.titleLabel.StateNormal.ShortText.Color1 = (_isNeutral ? Color.Silver : Color.White);
      this.optionDropButton.ButtonStyle = _isNeutral ? ButtonStyle.LowProfile : ButtonStyle.Standalone;
    }

    /// <summary>
    /// Writes only when the service already holds a Guid; no selection writes Guid.Empty.
    /// </summary>
    private void ApplyValue() {
      ValueEditor _valueEditor = this.InstantEditorService as ValueEditor;
      if (_valueEditor != null) {
        if (_valueEditor.ContainsGuid()) {
          _valueEditor.SetGuid(this.SelectedItem == null ? System.Guid.Empty : this.SelectedItem.Key);
        }
        // after apply we updated
        this.LastModifyCount = this.InstantEditorService.ModifyCount; ;
      }
    }


    #region Reset and 

    /// <summary>
    /// Zurueck auf den uspruenglichen Wert setzen.
    /// das allein sorgt dafuer dass es kein Keyframing gibt
    /// </summary>
    public void Reset() {
      // The neutral item is selected and TimeInvariant set before ApplyValue, so the neutral key
      // is written to a time-invariant value.
      this.SelectedItem = this.Items.FindKey(this.NeutralValue);
      if (this.InstantEditorService != null) { this.InstantEditorService.TimeInvariant = true; }
      // apply the current value
      this.ApplyValue();
      // adapt style
      this.UpdateNeutralState();
    }

    /// <summary>
    /// Freezes the height at the current preferred height; a zero width in Minimum/MaximumSize
    /// leaves the width unconstrained, then AutoSize is turned off.
    /// </summary>
    private void ReplaceAutoSize() {
      if (this.AutoSize) {
        Size _preferredSize = this.PreferredSize;
        this.MinimumSize = this.MaximumSize = new Size(0, _preferredSize.Height);
        this.AutoSize = false;
      }
    }
    #endregion

    #endregion

    protected override void OnEnabledChanged(EventArgs e) {
      base.OnEnabledChanged(e);
    }
    #region Events
    /// <summary>
    /// While the menu is open its items are left alone; closing rebuilds the placeholder anyway.
    /// </summary>
    private void Items_Modifiled(object sender, EventArgs e) {
      if (this.Initialized && !this.DesignMode) {
        // only if we're not in selection 
        if (!this.ContextMenuOpened) {
          this.BuildInactiveContextMenu();
        }
      }
    }
    /// <summary>
    /// Checks only the entry equal to SelectedItem and routes every entry's click to
    /// ContextMenuItem_Click.
    /// </summary>
    private void CommonItemContextMenuBuilder_ItemState(Object sender, CommonItemContextMenuBuilderItemStateEventArgs e) {
      e.CheckState = (e.Item == this.SelectedItem ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked);
      e.Click = this.ContextMenuItem_Click;
    }
    /// <summary>
    /// Select, write to the service, then restyle, in that order so the styling reflects the new
    /// selection.
    /// </summary>
    private void ContextMenuItem_Click(Object sender, CommonItemContextMenuEventArgs e) {
      this.SelectedItem = e.Item;
      this.ApplyValue();
      this.UpdateNeutralState();
    }
    /// <summary>
    /// RechtsKlickMenu benutzt neutralWert. hat gleichen Effekt wie reset
    /// </summary>
    private void resetSpecAny_Click(object sender, EventArgs e) {
      // wenn alles initialisiert ist aber Designmode... doch nichts tun.
      if (this.Initialized && (this.DisableNotifyCount == 0) && !this.DesignMode) {
        // Runs only after initialization, outside the designer and when no other guarded call is
        // in progress.
        try {
          this.DisableNotifyCount++;
          this.Reset();
        } finally {
          this.DisableNotifyCount--;
        }
      }
    }
    /// <summary>
    /// Unlike the menu reset, this runs without checking Initialized or the counter.
    /// </summary>
    private void resetButton_Click(object sender, EventArgs e) {
      try {
        this.DisableNotifyCount++;
        this.Reset();
      } finally {
        this.DisableNotifyCount--;
      }
    }
    private void optionContextMenu_Opened(object sender, EventArgs e) {
      this.ContextMenuOpened = true;
    }
    /// <summary>
    /// Drops the built entries and restores the placeholder, so items added while the menu was open
    /// are reflected.
    /// </summary>
    private void optionContextMenu_Closed(object sender, ToolStripDropDownClosedEventArgs e) {
      this.ContextMenuOpened = false;
      this.optionContextMenuItems.Items.Clear();
      this.BuildInactiveContextMenu();
    }

    /// <summary>
    /// The full menu is built just before it shows, so check marks match the current selection.
    /// </summary>
    private void optionDropButton_DropDown(object sender, ComponentFactory.Krypton.Toolkit.ContextPositionMenuArgs e) {
      this.BuildActiveContextMenu();
    }
    #endregion

    protected override void Dispose(bool disposing) {
      // PrvDispose runs only when disposing managed state; components is always created by
      // InitializeComponent.
      if (disposing && (this.components != null)) {
        this.PrvDispose();
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region IInstantKeyframeControl implementation
    /// <summary>
    /// The interface's Enabled maps directly onto Control.Enabled.
    /// </summary>
    bool IInstantKeyframeControl.Enabled {
      get { return this.Enabled; }
      set { this.Enabled = value; }
    }
    #endregion
  }
}
