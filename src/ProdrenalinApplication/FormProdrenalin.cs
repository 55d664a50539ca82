/*
 * Builds the main window as a Krypton ribbon form. The constructor first runs InitializeComponent,
 * then branches on Program.ForensicMode to set product titles, decoration images, the tryout file
 * extension, the project file filter and the paV2Service properties. It then runs the shared
 * setup, calls the ribbon, display-button and localizer initializers, and creates the default
 * project. After that it points the option menu and the video scope at the frame view's FrameView,
 * fills ribbon and page captions from Localize, and sets stabilization defaults. Initialized reads
 * false for the whole constructor body and turns true only at its end; PrvDispose only raises the
 * Disposing flag.
 */
using System.Threading;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Workspace;
using melveLia;
using melveLia.Medulla;

using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.MediaClr.Krypton;
using melveLia.MedullaClr.MediaClr.FormControls;

using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using melveLia.MercalliUI;


namespace ProdrenalinApplication
{
  public partial class FormProdrenalin: KryptonForm
    {

    #region Private

    /// <summary>
    /// Inside this class the name refers to this field, not to the inherited Control.Disposing
    /// property, which it hides. It starts false and is set to true only by PrvDispose.
    /// </summary>
    private bool Disposing = false;
    /// <summary>
    /// The initializer gives true, but the constructor sets it to false as its first step and back
    /// to true as its last. Any code that reads it while the constructor body runs therefore sees
    /// false. It ends true only if every constructor step returns without throwing.
    /// </summary>
    private bool Initialized = true;
    private bool GpuCheched = false;
    /// <summary>
    /// This initial text is overwritten near the end of the constructor with
    /// ribbonMediaTranscodeUIGrear.PublicAppName, so it only applies until then.
    /// </summary>
    private string AppTitle = "Fabrikam";
    /// <summary>
    /// Both counters start at zero, and nothing in the constructor changes them.
    /// </summary>
    private int DisableNotifyCount = 0;
    private int DisableUpdateTimerCount = 0;
    /// <summary>
    /// Field initializers run before the constructor body, so this localizer already exists when
    /// InitializeComponent and InitializeLocalizer run.
    /// </summary>
    private TextLocalizer Localizer = new TextLocalizer();
    /// <summary>
    /// These three fields start with no overlay control, the update flag already set, and the
    /// overlay type None.
    /// </summary>
    private Control mFrameViewOverlayControl = null;
    private bool Need_UpdateFrameViewOverlay = true;
    private OverlayControlType OverlayControl = OverlayControlType.None;

    /// <summary>
    /// Neither wait-cursor span has an initializer or an access modifier, so both are private and
    /// null until assigned.
    /// </summary>
    WaitCursorSpan MediaServiceWaitObject;
    WaitCursorSpan MercalliMediaServiceWaitObject;

    #endregion

    #region Components

    /// <summary>
    /// None of the component fields has an initializer, so each is null until assigned. The
    /// constructor reads them only after InitializeComponent has returned.
    /// </summary>
    private ComponentFactory.Krypton.Ribbon.KryptonRibbon kryptonRibbon;
    private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel;
    private melveLia.MedullaClr.MediaClr.Service.MediaBinComponent sourceMediaBin;
    private melveLia.MedullaClr.MediaClr.Service.MediaPropertyComponent mediaProperty;
    private melveLia.MedullaClr.MediaClr.Service.MediaServiceComponent mediaService;
    private melveLia.MedullaClr.MediaClr.Service.MediaBinComponent targetMediaBin;
    private melveLia.MedullaClr.MediaClr.Service.MediaPlaybackComponent mediaPlayback;
    private melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent mediaTranscodeService;
    private melveLia.MedullaClr.MediaClr.Service.MediaExportBinServiceComponent mediaExportBinService;
    /// <summary>
    /// The constructor sets PublicAppName on this component in forensic mode and calls BasicSetup
    /// on it in both modes. AppTitle is then copied from PublicAppName, so this component supplies
    /// the window's application name.
    /// </summary>
    private melveLia.MedullaClr.MediaClr.Krypton.RibbonMediaTranscodeUIGrearComponent ribbonMediaTranscodeUIGrear;
    private ComponentFactory.Krypton.Workspace.KryptonWorkspace kryptonWorkspace;
    private ComponentFactory.Krypton.Workspace.KryptonWorkspaceSequence kryptonWorkspaceSequence1;
    private ComponentFactory.Krypton.Workspace.KryptonWorkspaceSequence kryptonWorkspaceSequence2;
    private ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell kryptonWorkspaceCell1;
    private ComponentFactory.Krypton.Navigator.KryptonPage viewerPage;
    private ComponentFactory.Krypton.Navigator.KryptonPage sourceMediaBinPage;
    private ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell kryptonWorkspaceCell3;
    private ComponentFactory.Krypton.Navigator.KryptonPage settingsMediaPage;
    private ComponentFactory.Krypton.Navigator.KryptonPage kryptonPage2;
    private ComponentFactory.Krypton.Navigator.KryptonPage kryptonPage4;
    private ComponentFactory.Krypton.Navigator.KryptonPage kryptonPage6;
    private ComponentFactory.Krypton.Navigator.KryptonPage targetMediaBinPage;
    private ComponentFactory.Krypton.Navigator.KryptonPage infoMediaPage;
    private ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell kryptonWorkspaceCell2;
    private ComponentFactory.Krypton.Navigator.KryptonPage kryptonPage1;
    private ComponentFactory.Krypton.Navigator.KryptonPage kryptonPage3;
    private ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell kryptonWorkspaceCell4;
    private ComponentFactory.Krypton.Navigator.KryptonPage kryptonPage5;
    private ComponentFactory.Krypton.Navigator.KryptonPage kryptonPage7;
    private melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewControl sourceMediaBinListView;
    private melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewControl targetMediaBinListView;
    private ComponentFactory.Krypton.Toolkit.KryptonPanel infoMediaPanel;
    private melveLia.MedullaClr.MediaClr.Krypton.MediaInfoTableControl mediaInfoTable;
    private melveLia.MedullaClr.MediaClr.Krypton.MediaExportInfoTableControl mediaExportInfoTable;
    private melveLia.MedullaClr.MediaClr.FormControls.MediaBinTools sourceMediaBinTools;
    private ComponentFactory.Krypton.Toolkit.KryptonPanel timelinePanel;
    private melveLia.MedullaClr.MediaClr.Krypton.TimeCodeEditControl timeCodeEdit;
    private melveLia.MedullaClr.MediaClr.Krypton.PlayCtrlControl playCtrl;
    private ComponentFactory.Krypton.Toolkit.KryptonContextMenu exportSettingsContextMenu;
    private ComponentFactory.Krypton.Toolkit.KryptonSplitContainer editSplitContainer;
    private ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems exportSettingsContextMenuItems;
    private System.Windows.Forms.HelpProvider helpProvider;
    /// <summary>
    /// ProjectFileDialogFilter is built in the constructor from a localized label plus an extension
    /// pattern that depends on the mode.
    /// </summary>
    private melveLia.pProject.ProjectManagerComponent projectManager;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonTab startRibbonTab;
    private System.Windows.Forms.Timer updateTimer;
    private melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.MercalliProjectServiceComponent mercalliProjectService;
    /// <summary>
    /// The constructor gives this service mode-specific source and target decoration images, and
    /// later sets its default profile, its rolling-shutter mode and its camera smoothing state.
    /// </summary>
    private melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.MercalliMediaServiceComponent mercalliMediaService;
    private melveLia.MercalliUI.TimeRulerControl timeRuler;
    private melveLia.MedullaClr.MediaClr.Krypton.RangeButtonControl clipRangeButton;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup kryptonRibbonGroup1;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple kryptonRibbonGroupTriple1;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton openMediaRibbonGroupButton;
    private melveLia.MedullaClr.MediaClr.FormControls.MediaTranscodeProgressComponent mediaTranscodeProgress;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonContext exportRibbonContext;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonTab exportRibbonTab;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup kryptonRibbonGroup2;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple kryptonRibbonGroupTriple2;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton exportStartRibbonGroupButton;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup kryptonRibbonGroup3;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines kryptonRibbonGroupLines1;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox exportIntoDirRibbonGroupCheckBox;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupComboBox exportPathRibbonGroupComboBox;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple kryptonRibbonGroupTriple3;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox exportCombineRibbonGroupCheckBox;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator1;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple kryptonRibbonGroupTriple4;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton exportSetupRibbonGroupButton;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup cameraRibbonGroup;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines kryptonRibbonGroupLines2;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCustomControl cameraRibbonGroupCustomControl;
    private melveLia.MercalliUI.GroupOptionStabilizeCompactControl groupOptionProfileAndRS;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup kryptonRibbonGroup5;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines kryptonRibbonGroupLines3;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton viewResultRibbonGroupButton;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton viewSourceRibbonGroupButton;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton viewHrzSplitRibbonGroupButton;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton viewVrtSplitRibbonGroupButton;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator3;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines kryptonRibbonGroupLines4;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCluster rotateRibbonGroupCluster;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton ccd90RibbonGroupClusterButton;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton cd90RibbonGroupClusterButton;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup kryptonRibbonGroup6;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines kryptonRibbonGroupLines5;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton exportViewResultRibbonGroupButton;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton exportViewHrzSplitRibbonGroupButton;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton exportViewVrtSplitRibbonGroupButton;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines kryptonRibbonGroupLines6;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton clearMediaBinRibbonGroupButton;
    /// <summary>
    /// This control's FrameView is handed to both frameViewOptionMenu and videoScopeView, so all
    /// three act on one frame view object.
    /// </summary>
    private melveLia.MercalliUI.DeshakeViewFrameControl frameView;
    /// <summary>
    /// The constructor assigns ProductID, ProductName, ProductVersion1000 and RegistryPath here in
    /// both branches of the mode check.
    /// </summary>
    private melveLia.MedullaClr.PAV2ServiceComponentClr paV2Service;
    private melveLia.pApplication.ApplicationServiceComponent applicationService;
    private EffectSettingsControl effectSettings;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton sceneDetectionRibbonGroupButton;
    private ComponentFactory.Krypton.Workspace.KryptonWorkspaceSequence kryptonWorkspaceSequence3;
    private ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell kryptonWorkspaceCell5;
    private ComponentFactory.Krypton.Navigator.KryptonPage videoScopePage;
    private ComponentFactory.Krypton.Navigator.KryptonPage kryptonPage9;
    private melveLia.MedullaClr.MediaClr.FormControls.VideoScopeViewControl videoScopeView;
    private melveLia.MedullaClr.MedullaValueTreeComponentClr presetValues;
    private melveLia.MedullaClr.MediaClr.Krypton.PresetValueTreeService presetService;
    private ComponentFactory.Krypton.Workspace.KryptonWorkspaceSequence kryptonWorkspaceSequence4;
    private ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell kryptonWorkspaceCell6;
    private ComponentFactory.Krypton.Navigator.KryptonPage kryptonPage8;
    private ComponentFactory.Krypton.Navigator.KryptonPage kryptonPage10;
    private melveLia.MedullaClr.MediaClr.Krypton.ValueTreeView presetTreeView;
    private ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem newProjectContextMenuItem;
    private ComponentFactory.Krypton.Toolkit.KryptonContextMenuSeparator kryptonContextMenuSeparator1;
    private ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem openProjectContextMenuItem;
    private ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem appendProjectContextMenuItem;
    private ComponentFactory.Krypton.Toolkit.KryptonContextMenuSeparator kryptonContextMenuSeparator2;
    private ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem saveProjectContextMenuItem;
    private ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem saveProjectAsContextMenuItem;
    private ComponentFactory.Krypton.Navigator.KryptonPage sourceIconMediaBinPage;
    private ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell kryptonWorkspaceCell7;
    private ComponentFactory.Krypton.Navigator.KryptonPage kryptonPage11;
    private melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewControl sourceIconMediaBinListView;
    private ComponentFactory.Krypton.Workspace.KryptonWorkspaceSequence kryptonWorkspaceSequence5;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator4;
    private System.Windows.Forms.TableLayoutPanel editTableLayoutPanel;
    private System.Windows.Forms.TableLayoutPanel editToolTableLayoutPanel;
    private ComponentFactory.Krypton.Toolkit.KryptonButton cutAndAddClipButton;
    private melveLia.MedullaClr.MediaClr.Krypton.MediaBinService mediaBinService;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator6;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple kryptonRibbonGroupTriple5;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup exportSetupRibbonGroup;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox exportKeepFileDateRibbonGroupCheckBox;
    private ComponentFactory.Krypton.Ribbon.ButtonSpecAppMenu settingsButtonSpecAppMenu;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup enhancementRibbon;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple kryptonRibbonGroupTriple6;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton enhancerStdRibbonGroupButton;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple kryptonRibbonGroupTriple7;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton enhancerStrongRibbonGroupButton;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton enhancerDisableRibbonGroupButton;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple kryptonRibbonGroupTriple8;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton snapShotRibbonGroupButton;
    private melveLia.MedullaClr.MediaClr.FormControls.FrameViewOptionMenuComponent frameViewOptionMenu;
    private melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent mediaAnalyseTranscodeService;
    private melveLia.MedullaClr.MediaClr.FormControls.MediaTranscodeProgressComponent mediaAnalyseTranscodeProgress;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton analyseAllRibbonGroupButton;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup toolsRibbonGroup;
    private melveLia.MedullaClr.MediaClr.FormControls.TimelineRulerServiceComponent timelineRulerService;
    private ComponentFactory.Krypton.Toolkit.KryptonCheckButton trimmingCheckButton;
    private System.Windows.Forms.TableLayoutPanel timelineTableLayoutPanel;
    private melveLia.MedullaClr.MediaClr.Krypton.TimeRulerHrzScrollbar timeRulerHrzScrollbar;
    private melveLia.MedullaClr.MediaClr.Service.AppKeysComponent appKeys;
    private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
    private melveLia.MedullaClr.MedullaUndoServiceComponentClr medullaUndoService;
    private melveLia.MercalliUI.MercalliToolbar mercalliToolbar1;
    private melveLia.MedullaClr.UpdateCheckComponentClr updateCheck;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple kryptonRibbonGroupTriple9;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton InstantMagnifierRibbonGroupButton;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple forensicViewRibbonGroupTriple;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton superLoupeRibbonGroupButton;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator forensicViewRibbonGroupSeparator;
    private melveLia.MedullaClr.MediaClr.FormControls.MediaBinTools targetMediaBinTools;
    private melveLia.MedullaClr.MediaClr.Service.MediaClipUploadComponent mediaClipUpload;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup publicationRibbonGroup;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines publicationRibbonGroupLines;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton youtubeRibbonGroupButton;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple kryptonRibbonGroupTriple10;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton startUploadRibbonGroupButton;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator2;
    private ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox autoUploadRibbonGroupCheckBox;
    private ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell kryptonWorkspaceCell8;
    private ComponentFactory.Krypton.Navigator.KryptonPage inputDevicePage;
    private ComponentFactory.Krypton.Navigator.KryptonPage kryptonPage13;
    private melveLia.MedullaClr.MediaClr.Krypton.JoystickDeviceMediaSpeedInfoControl joystickDeviceMediaSpeedInfo;
    private melveLia.MedullaClr.MediaClr.Service.MediaInputDeviceComponent mediaInputDevice;
    private melveLia.MedullaClr.MediaClr.Service.MediaPrintComponent mediaPrint;
    private ComponentFactory.Krypton.Toolkit.KryptonContextMenuSeparator kryptonContextMenuSeparator3;
    private ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem printDialogContextMenuItem;
    private ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem printPreviewContextMenuItem;

    #endregion

    #region Construction

    /// <summary>
    /// Order matters here. Designer components are built first, then the mode-specific values, then
    /// shared setup, initializers, the default project, wiring, captions and defaults. The
    /// Initialized flag brackets the whole sequence.
    /// </summary>
    public FormProdrenalin()
      {
      // This is cleared before InitializeComponent, so the flag reads false while the designer
      // components are created and wired.
      Initialized = false;

      // Every component field is null until this call returns, so no statement that touches a
      // component may be placed above it.
      InitializeComponent();

      // custom setups for special builds (forensic professional etc)

      if (Program.ForensicMode == true)
        {
        // titles
        melveLia.MedullaClr.MediaClr.Krypton.FormAbout.AssemblyTitle = "FabrikamForensic";
        // FormAbout.AssemblyTitle and AssemblyProduct are set through the type name, so they are
        // static. Changing them affects every later reader in the process, not just this form.
        melveLia.MedullaClr.MediaClr.Krypton.FormAbout.AssemblyProduct = "Fabrikam Forensic";
        // This must follow the AssemblyProduct assignment above, because it copies the value that
        // has just been set. In forensic mode, this is also the value that AppTitle later
        // receives.
        ribbonMediaTranscodeUIGrear.PublicAppName = melveLia.MedullaClr.MediaClr.Krypton.FormAbout.AssemblyProduct;
        // deco
        mercalliMediaService.SourceDecoImage = ProdrenalinApplication.Properties.Resources.MelveLiaDisabled;
        // The forensic branch uses the MelveLia image pair for the source and target decoration.
        mercalliMediaService.TargetDecoImage = ProdrenalinApplication.Properties.Resources.MelveLiaEnabled;
        // export tryout filename
        mediaAnalyseTranscodeService.TryoutFileNameExtension = "forensic";
        // project file dialog files
        projectManager.ProjectFileDialogFilter = Localize.Standard_Project_6579A3CF10694AB8AF7183CF3841A230 + "|*.forensic";
        // product id & version for paV2Service
        paV2Service.ProductID = 6;
        // These four paV2Service assignments are identical to those in the else branch, so
        // paV2Service ends with the same settings in both modes.
        paV2Service.ProductName = "prodrenalinSAL";
        paV2Service.ProductVersion1000 = 2000;
        paV2Service.RegistryPath = "Software\\melveLia\\ProDrenalin\\2.0";
        }
      else
        {
        // export tryout filename
        mediaAnalyseTranscodeService.TryoutFileNameExtension = "prodrenalin";
        // project file dialog files
        projectManager.ProjectFileDialogFilter = Localize.Standard_Project_6579A3CF10694AB8AF7183CF3841A230 + "|*.prodrenalin";
        // deco
        mercalliMediaService.SourceDecoImage = ProdrenalinApplication.Properties.Resources.AppDisabled;
        // The non-forensic branch uses the App images. The forensic branch uses the MelveLia images
        // for the same two properties.
        mercalliMediaService.TargetDecoImage = ProdrenalinApplication.Properties.Resources.AppEnabled;
        // product id & version for paV2Service
        paV2Service.ProductID = 6;
        // These values match the forensic branch exactly, so changing them in only one branch
        // would make the two modes differ.
        paV2Service.ProductName = "prodrenalinSAL";
        paV2Service.ProductVersion1000 = 2000;
        paV2Service.RegistryPath = "Software\\melveLia\\ProDrenalin\\2.0";
        }

      // custom setups 

        ribbonMediaTranscodeUIGrear.BasicSetup();
        // This line is read after BasicSetup, so AppTitle takes whatever PublicAppName holds at
        // that point. In forensic mode that is the forensic AssemblyProduct set above; otherwise
        // it is the component's existing value.
        AppTitle = ribbonMediaTranscodeUIGrear.PublicAppName;

      // unlock

      melveLia.MedullaClr.MediaClr.Krypton.FormUnlock.OfflineProductName = melveLia.MedullaClr.MediaClr.Krypton.FormAbout.AssemblyTitle;
      // The line above copies the static AssemblyTitle, which the forensic branch replaced, so the
      // offline unlock name follows the mode. Both unlock settings are static and apply
      // process-wide.
      melveLia.MedullaClr.MediaClr.Krypton.FormUnlock.OfflineSupported = true;

      // init all

      InitializeRibbonExtraButtons();
      // These initializers run after the mode-specific properties and BasicSetup have been
      // applied, and before the default project is created.
      InitializeDisplayButtons();
      InitializeLocalizer();

      // projects
      
      CreateDefaultProject();

      // FrameView view overlay control
      frameViewOptionMenu.FrameView = frameView.FrameView;
      // The option menu and the video scope both receive frameView.FrameView, so they share the
      // frame view that the main viewer control exposes.
      videoScopeView.TriggerFrameView = frameView.FrameView;

      // localization

      // ribbon buttons

      kryptonRibbon.RibbonAppButton.AppButtonText = Localize.Standard_Project_6579A3CF10694AB8AF7183CF3841A230;

      // The start-tab and export-tab view-mode groups share one localized title key, so changing
      // that key retitles both groups.
      kryptonRibbonGroup5.TextLine1 = Localize.Title_ViewMode_C132DBAB88844B24A750E26902D98786;
      kryptonRibbonGroup6.TextLine1 = Localize.Title_ViewMode_C132DBAB88844B24A750E26902D98786;
      // The media bin ribbon group and the icon media bin page use the same localized title.
      kryptonRibbonGroup1.TextLine1 = Localize.Title_MediaBin_FF358E8E9DAC4F2C9541E213EE7EE090;
      sourceIconMediaBinPage.Text = Localize.Title_MediaBin_FF358E8E9DAC4F2C9541E213EE7EE090;
      cameraRibbonGroup.TextLine1 = Localize.Title_Camera_5F4B0E615D534247AF8F851E7FB61B70;
      exportSetupRibbonGroupButton.TextLine1 = Localize.Title_Setup_A5FD194BDA6F451A8676689EB4E9F9D5;

      // The export ribbon context and the export tab share one localized string, so the context
      // title and the tab text always match.
      exportRibbonContext.ContextTitle = Localize.Ribbon_Export_EE10F5E582424723B7394877C93C7366;
      startRibbonTab.Text = Localize.Ribbon_Start_32A47C07C8954B778F499E331D8CC44B;
      exportRibbonTab.Text = Localize.Ribbon_Export_EE10F5E582424723B7394877C93C7366;

      // Each view button on the start tab has a twin on the export tab, and both get the same
      // localized text. The result, horizontal compare and vertical compare pairs follow this
      // pattern; the source-view button has no export twin here.
      viewResultRibbonGroupButton.TextLine1 = Localize.Button_ViewResult_A4FB86D228084A72BE3BD33AB94A8355;
      exportViewResultRibbonGroupButton.TextLine1 = Localize.Button_ViewResult_A4FB86D228084A72BE3BD33AB94A8355;
      viewSourceRibbonGroupButton.TextLine1 = Localize.Button_ViewSource_91738D2011B74C6EA696F722140DA153;
      viewHrzSplitRibbonGroupButton.TextLine1 = Localize.Button_ViewHorizontalCompare_125D495762464C8C88BE36A505EE7C29;
      exportViewHrzSplitRibbonGroupButton.TextLine1 = Localize.Button_ViewHorizontalCompare_125D495762464C8C88BE36A505EE7C29;
      viewVrtSplitRibbonGroupButton.TextLine1 = Localize.Button_ViewVerticalCompare_541B3B273C834D7297C8E3CC10F900D9;
      exportViewVrtSplitRibbonGroupButton.TextLine1 = Localize.Button_ViewVerticalCompare_541B3B273C834D7297C8E3CC10F900D9;

      kryptonRibbonGroup3.TextLine1 = Localize.Title_Settings_EFF8F7F4404C48188C82016167BEC914;

      // The analyze-all button gets its caption and its tooltip from two separate localized keys.
      analyseAllRibbonGroupButton.TextLine1 = Localize.Button_AnalyzeAllMedia_9728938DCA9B41FDA5A397BCA13ADDE4;
      analyseAllRibbonGroupButton.ToolTipBody = Localize.ToolTip_AnalyzeAllCheckedMedia_4D4BD750C06E4D9AB542B041D526C105;

      // The two rotate cluster buttons get only tooltip text here and no caption.
      ccd90RibbonGroupClusterButton.ToolTipBody = Localize.ToolTip_Rotate90CCW_362EF02E16874E11A483960F45478D8C;
      cd90RibbonGroupClusterButton.ToolTipBody = Localize.ToolTip_Rotate90CW_DB8B95F468AA46FDBC73B0F646716BAD;

      // These assignments caption the workspace pages for presets, histogram, effects, information
      // and input device.
      kryptonPage8.Text = Localize.Standard_Presets_F8BF455BCDED4B7A925DF6C37B4186E7;
      videoScopePage.Text = Localize.Standard_Histogram_46441B742C0748DC903EACEEB1AAD3D6;
      settingsMediaPage.Text = Localize.Standard_Effects_AD78B756754F41FEAAAF8EDBECBE3ADC;
      infoMediaPage.Text = Localize.Standard_Information_48E4A228109549079B216C24235CDBCB;
      inputDevicePage.Text = Localize.Standard_InputDevice_AA0D180C082841DEB482CE1C4B36C479;

      // The source and target media bin pages get separate localized titles, so the two bins can
      // be told apart in the workspace.
      sourceMediaBinPage.Text = Localize.Standard_SourceMedia_C29D1A5AACA34F088AAAE66367DCFD30;
      targetMediaBinPage.Text = Localize.Standard_TargetMedia_3A3537D76BD54BD591614CBB0B7617F8;

      exportSetupRibbonGroup.TextLine1 = Localize.Standard_Options_0C7662A76D984FFDB70957861DB1B028;

      toolsRibbonGroup.TextLine1 = Localize.Standard_Tools_4228E5758EB445AB96855695B8A201A1;
      // The snapshot, enhancer, magnifier and image-details buttons each get a caption and a
      // tooltip from paired keys.
      snapShotRibbonGroupButton.TextLine1 = Localize.Button_Snapshot_F91DE3AD6DE24A7CB14BA24810032007;
      snapShotRibbonGroupButton.ToolTipBody = Localize.ToolTip_Snapshot_5E271F10D78340FEAD26F6F61E9EA5BB;
      enhancementRibbon.TextLine1 = Localize.Standard_ColorEnhancers_61482708B28D41F98B936260494D8B8B;
      enhancerStdRibbonGroupButton.TextLine1 = Localize.Button_Activate_8DEA67D1E4464A17A44699485EC8EA31;
      enhancerStdRibbonGroupButton.ToolTipBody = Localize.ToolTip_ActivateColorEnhancer_125DBE9F593D40D8B049CCC3CE82B6D5;
      enhancerStrongRibbonGroupButton.TextLine1 = Localize.Button_Intensive_279E5FF38E194AB68C8C182D0AFD5C8B;
      enhancerStrongRibbonGroupButton.ToolTipBody = Localize.ToolTip_ActivateStrongerColorEnhancer_AFC0C39B0CC14DC1827BAF406F660B05;
      enhancerDisableRibbonGroupButton.TextLine1 = Localize.Button_Deactivate_98C93815431841B9A456FA72C997ADE7;
      enhancerDisableRibbonGroupButton.ToolTipBody = Localize.ToolTip_DeactivateColorEnhancer_D1118BE7147C481683D92BD314B31AAB;

      // This text is shown by the settings app-menu button spec in the ribbon.
      settingsButtonSpecAppMenu.Text = Localize.Standard_ProjectSettings_37C81F9F1B0649D1AC555DF592153337;

      InstantMagnifierRibbonGroupButton.TextLine1 = Localize.Button_Magnifier_11228E5F772340E68FB1A7B497941D9C;
      InstantMagnifierRibbonGroupButton.ToolTipBody = Localize.ToolTip_Magnifier_8811298116A54BCFA6A50D8C0CCE5202;
      superLoupeRibbonGroupButton.TextLine1 = Localize.Button_ImageDetails_403BCE0BF239448797AC1D0A7B9381D0;
      superLoupeRibbonGroupButton.ToolTipBody = Localize.ToolTip_ImageDetails_E542F82F85AE435A8873F3325284E8FC;

      // The share-media group gets only its title here; its buttons receive no text in this
      // constructor.
      publicationRibbonGroup.TextLine1 = Localize.Title_ShareMedia_BF5C563E3DAB4554B37FB4298AD22A3F;



      // set defaults

      mercalliMediaService.SetDefaultProfile(MercalliParam.Profile_SmartUniversal);
      // The stabilization defaults are applied after all UI setup and just before Initialized is
      // set. The default profile and the rolling-shutter mode are both chosen from MercalliParam
      // constants.
      mercalliMediaService.SetDefaultRollingShutterMode(MercalliParam.RollingShutter_RS);
      // Camera smoothing starts disabled in both modes.
      mercalliMediaService.SetCameraSmoothEnabled(false);



      // This is the last statement, so Initialized becomes true only after every earlier step has
      // run without throwing.
      Initialized = true;
      }


    /// <summary>
    /// This only raises the Disposing field and releases nothing itself. Nothing shown ever sets
    /// the field back to false, so the change is one-way.
    /// </summary>
    private void PrvDispose()
      { 
      Disposing = true;
      }

    #endregion
    
    }
}
