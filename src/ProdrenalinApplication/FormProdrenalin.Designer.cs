using System;
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;

using melveLia.Medulla.SDK;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;

using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.MediaClr.FormControls;
using melveLia.MedullaClr.MediaClr.Krypton;

using melveLia.pProject;



using melveLia.UI.Controls;
using melveLia.UI.Controls.ZoomSlider;

using melveLia.MercalliUI;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Workspace;
using ComponentFactory.Krypton.Ribbon;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ProdrenalinApplication
{
    public partial class FormProdrenalin : KryptonForm
    {
        StatusStrip statusStrip;
        /// <summary>
        /// The slider's range is 0.1 to 10.0, because scale 1 in the decimal bits divides 1 and 100
        /// by ten, and it starts at 1.
        /// </summary>
        ToolStripZoomSlider toolStripZoomSlider;
        ToolStrip presetToolStrip;
        ToolStripButton newPresetToolStripButton;
        ToolStripButton presetDeleteToolStripButton;
        ToolStripSeparator toolStripSeparator1;
        ToolStripButton newPresetFolderToolStripButton;
        ToolStripStatusLabel springToolStripStatusLabel;

        /// <summary>
        /// These labels are filled by ribbonMediaTranscodeUIGrear: 1 video format, 2 rate, 3 field
        /// order, 4 duration, 5 range. Reordering the strip moves the fields.
        /// </summary>
        ToolStripStatusLabel toolStripStatusLabel3;
        ToolStripStatusLabel toolStripStatusLabel2;
        ToolStripStatusLabel toolStripStatusLabel1;
        ToolStripStatusLabel toolStripStatusLabel5;
        ToolStripStatusLabel toolStripStatusLabel4;
        KryptonPalette stylePalette;
        private System.ComponentModel.IContainer components;
        private KryptonManager kryptonManager;

        /// <summary>
        /// Every service is wired to the others between BeginInit and EndInit, so cross-references
        /// are set before any component finishes initialising.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProdrenalin));
            this.kryptonManager = new ComponentFactory.Krypton.Toolkit.KryptonManager(this.components);
            this.stylePalette = new ComponentFactory.Krypton.Toolkit.KryptonPalette(this.components);
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.springToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripZoomSlider = new melveLia.UI.Controls.ZoomSlider.ToolStripZoomSlider();
            this.kryptonRibbon = new ComponentFactory.Krypton.Ribbon.KryptonRibbon();
            this.newProjectContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuSeparator1 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuSeparator();
            this.openProjectContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.appendProjectContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuSeparator2 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuSeparator();
            this.saveProjectContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.saveProjectAsContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.kryptonContextMenuSeparator3 = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuSeparator();
            this.printDialogContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.printPreviewContextMenuItem = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItem();
            this.settingsButtonSpecAppMenu = new ComponentFactory.Krypton.Ribbon.ButtonSpecAppMenu();
            this.exportRibbonContext = new ComponentFactory.Krypton.Ribbon.KryptonRibbonContext();
            this.startRibbonTab = new ComponentFactory.Krypton.Ribbon.KryptonRibbonTab();
            this.kryptonRibbonGroup1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroupTriple1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.openMediaRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonRibbonGroupSeparator4 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator();
            this.kryptonRibbonGroupLines6 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
            this.clearMediaBinRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.sceneDetectionRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.cameraRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroupLines2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
            this.cameraRibbonGroupCustomControl = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCustomControl();
            this.groupOptionProfileAndRS = new melveLia.MercalliUI.GroupOptionStabilizeCompactControl();
            this.mercalliMediaService = new melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.MercalliMediaServiceComponent(this.components);
            this.mediaExportBinService = new melveLia.MedullaClr.MediaClr.Service.MediaExportBinServiceComponent(this.components);
            this.sourceMediaBin = new melveLia.MedullaClr.MediaClr.Service.MediaBinComponent(this.components);
            this.mediaProperty = new melveLia.MedullaClr.MediaClr.Service.MediaPropertyComponent(this.components);
            this.mediaService = new melveLia.MedullaClr.MediaClr.Service.MediaServiceComponent(this.components);
            this.projectManager = new melveLia.pProject.ProjectManagerComponent(this.components);
            this.targetMediaBin = new melveLia.MedullaClr.MediaClr.Service.MediaBinComponent(this.components);
            this.mediaPlayback = new melveLia.MedullaClr.MediaClr.Service.MediaPlaybackComponent(this.components);
            this.mercalliProjectService = new melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.MercalliProjectServiceComponent(this.components);
            this.sourceMediaBinListView = new melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewControl();
            this.sourceIconMediaBinListView = new melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewControl();
            this.medullaUndoService = new melveLia.MedullaClr.MedullaUndoServiceComponentClr(this.components);
            this.enhancementRibbon = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroupTriple6 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.enhancerStdRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonRibbonGroupTriple7 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.enhancerStrongRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.enhancerDisableRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.toolsRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroupTriple8 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.snapShotRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.analyseAllRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonRibbonGroupTriple9 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.InstantMagnifierRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonRibbonGroup5 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.forensicViewRibbonGroupTriple = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.superLoupeRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.forensicViewRibbonGroupSeparator = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator();
            this.kryptonRibbonGroupLines3 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
            this.viewResultRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.viewSourceRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.viewHrzSplitRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.viewVrtSplitRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonRibbonGroupSeparator3 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator();
            this.kryptonRibbonGroupLines4 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
            this.rotateRibbonGroupCluster = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCluster();
            this.ccd90RibbonGroupClusterButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
            this.cd90RibbonGroupClusterButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupClusterButton();
            this.exportRibbonTab = new ComponentFactory.Krypton.Ribbon.KryptonRibbonTab();
            this.kryptonRibbonGroup2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroupTriple2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.exportStartRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonRibbonGroup3 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroupTriple3 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.exportCombineRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
            this.kryptonRibbonGroupSeparator1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator();
            this.kryptonRibbonGroupLines1 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
            this.exportIntoDirRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
            this.exportPathRibbonGroupComboBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupComboBox();
            this.exportSetupRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroupTriple5 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.exportKeepFileDateRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
            this.kryptonRibbonGroupSeparator6 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator();
            this.kryptonRibbonGroupTriple4 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.exportSetupRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.exportSettingsContextMenu = new ComponentFactory.Krypton.Toolkit.KryptonContextMenu(this.components);
            this.exportSettingsContextMenuItems = new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItems();
            this.kryptonRibbonGroup6 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroupLines5 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
            this.exportViewResultRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.exportViewHrzSplitRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.exportViewVrtSplitRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.publicationRibbonGroup = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup();
            this.kryptonRibbonGroupTriple10 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupTriple();
            this.startUploadRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.autoUploadRibbonGroupCheckBox = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox();
            this.kryptonRibbonGroupSeparator2 = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupSeparator();
            this.publicationRibbonGroupLines = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupLines();
            this.youtubeRibbonGroupButton = new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupButton();
            this.kryptonPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.kryptonWorkspace = new ComponentFactory.Krypton.Workspace.KryptonWorkspace();
            this.kryptonWorkspaceSequence5 = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceSequence();
            this.kryptonWorkspaceSequence1 = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceSequence();
            this.kryptonWorkspaceSequence4 = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceSequence();
            this.kryptonWorkspaceCell8 = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell();
            this.inputDevicePage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.joystickDeviceMediaSpeedInfo = new melveLia.MedullaClr.MediaClr.Krypton.JoystickDeviceMediaSpeedInfoControl();
            this.mediaInputDevice = new melveLia.MedullaClr.MediaClr.Service.MediaInputDeviceComponent(this.components);
            this.kryptonWorkspaceCell6 = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell();
            this.kryptonPage8 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.presetTreeView = new melveLia.MedullaClr.MediaClr.Krypton.ValueTreeView();
            this.presetValues = new melveLia.MedullaClr.MedullaValueTreeComponentClr(this.components);
            this.mercalliToolbar1 = new melveLia.MercalliUI.MercalliToolbar();
            this.presetToolStrip = new System.Windows.Forms.ToolStrip();
            this.newPresetToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.presetDeleteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.newPresetFolderToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.kryptonWorkspaceSequence2 = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceSequence();
            this.kryptonWorkspaceCell1 = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell();
            this.viewerPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.editSplitContainer = new ComponentFactory.Krypton.Toolkit.KryptonSplitContainer();
            this.frameView = new melveLia.MercalliUI.DeshakeViewFrameControl();
            this.timelinePanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.editTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.timeCodeEdit = new melveLia.MedullaClr.MediaClr.Krypton.TimeCodeEditControl();
            this.playCtrl = new melveLia.MedullaClr.MediaClr.Krypton.PlayCtrlControl();
            this.editToolTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.clipRangeButton = new melveLia.MedullaClr.MediaClr.Krypton.RangeButtonControl();
            this.cutAndAddClipButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.trimmingCheckButton = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            this.timelineTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.timeRuler = new melveLia.MercalliUI.TimeRulerControl();
            this.timeRulerHrzScrollbar = new melveLia.MedullaClr.MediaClr.Krypton.TimeRulerHrzScrollbar();
            this.timelineRulerService = new melveLia.MedullaClr.MediaClr.FormControls.TimelineRulerServiceComponent(this.components);
            this.appKeys = new melveLia.MedullaClr.MediaClr.Service.AppKeysComponent(this.components);
            this.kryptonWorkspaceSequence3 = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceSequence();
            this.kryptonWorkspaceCell5 = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell();
            this.videoScopePage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.videoScopeView = new melveLia.MedullaClr.MediaClr.FormControls.VideoScopeViewControl();
            this.kryptonWorkspaceCell3 = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell();
            this.settingsMediaPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.effectSettings = new EffectSettingsControl();
            this.infoMediaPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.infoMediaPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.mediaExportInfoTable = new melveLia.MedullaClr.MediaClr.Krypton.MediaExportInfoTableControl();
            this.mediaTranscodeService = new melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent(this.components);
            this.mediaInfoTable = new melveLia.MedullaClr.MediaClr.Krypton.MediaInfoTableControl();
            this.sourceMediaBinPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.sourceMediaBinTools = new melveLia.MedullaClr.MediaClr.FormControls.MediaBinTools();
            this.targetMediaBinPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.targetMediaBinListView = new melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewControl();
            this.targetMediaBinTools = new melveLia.MedullaClr.MediaClr.FormControls.MediaBinTools();
            this.kryptonWorkspaceCell7 = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell();
            this.sourceIconMediaBinPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.ribbonMediaTranscodeUIGrear = new melveLia.MedullaClr.MediaClr.Krypton.RibbonMediaTranscodeUIGrearComponent(this.components);
            this.applicationService = new melveLia.pApplication.ApplicationServiceComponent(this.components);
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.mediaClipUpload = new melveLia.MedullaClr.MediaClr.Service.MediaClipUploadComponent(this.components);
            this.mediaTranscodeProgress = new melveLia.MedullaClr.MediaClr.FormControls.MediaTranscodeProgressComponent(this.components);
            this.updateCheck = new melveLia.MedullaClr.UpdateCheckComponentClr(this.components);
            this.kryptonPage2 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.kryptonPage4 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.kryptonPage6 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.kryptonWorkspaceCell2 = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell();
            this.kryptonPage1 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.kryptonPage3 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.kryptonWorkspaceCell4 = new ComponentFactory.Krypton.Workspace.KryptonWorkspaceCell();
            this.kryptonPage5 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.kryptonPage7 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.updateTimer = new System.Windows.Forms.Timer(this.components);
            this.paV2Service = new melveLia.MedullaClr.PAV2ServiceComponentClr(this.components);
            this.kryptonPage9 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.presetService = new melveLia.MedullaClr.MediaClr.Krypton.PresetValueTreeService(this.components);
            this.kryptonPage10 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.kryptonPage11 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.mediaBinService = new melveLia.MedullaClr.MediaClr.Krypton.MediaBinService(this.components);
            this.frameViewOptionMenu = new melveLia.MedullaClr.MediaClr.FormControls.FrameViewOptionMenuComponent(this.components);
            this.mediaAnalyseTranscodeService = new melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent(this.components);
            this.mediaAnalyseTranscodeProgress = new melveLia.MedullaClr.MediaClr.FormControls.MediaTranscodeProgressComponent(this.components);
            this.kryptonPage13 = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.mediaPrint = new melveLia.MedullaClr.MediaClr.Service.MediaPrintComponent(this.components);
            this.statusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonRibbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupOptionProfileAndRS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mercalliMediaService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaExportBinService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceMediaBin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaProperty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.targetMediaBin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mercalliProjectService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceMediaBinListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceIconMediaBinListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.medullaUndoService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).BeginInit();
            this.kryptonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonWorkspace)).BeginInit();
            this.kryptonWorkspace.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonWorkspaceCell8)).BeginInit();
            this.kryptonWorkspaceCell8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inputDevicePage)).BeginInit();
            this.inputDevicePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.joystickDeviceMediaSpeedInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaInputDevice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonWorkspaceCell6)).BeginInit();
            this.kryptonWorkspaceCell6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage8)).BeginInit();
            this.kryptonPage8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.presetTreeView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.presetValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mercalliToolbar1)).BeginInit();
            this.presetToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonWorkspaceCell1)).BeginInit();
            this.kryptonWorkspaceCell1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.viewerPage)).BeginInit();
            this.viewerPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editSplitContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editSplitContainer.Panel1)).BeginInit();
            this.editSplitContainer.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editSplitContainer.Panel2)).BeginInit();
            this.editSplitContainer.Panel2.SuspendLayout();
            this.editSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frameView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timelinePanel)).BeginInit();
            this.timelinePanel.SuspendLayout();
            this.editTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeCodeEdit)).BeginInit();
            this.editToolTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clipRangeButton)).BeginInit();
            this.timelineTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeRuler)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeRulerHrzScrollbar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timelineRulerService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.appKeys)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonWorkspaceCell5)).BeginInit();
            this.kryptonWorkspaceCell5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.videoScopePage)).BeginInit();
            this.videoScopePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.videoScopeView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonWorkspaceCell3)).BeginInit();
            this.kryptonWorkspaceCell3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.settingsMediaPage)).BeginInit();
            this.settingsMediaPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.effectSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoMediaPage)).BeginInit();
            this.infoMediaPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infoMediaPanel)).BeginInit();
            this.infoMediaPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mediaExportInfoTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaTranscodeService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaInfoTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceMediaBinPage)).BeginInit();
            this.sourceMediaBinPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sourceMediaBinTools)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.targetMediaBinPage)).BeginInit();
            this.targetMediaBinPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.targetMediaBinListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.targetMediaBinTools)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonWorkspaceCell7)).BeginInit();
            this.kryptonWorkspaceCell7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sourceIconMediaBinPage)).BeginInit();
            this.sourceIconMediaBinPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonMediaTranscodeUIGrear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaClipUpload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaTranscodeProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updateCheck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonWorkspaceCell2)).BeginInit();
            this.kryptonWorkspaceCell2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonWorkspaceCell4)).BeginInit();
            this.kryptonWorkspaceCell4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paV2Service)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.presetService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaBinService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frameViewOptionMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaAnalyseTranscodeService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaAnalyseTranscodeProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaPrint)).BeginInit();
            this.SuspendLayout();
            // 
            // kryptonManager
            // 
            this.kryptonManager.GlobalPalette = this.stylePalette;
            this.kryptonManager.GlobalPaletteMode = ComponentFactory.Krypton.Toolkit.PaletteModeManager.Custom;
            // 
            // stylePalette
            // 
            this.stylePalette.BasePaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2010Black;
            this.stylePalette.ButtonStyles.ButtonStandalone.StateDisabled.Back.Color1 = System.Drawing.Color.Transparent;
            this.stylePalette.ButtonStyles.ButtonStandalone.StateDisabled.Border.Color1 = System.Drawing.Color.DimGray;
            this.stylePalette.ButtonStyles.ButtonStandalone.StateDisabled.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.stylePalette.Common.StateDisabled.Back.Color1 = System.Drawing.Color.Silver;
            this.stylePalette.Common.StateDisabled.Border.Color1 = System.Drawing.Color.DarkGray;
            this.stylePalette.Common.StateDisabled.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.stylePalette.ContextMenu.StateCommon.ControlInner.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.stylePalette.ContextMenu.StateCommon.ControlOuter.Back.Color1 = System.Drawing.Color.Gray;
            this.stylePalette.ContextMenu.StateCommon.ControlOuter.Border.Color1 = System.Drawing.Color.Gray;
            this.stylePalette.ContextMenu.StateCommon.ControlOuter.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.stylePalette.ContextMenu.StateCommon.Heading.Back.Color1 = System.Drawing.Color.Gainsboro;
            this.stylePalette.ContextMenu.StateCommon.Heading.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.stylePalette.ContextMenu.StateCommon.Heading.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.stylePalette.ContextMenu.StateCommon.Heading.Content.ShortText.Color1 = System.Drawing.Color.Black;
            this.stylePalette.ContextMenu.StateCommon.Heading.Content.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.stylePalette.ContextMenu.StateCommon.ItemImageColumn.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(84)))), ((int)(((byte)(84)))));
            this.stylePalette.ContextMenu.StateCommon.ItemImageColumn.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.stylePalette.ContextMenu.StateCommon.ItemImageColumn.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.stylePalette.ContextMenu.StateCommon.ItemSplit.Back.Color1 = System.Drawing.Color.Gray;
            this.stylePalette.ContextMenu.StateCommon.ItemTextStandard.ShortText.Color1 = System.Drawing.Color.WhiteSmoke;
            this.stylePalette.ContextMenu.StateCommon.Separator.Back.Color1 = System.Drawing.Color.Gray;
            this.stylePalette.ContextMenu.StateCommon.Separator.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.stylePalette.ContextMenu.StateCommon.Separator.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.stylePalette.ContextMenu.StateDisabled.ItemTextAlternate.ShortText.Color1 = System.Drawing.Color.DimGray;
            this.stylePalette.ContextMenu.StateHighlight.ItemHighlight.Back.Color1 = System.Drawing.Color.DarkOrange;
            this.stylePalette.ContextMenu.StateHighlight.ItemSplit.Border.Color1 = System.Drawing.Color.Silver;
            this.stylePalette.ContextMenu.StateHighlight.ItemSplit.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.stylePalette.ContextMenu.StateNormal.ItemShortcutText.ShortText.Color1 = System.Drawing.Color.DarkGray;
            this.stylePalette.ContextMenu.StateNormal.ItemTextAlternate.ShortText.Color1 = System.Drawing.Color.DarkGray;
            this.stylePalette.ContextMenu.StateNormal.ItemTextStandard.ShortText.Color1 = System.Drawing.Color.WhiteSmoke;
            this.stylePalette.FormStyles.FormCommon.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.stylePalette.HeaderStyles.HeaderPrimary.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.stylePalette.HeaderStyles.HeaderPrimary.StateCommon.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.Solid;
            this.stylePalette.HeaderStyles.HeaderPrimary.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, 2, -1, 2);
            this.stylePalette.HeaderStyles.HeaderPrimary.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.Gainsboro;
            this.stylePalette.HeaderStyles.HeaderPrimary.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.stylePalette.HeaderStyles.HeaderSecondary.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.stylePalette.HeaderStyles.HeaderSecondary.StateCommon.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.Solid;
            this.stylePalette.HeaderStyles.HeaderSecondary.StateCommon.ButtonPadding = new System.Windows.Forms.Padding(12, -1, -1, -1);
            this.stylePalette.HeaderStyles.HeaderSecondary.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.Gainsboro;
            this.stylePalette.LabelStyles.LabelCaptionPanel.StateCommon.ShortText.Color1 = System.Drawing.Color.Silver;
            this.stylePalette.LabelStyles.LabelCaptionPanel.StateCommon.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.stylePalette.LabelStyles.LabelCustom1.StateNormal.ShortText.Color1 = System.Drawing.Color.Gold;
            this.stylePalette.LabelStyles.LabelNormalPanel.StateCommon.ShortText.Color1 = System.Drawing.Color.Gainsboro;
            this.stylePalette.Ribbon.RibbonGroupArea.StateCommon.BackColor3 = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(189)))), ((int)(((byte)(189)))));
            this.stylePalette.Ribbon.RibbonGroupArea.StateCommon.BackColor4 = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(189)))), ((int)(((byte)(189)))));
            this.stylePalette.Ribbon.RibbonGroupArea.StateCommon.BackColor5 = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(189)))), ((int)(((byte)(189)))));
            this.stylePalette.TabStyles.TabDockAutoHidden.StateNormal.Back.Color1 = System.Drawing.Color.Transparent;
            this.stylePalette.TabStyles.TabDockAutoHidden.StateSelected.Back.Color1 = System.Drawing.Color.Silver;
            this.stylePalette.TabStyles.TabDockAutoHidden.StateSelected.Back.Color2 = System.Drawing.Color.DarkGray;
            this.stylePalette.TabStyles.TabDockAutoHidden.StateSelected.Back.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.OneNote;
            this.stylePalette.ToolMenuStatus.StatusStrip.StatusStripText = System.Drawing.Color.LightGray;
            // 
            // statusStrip
            // 
            this.statusStrip.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel3,
            this.toolStripStatusLabel4,
            this.toolStripStatusLabel5,
            this.springToolStripStatusLabel,
            this.toolStripZoomSlider});
            this.statusStrip.Location = new System.Drawing.Point(0, 601);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            this.statusStrip.Size = new System.Drawing.Size(967, 22);
            this.statusStrip.TabIndex = 0;
            this.statusStrip.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(126, 17);
            this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(126, 17);
            this.toolStripStatusLabel2.Text = "toolStripStatusLabel2";
            // 
            // toolStripStatusLabel3
            // 
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(126, 17);
            this.toolStripStatusLabel3.Text = "toolStripStatusLabel3";
            // 
            // toolStripStatusLabel4
            // 
            this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
            this.toolStripStatusLabel4.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.toolStripStatusLabel4.Size = new System.Drawing.Size(126, 17);
            this.toolStripStatusLabel4.Text = "toolStripStatusLabel4";
            // 
            // toolStripStatusLabel5
            // 
            this.toolStripStatusLabel5.Name = "toolStripStatusLabel5";
            this.toolStripStatusLabel5.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.toolStripStatusLabel5.Size = new System.Drawing.Size(126, 17);
            this.toolStripStatusLabel5.Text = "toolStripStatusLabel5";
            // 
            // springToolStripStatusLabel
            // 
            this.springToolStripStatusLabel.AutoSize = false;
            this.springToolStripStatusLabel.Name = "springToolStripStatusLabel";
            this.springToolStripStatusLabel.Size = new System.Drawing.Size(142, 17);
            this.springToolStripStatusLabel.Spring = true;
            // 
            // toolStripZoomSlider
            // 
            this.toolStripZoomSlider.BackColor = System.Drawing.Color.Transparent;
            this.toolStripZoomSlider.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            65536});
            this.toolStripZoomSlider.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.toolStripZoomSlider.Name = "toolStripZoomSlider";
            this.toolStripZoomSlider.Size = new System.Drawing.Size(180, 20);
            this.toolStripZoomSlider.Text = "toolStripZoomSlider1";
            this.toolStripZoomSlider.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.toolStripZoomSlider.ValueChanged += new System.EventHandler(this.toolStripZoomSlider_ValueChanged);
            // 
            // kryptonRibbon
            // 
            this.kryptonRibbon.Name = "kryptonRibbon";
            this.kryptonRibbon.RibbonAppButton.AppButtonMenuItems.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.newProjectContextMenuItem,
            this.kryptonContextMenuSeparator1,
            this.openProjectContextMenuItem,
            this.appendProjectContextMenuItem,
            this.kryptonContextMenuSeparator2,
            this.saveProjectContextMenuItem,
            this.saveProjectAsContextMenuItem,
            this.kryptonContextMenuSeparator3,
            this.printDialogContextMenuItem,
            this.printPreviewContextMenuItem});
            this.kryptonRibbon.RibbonAppButton.AppButtonSpecs.AddRange(new ComponentFactory.Krypton.Ribbon.ButtonSpecAppMenu[] {
            this.settingsButtonSpecAppMenu});
            this.kryptonRibbon.RibbonAppButton.AppButtonText = "Project";
            this.kryptonRibbon.RibbonContexts.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonContext[] {
            this.exportRibbonContext});
            this.kryptonRibbon.RibbonTabs.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonTab[] {
            this.startRibbonTab,
            this.exportRibbonTab});
            this.kryptonRibbon.SelectedContext = "Export";
            this.kryptonRibbon.SelectedTab = this.startRibbonTab;
            this.kryptonRibbon.Size = new System.Drawing.Size(967, 114);
            this.kryptonRibbon.TabIndex = 1;
            this.kryptonRibbon.AppButtonMenuOpening += new System.ComponentModel.CancelEventHandler(this.ribbon_AppButtonMenuOpening);
            // 
            // newProjectContextMenuItem
            // 
            this.newProjectContextMenuItem.Text = "New Project";
            // 
            // openProjectContextMenuItem
            // 
            this.openProjectContextMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
            this.openProjectContextMenuItem.Text = "Open Project";
            // 
            // appendProjectContextMenuItem
            // 
            this.appendProjectContextMenuItem.Text = "Append";
            // 
            // saveProjectContextMenuItem
            // 
            this.saveProjectContextMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
            this.saveProjectContextMenuItem.Text = "Save Project";
            // 
            // saveProjectAsContextMenuItem
            // 
            this.saveProjectAsContextMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.S)));
            this.saveProjectAsContextMenuItem.Text = "Save Project As";
            // 
            // printDialogContextMenuItem
            // 
            this.printDialogContextMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("printDialogContextMenuItem.Image")));
            this.printDialogContextMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P;
            this.printDialogContextMenuItem.Text = "Print";
            this.printDialogContextMenuItem.Click += new System.EventHandler(this.printDialogContextMenuItem_Click);
            // 
            // printPreviewContextMenuItem
            // 
            this.printPreviewContextMenuItem.Text = "Print Preview";
            this.printPreviewContextMenuItem.Click += new System.EventHandler(this.printPreviewContextMenuItem_Click);
            // 
            // settingsButtonSpecAppMenu
            // 
            this.settingsButtonSpecAppMenu.Edge = ComponentFactory.Krypton.Toolkit.PaletteRelativeEdgeAlign.Near;
            this.settingsButtonSpecAppMenu.Image = ((System.Drawing.Image)(resources.GetObject("settingsButtonSpecAppMenu.Image")));
            this.settingsButtonSpecAppMenu.Style = ComponentFactory.Krypton.Toolkit.PaletteButtonStyle.Standalone;
            this.settingsButtonSpecAppMenu.Text = "Settings";
            this.settingsButtonSpecAppMenu.UniqueName = "F7B7156CEBF8415754A56F7BE570AB7C";
            this.settingsButtonSpecAppMenu.Click += new System.EventHandler(this.settingsButtonSpecAppMenu_Click);
            // 
            // exportRibbonContext
            // 
            this.exportRibbonContext.ContextColor = System.Drawing.Color.Coral;
            this.exportRibbonContext.ContextName = "Export";
            this.exportRibbonContext.ContextTitle = "Export";
            // 
            // startRibbonTab
            // 
            this.startRibbonTab.Groups.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup[] {
            this.kryptonRibbonGroup1,
            this.cameraRibbonGroup,
            this.enhancementRibbon,
            this.toolsRibbonGroup,
            this.kryptonRibbonGroup5});
            this.startRibbonTab.Text = "Start";
            // 
            // kryptonRibbonGroup1
            // 
            this.kryptonRibbonGroup1.AllowCollapsed = false;
            this.kryptonRibbonGroup1.DialogBoxLauncher = false;
            this.kryptonRibbonGroup1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupTriple1,
            this.kryptonRibbonGroupSeparator4,
            this.kryptonRibbonGroupLines6});
            this.kryptonRibbonGroup1.TextLine1 = "Media Bin";
            // 
            // kryptonRibbonGroupTriple1
            // 
            this.kryptonRibbonGroupTriple1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.openMediaRibbonGroupButton});
            // 
            // openMediaRibbonGroupButton
            // 
            this.openMediaRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Split;
            this.openMediaRibbonGroupButton.TextLine1 = "Import Media";
            // 
            // kryptonRibbonGroupLines6
            // 
            this.kryptonRibbonGroupLines6.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.clearMediaBinRibbonGroupButton,
            this.sceneDetectionRibbonGroupButton});
            this.kryptonRibbonGroupLines6.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Small;
            // 
            // clearMediaBinRibbonGroupButton
            // 
            this.clearMediaBinRibbonGroupButton.ImageSmall = ((System.Drawing.Image)(resources.GetObject("clearMediaBinRibbonGroupButton.ImageSmall")));
            this.clearMediaBinRibbonGroupButton.TextLine1 = "Clear";
            // 
            // sceneDetectionRibbonGroupButton
            // 
            this.sceneDetectionRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.sceneDetectionRibbonGroupButton.TextLine1 = "Scene Detection";
            // 
            // cameraRibbonGroup
            // 
            this.cameraRibbonGroup.Image = ((System.Drawing.Image)(resources.GetObject("cameraRibbonGroup.Image")));
            this.cameraRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupLines2});
            this.cameraRibbonGroup.TextLine1 = "Camera";
            this.cameraRibbonGroup.DialogBoxLauncherClick += new System.EventHandler(this.cameraRibbonGroup_DialogBoxLauncherClick);
            // 
            // kryptonRibbonGroupLines2
            // 
            this.kryptonRibbonGroupLines2.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.cameraRibbonGroupCustomControl});
            // 
            // cameraRibbonGroupCustomControl
            // 
            this.cameraRibbonGroupCustomControl.CustomControl = this.groupOptionProfileAndRS;
            // 
            // groupOptionProfileAndRS
            // 
            this.groupOptionProfileAndRS.AutoSize = true;
            this.groupOptionProfileAndRS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(189)))), ((int)(((byte)(189)))));
            this.groupOptionProfileAndRS.Location = new System.Drawing.Point(234, 11);
            this.groupOptionProfileAndRS.Name = "groupOptionProfileAndRS";
            this.groupOptionProfileAndRS.Service = this.mercalliMediaService;
            this.groupOptionProfileAndRS.Size = new System.Drawing.Size(446, 61);
            this.groupOptionProfileAndRS.TabIndex = 3;
            this.groupOptionProfileAndRS.TabStop = false;
            this.groupOptionProfileAndRS.CustomCamOpticClicked += new System.EventHandler(this.cameraRibbonGroup_DialogBoxLauncherClick);
            this.groupOptionProfileAndRS.AnalyzeVideo += new System.EventHandler(this.groupOptionProfileAndRS_AnalyzeVideo);
            // 
            // mercalliMediaService
            // 
            this.mercalliMediaService.DefaultRollingShutterCompenstationEnabled = melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.InheritBool.True;
            this.mercalliMediaService.ExportBinService = this.mediaExportBinService;
            this.mercalliMediaService.MediaPlayback = this.mediaPlayback;
            this.mercalliMediaService.MediaProperty = this.mediaProperty;
            this.mercalliMediaService.MediaService = this.mediaService;
            this.mercalliMediaService.ProjectService = this.mercalliProjectService;
            this.mercalliMediaService.SourceBinListView = this.sourceMediaBinListView;
            this.mercalliMediaService.SourceDecoImage = ((System.Drawing.Image)(resources.GetObject("mercalliMediaService.SourceDecoImage")));
            this.mercalliMediaService.TargetDecoImage = ((System.Drawing.Image)(resources.GetObject("mercalliMediaService.TargetDecoImage")));
            this.mercalliMediaService.UndoService = this.medullaUndoService;
            this.mercalliMediaService.AnalyzingProgressChanged += new System.EventHandler(this.mercalliMediaService_AnalyzingProgressChanged);
            this.mercalliMediaService.WaitingChanged += new System.EventHandler(this.mercalliMediaService_WaitingChanged);
            this.mercalliMediaService.ProcessingEnabledChanged += new System.EventHandler(this.mercalliMediaService_ProcessingEnabledChanged);
            this.mercalliMediaService.SuperLoupeEnabledChanged += new System.EventHandler(this.mercalliMediaService_SuperLoupeEnabledChanged);
            this.mercalliMediaService.ColorEnhancerEnabledChanged += new System.EventHandler(this.mercalliMediaService_ColorEnhancerEnabledChanged);
            this.mercalliMediaService.AnalyzingChanged += new System.EventHandler(this.mercalliMediaService_AnalyzingChanged);
            this.mercalliMediaService.ProcessingRenderEnabledChanged += new System.EventHandler(this.mercalliMediaService_ProcessingRenderEnabledChanged);
            this.mercalliMediaService.AnalysisRequiredChanged += new System.EventHandler(this.mercalliMediaService_AnalysisRequiredChanged);
            this.mercalliMediaService.MediaChanged += new System.EventHandler(this.mercalliMediaService_MediaChanged);
            this.mercalliMediaService.SplitscreenModeChanged += new System.EventHandler(this.mercalliMediaService_SplitscreenModeChanged);
            // 
            // mediaExportBinService
            // 
            this.mediaExportBinService.SourceMediaBin = this.sourceMediaBin;
            this.mediaExportBinService.TargetMediaBin = this.targetMediaBin;
            // 
            // sourceMediaBin
            // 
            this.sourceMediaBin.AllowIdenticalFileNames = true;
            this.sourceMediaBin.CaretMediaProperty = this.mediaProperty;
            this.sourceMediaBin.CaretMediaService = this.mediaService;
            this.sourceMediaBin.ProjectManager = this.projectManager;
            this.sourceMediaBin.TouchCountChanged += new System.EventHandler(this.mediaBinSource_TouchCountChanged);
            this.sourceMediaBin.BinClipsChanged += new System.EventHandler(this.mediaBinSource_BinClipsChanged);
            // 
            // mediaProperty
            // 
            this.mediaProperty.MediaBin = this.sourceMediaBin;
            this.mediaProperty.MediaCutInEnabled = false;
            this.mediaProperty.MediaCutOutEnabled = false;
            this.mediaProperty.MediaService = this.mediaService;
            this.mediaProperty.PlayingChanged += new System.EventHandler(this.mediaProperty_PlayingChanged);
            this.mediaProperty.MediaRangeChanged += new System.EventHandler(this.mediaProperty_MediaRangeChanged);
            // 
            // mediaService
            // 
            this.mediaService.WaitingChanged += new System.EventHandler(this.mediaService_WaitingChanged);
            // 
            // projectManager
            // 
            this.projectManager.ActionCloseProject += new System.EventHandler<melveLia.pProject.ProjectManagerComponent.InteractiveEventArgs>(this.projectManager_ActionCloseProject);
            this.projectManager.InnerInteractiveActionChanged += new System.EventHandler(this.projectManager_InnerInteractiveActionChanged);
            this.projectManager.CurrentProjectModifiedChanged += new System.EventHandler(this.projectManager_CurrentProjectModifiedChanged);
            this.projectManager.ActionLoadProject += new System.EventHandler<melveLia.pProject.ProjectManagerComponent.InteractiveEventArgs>(this.projectManager_ActionLoadProject);
            this.projectManager.AligibleStatus += new System.EventHandler<melveLia.pProject.ProjectManagerComponent.AligibleStatusEventArgs>(this.projectManager_AligibleStatus);
            this.projectManager.AligibleChanged += new System.EventHandler(this.projectManager_AligibleChanged);
            this.projectManager.ActionNewProject += new System.EventHandler<melveLia.pProject.ProjectManagerComponent.InteractiveEventArgs>(this.projectManager_ActionNewProject);
            this.projectManager.ActionSaveProject += new System.EventHandler<melveLia.pProject.ProjectManagerComponent.InteractiveEventArgs>(this.projectManager_ActionSaveProject);
            // 
            // mediaPlayback
            // 
            this.mediaPlayback.MediaPropertyService = this.mediaProperty;
            // 
            // mercalliProjectService
            // 
            this.mercalliProjectService.MediaBinService = this.sourceMediaBin;
            this.mercalliProjectService.MercalliMediaService = this.mercalliMediaService;
            this.mercalliProjectService.ProjectManager = this.projectManager;
            // 
            // sourceMediaBinListView
            // 
            this.sourceMediaBinListView.AllowDrop = true;
            this.sourceMediaBinListView.AllowRename = true;
            this.sourceMediaBinListView.BackColor = System.Drawing.Color.DimGray;
            this.sourceMediaBinListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sourceMediaBinListView.ExportBinService = this.mediaExportBinService;
            this.sourceMediaBinListView.ExportTextColor = System.Drawing.Color.Coral;
            this.sourceMediaBinListView.ForeColor = System.Drawing.Color.White;
            this.sourceMediaBinListView.FriendListView = this.sourceIconMediaBinListView;
            this.sourceMediaBinListView.Location = new System.Drawing.Point(0, 25);
            this.sourceMediaBinListView.MediaBinService = this.sourceMediaBin;
            this.sourceMediaBinListView.MediaPlayback = this.mediaPlayback;
            this.sourceMediaBinListView.Name = "sourceMediaBinListView";
            this.sourceMediaBinListView.Selecting = melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewSelecting.Multiple;
            this.sourceMediaBinListView.Size = new System.Drawing.Size(139, 294);
            this.sourceMediaBinListView.Style = melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewStyle.Details;
            this.sourceMediaBinListView.TabIndex = 0;
            // 
            // sourceIconMediaBinListView
            // 
            this.sourceIconMediaBinListView.AllowDrop = true;
            this.sourceIconMediaBinListView.AllowRename = true;
            this.sourceIconMediaBinListView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.sourceIconMediaBinListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sourceIconMediaBinListView.ExportBinService = this.mediaExportBinService;
            this.sourceIconMediaBinListView.ForeColor = System.Drawing.Color.Gainsboro;
            this.sourceIconMediaBinListView.FriendListView = this.sourceMediaBinListView;
            this.sourceIconMediaBinListView.Location = new System.Drawing.Point(0, 0);
            this.sourceIconMediaBinListView.MediaBinService = this.sourceMediaBin;
            this.sourceIconMediaBinListView.MediaPlayback = this.mediaPlayback;
            this.sourceIconMediaBinListView.Name = "sourceIconMediaBinListView";
            this.sourceIconMediaBinListView.Size = new System.Drawing.Size(965, 58);
            this.sourceIconMediaBinListView.TabIndex = 0;
            this.sourceIconMediaBinListView.View = System.Windows.Forms.View.LargeIcon;
            // 
            // enhancementRibbon
            // 
            this.enhancementRibbon.DialogBoxLauncher = false;
            this.enhancementRibbon.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupTriple6,
            this.kryptonRibbonGroupTriple7});
            this.enhancementRibbon.TextLine1 = "Color Enhancer";
            // 
            // kryptonRibbonGroupTriple6
            // 
            this.kryptonRibbonGroupTriple6.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.enhancerStdRibbonGroupButton});
            // 
            // enhancerStdRibbonGroupButton
            // 
            this.enhancerStdRibbonGroupButton.ImageLarge = ((System.Drawing.Image)(resources.GetObject("enhancerStdRibbonGroupButton.ImageLarge")));
            this.enhancerStdRibbonGroupButton.ImageSmall = ((System.Drawing.Image)(resources.GetObject("enhancerStdRibbonGroupButton.ImageSmall")));
            this.enhancerStdRibbonGroupButton.TextLine1 = "Enable";
            this.enhancerStdRibbonGroupButton.Click += new System.EventHandler(this.enhancerStdRibbonGroupButton_Click);
            // 
            // kryptonRibbonGroupTriple7
            // 
            this.kryptonRibbonGroupTriple7.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.enhancerStrongRibbonGroupButton,
            this.enhancerDisableRibbonGroupButton});
            this.kryptonRibbonGroupTriple7.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
            // 
            // enhancerStrongRibbonGroupButton
            // 
            this.enhancerStrongRibbonGroupButton.ImageSmall = ((System.Drawing.Image)(resources.GetObject("enhancerStrongRibbonGroupButton.ImageSmall")));
            this.enhancerStrongRibbonGroupButton.TextLine1 = "Strong";
            this.enhancerStrongRibbonGroupButton.Click += new System.EventHandler(this.enhancerStrongRibbonGroupButton_Click);
            // 
            // enhancerDisableRibbonGroupButton
            // 
            this.enhancerDisableRibbonGroupButton.ImageSmall = ((System.Drawing.Image)(resources.GetObject("enhancerDisableRibbonGroupButton.ImageSmall")));
            this.enhancerDisableRibbonGroupButton.TextLine1 = "Disable";
            this.enhancerDisableRibbonGroupButton.Click += new System.EventHandler(this.enhancerDisableRibbonGroupButton_Click);
            // 
            // toolsRibbonGroup
            // 
            this.toolsRibbonGroup.DialogBoxLauncher = false;
            this.toolsRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupTriple8,
            this.kryptonRibbonGroupTriple9});
            this.toolsRibbonGroup.TextLine1 = "Tools";
            // 
            // kryptonRibbonGroupTriple8
            // 
            this.kryptonRibbonGroupTriple8.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.snapShotRibbonGroupButton,
            this.analyseAllRibbonGroupButton});
            this.kryptonRibbonGroupTriple8.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
            // 
            // snapShotRibbonGroupButton
            // 
            this.snapShotRibbonGroupButton.ImageSmall = ((System.Drawing.Image)(resources.GetObject("snapShotRibbonGroupButton.ImageSmall")));
            this.snapShotRibbonGroupButton.ShortcutKeys = System.Windows.Forms.Keys.Pause;
            this.snapShotRibbonGroupButton.TextLine1 = "Snapshot";
            this.snapShotRibbonGroupButton.ToolTipBody = "Snapshot the current viewing image\nand save it as JPEG file.";
            this.snapShotRibbonGroupButton.Click += new System.EventHandler(this.snapShotRibbonGroupButton_Click);
            // 
            // analyseAllRibbonGroupButton
            // 
            this.analyseAllRibbonGroupButton.ImageSmall = ((System.Drawing.Image)(resources.GetObject("analyseAllRibbonGroupButton.ImageSmall")));
            this.analyseAllRibbonGroupButton.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.analyseAllRibbonGroupButton.TextLine1 = "Analyse all";
            this.analyseAllRibbonGroupButton.Click += new System.EventHandler(this.analyseAllRibbonGroupButton_Click);
            // 
            // kryptonRibbonGroupTriple9
            // 
            this.kryptonRibbonGroupTriple9.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.InstantMagnifierRibbonGroupButton});
            this.kryptonRibbonGroupTriple9.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
            // 
            // InstantMagnifierRibbonGroupButton
            // 
            this.InstantMagnifierRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.InstantMagnifierRibbonGroupButton.ImageSmall = ((System.Drawing.Image)(resources.GetObject("InstantMagnifierRibbonGroupButton.ImageSmall")));
            this.InstantMagnifierRibbonGroupButton.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.InstantMagnifierRibbonGroupButton.TextLine1 = "Magnifier";
            this.InstantMagnifierRibbonGroupButton.Click += new System.EventHandler(this.instantMagnifierRibbonGroupButton_Click);
            // 
            // kryptonRibbonGroup5
            // 
            this.kryptonRibbonGroup5.DialogBoxLauncher = false;
            this.kryptonRibbonGroup5.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.forensicViewRibbonGroupTriple,
            this.forensicViewRibbonGroupSeparator,
            this.kryptonRibbonGroupLines3,
            this.kryptonRibbonGroupSeparator3,
            this.kryptonRibbonGroupLines4});
            this.kryptonRibbonGroup5.TextLine1 = "View Mode";
            // 
            // forensicViewRibbonGroupTriple
            // 
            this.forensicViewRibbonGroupTriple.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.superLoupeRibbonGroupButton});
            // 
            // superLoupeRibbonGroupButton
            // 
            this.superLoupeRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.superLoupeRibbonGroupButton.ImageLarge = ((System.Drawing.Image)(resources.GetObject("superLoupeRibbonGroupButton.ImageLarge")));
            this.superLoupeRibbonGroupButton.ImageSmall = ((System.Drawing.Image)(resources.GetObject("superLoupeRibbonGroupButton.ImageSmall")));
            this.superLoupeRibbonGroupButton.ShortcutKeys = System.Windows.Forms.Keys.F9;
            this.superLoupeRibbonGroupButton.TextLine1 = "Details";
            this.superLoupeRibbonGroupButton.Click += new System.EventHandler(this.superLoupeRibbonGroupButton_Click);
            // 
            // kryptonRibbonGroupLines3
            // 
            this.kryptonRibbonGroupLines3.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.viewResultRibbonGroupButton,
            this.viewSourceRibbonGroupButton,
            this.viewHrzSplitRibbonGroupButton,
            this.viewVrtSplitRibbonGroupButton});
            // 
            // viewResultRibbonGroupButton
            // 
            this.viewResultRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.viewResultRibbonGroupButton.ImageSmall = ((System.Drawing.Image)(resources.GetObject("viewResultRibbonGroupButton.ImageSmall")));
            this.viewResultRibbonGroupButton.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.viewResultRibbonGroupButton.TextLine1 = "Target";
            // 
            // viewSourceRibbonGroupButton
            // 
            this.viewSourceRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.viewSourceRibbonGroupButton.ImageSmall = ((System.Drawing.Image)(resources.GetObject("viewSourceRibbonGroupButton.ImageSmall")));
            this.viewSourceRibbonGroupButton.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.viewSourceRibbonGroupButton.TextLine1 = "Source";
            // 
            // viewHrzSplitRibbonGroupButton
            // 
            this.viewHrzSplitRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.viewHrzSplitRibbonGroupButton.ImageSmall = ((System.Drawing.Image)(resources.GetObject("viewHrzSplitRibbonGroupButton.ImageSmall")));
            this.viewHrzSplitRibbonGroupButton.TextLine1 = "Horizontal Split";
            // 
            // viewVrtSplitRibbonGroupButton
            // 
            this.viewVrtSplitRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.viewVrtSplitRibbonGroupButton.ImageSmall = ((System.Drawing.Image)(resources.GetObject("viewVrtSplitRibbonGroupButton.ImageSmall")));
            this.viewVrtSplitRibbonGroupButton.TextLine1 = "Vertical Split";
            // 
            // kryptonRibbonGroupLines4
            // 
            this.kryptonRibbonGroupLines4.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.rotateRibbonGroupCluster});
            // 
            // rotateRibbonGroupCluster
            // 
            this.rotateRibbonGroupCluster.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.ccd90RibbonGroupClusterButton,
            this.cd90RibbonGroupClusterButton});
            // 
            // ccd90RibbonGroupClusterButton
            // 
            this.ccd90RibbonGroupClusterButton.ImageSmall = ((System.Drawing.Image)(resources.GetObject("ccd90RibbonGroupClusterButton.ImageSmall")));
            // 
            // cd90RibbonGroupClusterButton
            // 
            this.cd90RibbonGroupClusterButton.ImageSmall = ((System.Drawing.Image)(resources.GetObject("cd90RibbonGroupClusterButton.ImageSmall")));
            // 
            // exportRibbonTab
            // 
            this.exportRibbonTab.ContextName = "Export";
            this.exportRibbonTab.Groups.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroup[] {
            this.kryptonRibbonGroup2,
            this.kryptonRibbonGroup3,
            this.exportSetupRibbonGroup,
            this.kryptonRibbonGroup6,
            this.publicationRibbonGroup});
            this.exportRibbonTab.Text = "Export";
            // 
            // kryptonRibbonGroup2
            // 
            this.kryptonRibbonGroup2.AllowCollapsed = false;
            this.kryptonRibbonGroup2.DialogBoxLauncher = false;
            this.kryptonRibbonGroup2.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupTriple2});
            this.kryptonRibbonGroup2.TextLine1 = " ";
            // 
            // kryptonRibbonGroupTriple2
            // 
            this.kryptonRibbonGroupTriple2.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.exportStartRibbonGroupButton});
            // 
            // exportStartRibbonGroupButton
            // 
            this.exportStartRibbonGroupButton.TextLine1 = "Start Export";
            // 
            // kryptonRibbonGroup3
            // 
            this.kryptonRibbonGroup3.DialogBoxLauncher = false;
            this.kryptonRibbonGroup3.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupTriple3,
            this.kryptonRibbonGroupSeparator1,
            this.kryptonRibbonGroupLines1});
            this.kryptonRibbonGroup3.TextLine1 = "Settings";
            // 
            // kryptonRibbonGroupTriple3
            // 
            this.kryptonRibbonGroupTriple3.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.exportCombineRibbonGroupCheckBox});
            // 
            // exportCombineRibbonGroupCheckBox
            // 
            this.exportCombineRibbonGroupCheckBox.TextLine1 = "Combine Files";
            // 
            // kryptonRibbonGroupLines1
            // 
            this.kryptonRibbonGroupLines1.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.exportIntoDirRibbonGroupCheckBox,
            this.exportPathRibbonGroupComboBox});
            // 
            // exportIntoDirRibbonGroupCheckBox
            // 
            this.exportIntoDirRibbonGroupCheckBox.TextLine1 = "Export Dir";
            // 
            // exportPathRibbonGroupComboBox
            // 
            this.exportPathRibbonGroupComboBox.DropDownWidth = 121;
            this.exportPathRibbonGroupComboBox.FormattingEnabled = false;
            this.exportPathRibbonGroupComboBox.ItemHeight = 20;
            this.exportPathRibbonGroupComboBox.Text = "";
            // 
            // exportSetupRibbonGroup
            // 
            this.exportSetupRibbonGroup.DialogBoxLauncher = false;
            this.exportSetupRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupTriple5,
            this.kryptonRibbonGroupSeparator6,
            this.kryptonRibbonGroupTriple4});
            this.exportSetupRibbonGroup.TextLine1 = "Options";
            // 
            // kryptonRibbonGroupTriple5
            // 
            this.kryptonRibbonGroupTriple5.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.exportKeepFileDateRibbonGroupCheckBox});
            this.kryptonRibbonGroupTriple5.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
            this.kryptonRibbonGroupTriple5.MinimumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
            // 
            // exportKeepFileDateRibbonGroupCheckBox
            // 
            this.exportKeepFileDateRibbonGroupCheckBox.TextLine1 = "Keep Date";
            // 
            // kryptonRibbonGroupTriple4
            // 
            this.kryptonRibbonGroupTriple4.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.exportSetupRibbonGroupButton});
            // 
            // exportSetupRibbonGroupButton
            // 
            this.exportSetupRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.DropDown;
            this.exportSetupRibbonGroupButton.ImageLarge = ((System.Drawing.Image)(resources.GetObject("exportSetupRibbonGroupButton.ImageLarge")));
            this.exportSetupRibbonGroupButton.ImageSmall = ((System.Drawing.Image)(resources.GetObject("exportSetupRibbonGroupButton.ImageSmall")));
            this.exportSetupRibbonGroupButton.KryptonContextMenu = this.exportSettingsContextMenu;
            this.exportSetupRibbonGroupButton.TextLine1 = "Setup";
            // 
            // exportSettingsContextMenu
            // 
            this.exportSettingsContextMenu.Items.AddRange(new ComponentFactory.Krypton.Toolkit.KryptonContextMenuItemBase[] {
            this.exportSettingsContextMenuItems});
            // 
            // kryptonRibbonGroup6
            // 
            this.kryptonRibbonGroup6.DialogBoxLauncher = false;
            this.kryptonRibbonGroup6.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupLines5});
            this.kryptonRibbonGroup6.TextLine1 = "View Mode";
            // 
            // kryptonRibbonGroupLines5
            // 
            this.kryptonRibbonGroupLines5.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.exportViewResultRibbonGroupButton,
            this.exportViewHrzSplitRibbonGroupButton,
            this.exportViewVrtSplitRibbonGroupButton});
            // 
            // exportViewResultRibbonGroupButton
            // 
            this.exportViewResultRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.exportViewResultRibbonGroupButton.ImageSmall = ((System.Drawing.Image)(resources.GetObject("exportViewResultRibbonGroupButton.ImageSmall")));
            this.exportViewResultRibbonGroupButton.TextLine1 = "Target";
            // 
            // exportViewHrzSplitRibbonGroupButton
            // 
            this.exportViewHrzSplitRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.exportViewHrzSplitRibbonGroupButton.ImageSmall = ((System.Drawing.Image)(resources.GetObject("exportViewHrzSplitRibbonGroupButton.ImageSmall")));
            this.exportViewHrzSplitRibbonGroupButton.TextLine1 = "Horizontal Split";
            // 
            // exportViewVrtSplitRibbonGroupButton
            // 
            this.exportViewVrtSplitRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.exportViewVrtSplitRibbonGroupButton.ImageSmall = ((System.Drawing.Image)(resources.GetObject("exportViewVrtSplitRibbonGroupButton.ImageSmall")));
            this.exportViewVrtSplitRibbonGroupButton.TextLine1 = "Vertical Split";
            // 
            // publicationRibbonGroup
            // 
            this.publicationRibbonGroup.DialogBoxLauncher = false;
            this.publicationRibbonGroup.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupContainer[] {
            this.kryptonRibbonGroupTriple10,
            this.kryptonRibbonGroupSeparator2,
            this.publicationRibbonGroupLines});
            this.publicationRibbonGroup.TextLine1 = "Share Media";
            // 
            // kryptonRibbonGroupTriple10
            // 
            this.kryptonRibbonGroupTriple10.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.startUploadRibbonGroupButton,
            this.autoUploadRibbonGroupCheckBox});
            this.kryptonRibbonGroupTriple10.MaximumSize = ComponentFactory.Krypton.Ribbon.GroupItemSize.Medium;
            // 
            // startUploadRibbonGroupButton
            // 
            this.startUploadRibbonGroupButton.TextLine1 = "Start";
            // 
            // autoUploadRibbonGroupCheckBox
            // 
            this.autoUploadRibbonGroupCheckBox.TextLine1 = "Auto upload";
            // 
            // publicationRibbonGroupLines
            // 
            this.publicationRibbonGroupLines.Items.AddRange(new ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupItem[] {
            this.youtubeRibbonGroupButton});
            // 
            // youtubeRibbonGroupButton
            // 
            this.youtubeRibbonGroupButton.ButtonType = ComponentFactory.Krypton.Ribbon.GroupButtonType.Check;
            this.youtubeRibbonGroupButton.TextLine1 = "Youtube";
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.kryptonWorkspace);
            this.kryptonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel.Location = new System.Drawing.Point(0, 114);
            this.kryptonPanel.Name = "kryptonPanel";
            this.kryptonPanel.Size = new System.Drawing.Size(967, 487);
            this.kryptonPanel.TabIndex = 2;
            // 
            // kryptonWorkspace
            // 
            this.kryptonWorkspace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonWorkspace.Location = new System.Drawing.Point(0, 0);
            this.kryptonWorkspace.Name = "kryptonWorkspace";
            // 
            // 
            // 
            this.kryptonWorkspace.Root.Children.AddRange(new System.ComponentModel.Component[] {
            this.kryptonWorkspaceSequence5});
            this.kryptonWorkspace.Root.UniqueName = "5B25CF7319D7464A1B8C2C7DFFE23454";
            this.kryptonWorkspace.Size = new System.Drawing.Size(967, 487);
            this.kryptonWorkspace.TabIndex = 0;
            this.kryptonWorkspace.TabStop = true;
            this.kryptonWorkspace.ActiveCellChanged += new System.EventHandler<ComponentFactory.Krypton.Workspace.ActiveCellChangedEventArgs>(this.kryptonWorkspace_ActiveCellChanged);
            // 
            // kryptonWorkspaceSequence5
            // 
            this.kryptonWorkspaceSequence5.Children.AddRange(new System.ComponentModel.Component[] {
            this.kryptonWorkspaceSequence1,
            this.kryptonWorkspaceCell7});
            this.kryptonWorkspaceSequence5.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.kryptonWorkspaceSequence5.UniqueName = "6210BE08154049D14289C1649AE8EC11";
            // 
            // kryptonWorkspaceSequence1
            // 
            this.kryptonWorkspaceSequence1.Children.AddRange(new System.ComponentModel.Component[] {
            this.kryptonWorkspaceSequence4,
            this.kryptonWorkspaceSequence2,
            this.kryptonWorkspaceSequence3});
            this.kryptonWorkspaceSequence1.UniqueName = "7A80C9AAF77D435508806E3535FA9CEB";
            // 
            // kryptonWorkspaceSequence4
            // 
            this.kryptonWorkspaceSequence4.Children.AddRange(new System.ComponentModel.Component[] {
            this.kryptonWorkspaceCell8,
            this.kryptonWorkspaceCell6});
            this.kryptonWorkspaceSequence4.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.kryptonWorkspaceSequence4.StarSize = "8*,50*";
            this.kryptonWorkspaceSequence4.UniqueName = "7F11CDEF5A67442A4F83B316BBC56687";
            // 
            // kryptonWorkspaceCell8
            // 
            this.kryptonWorkspaceCell8.AllowPageDrag = true;
            this.kryptonWorkspaceCell8.AllowTabFocus = false;
            this.kryptonWorkspaceCell8.Bar.BarMultiline = ComponentFactory.Krypton.Navigator.BarMultiline.Exactline;
            this.kryptonWorkspaceCell8.Bar.TabBorderStyle = ComponentFactory.Krypton.Toolkit.TabBorderStyle.SlantEqualFar;
            this.kryptonWorkspaceCell8.Bar.TabStyle = ComponentFactory.Krypton.Toolkit.TabStyle.DockAutoHidden;
            this.kryptonWorkspaceCell8.Button.ButtonDisplayLogic = ComponentFactory.Krypton.Navigator.ButtonDisplayLogic.None;
            this.kryptonWorkspaceCell8.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.kryptonWorkspaceCell8.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.kryptonWorkspaceCell8.Button.NextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.kryptonWorkspaceCell8.Button.PreviousButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.kryptonWorkspaceCell8.Name = "kryptonWorkspaceCell8";
            this.kryptonWorkspaceCell8.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.inputDevicePage});
            this.kryptonWorkspaceCell8.SelectedIndex = 0;
            this.kryptonWorkspaceCell8.StarSize = "50*,8*";
            this.kryptonWorkspaceCell8.UniqueName = "03C84ACA3D0448DCBDBC6E96819A7FFE";
            // 
            // inputDevicePage
            // 
            this.inputDevicePage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.inputDevicePage.Controls.Add(this.joystickDeviceMediaSpeedInfo);
            this.inputDevicePage.Flags = 65534;
            this.inputDevicePage.LastVisibleSet = true;
            this.inputDevicePage.MinimumSize = new System.Drawing.Size(50, 50);
            this.inputDevicePage.Name = "inputDevicePage";
            this.inputDevicePage.Size = new System.Drawing.Size(110, 50);
            this.inputDevicePage.Text = "Input Device";
            this.inputDevicePage.ToolTipTitle = "Page ToolTip";
            this.inputDevicePage.UniqueName = "D09BEA9974464070EF99038645C88A60";
            // 
            // joystickDeviceMediaSpeedInfo
            // 
            this.joystickDeviceMediaSpeedInfo.BackColor = System.Drawing.Color.Gray;
            this.joystickDeviceMediaSpeedInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.joystickDeviceMediaSpeedInfo.Location = new System.Drawing.Point(0, 0);
            this.joystickDeviceMediaSpeedInfo.Margin = new System.Windows.Forms.Padding(0);
            this.joystickDeviceMediaSpeedInfo.MediaInputDevice = this.mediaInputDevice;
            this.joystickDeviceMediaSpeedInfo.MediaMidiInputDevice = null;
            this.joystickDeviceMediaSpeedInfo.Name = "joystickDeviceMediaSpeedInfo";
            this.joystickDeviceMediaSpeedInfo.Size = new System.Drawing.Size(110, 50);
            this.joystickDeviceMediaSpeedInfo.TabIndex = 0;
            this.joystickDeviceMediaSpeedInfo.Setup += new System.EventHandler(this.joystickDeviceMediaSpeedInfo_Setup);
            // 
            // mediaInputDevice
            // 
            this.mediaInputDevice.MainForm = this;
            this.mediaInputDevice.MediaProperty = this.mediaProperty;
            // 
            // kryptonWorkspaceCell6
            // 
            this.kryptonWorkspaceCell6.AllowPageDrag = true;
            this.kryptonWorkspaceCell6.AllowTabFocus = false;
            this.kryptonWorkspaceCell6.Bar.BarMultiline = ComponentFactory.Krypton.Navigator.BarMultiline.Expandline;
            this.kryptonWorkspaceCell6.Bar.TabBorderStyle = ComponentFactory.Krypton.Toolkit.TabBorderStyle.SlantOutsizeFar;
            this.kryptonWorkspaceCell6.Bar.TabStyle = ComponentFactory.Krypton.Toolkit.TabStyle.DockAutoHidden;
            this.kryptonWorkspaceCell6.Button.ButtonDisplayLogic = ComponentFactory.Krypton.Navigator.ButtonDisplayLogic.None;
            this.kryptonWorkspaceCell6.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.kryptonWorkspaceCell6.Button.NextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.kryptonWorkspaceCell6.Button.PreviousButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.kryptonWorkspaceCell6.Name = "kryptonWorkspaceCell6";
            this.kryptonWorkspaceCell6.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.kryptonPage8});
            this.kryptonWorkspaceCell6.SelectedIndex = 0;
            this.kryptonWorkspaceCell6.UniqueName = "DE91766F004A4342E680B7F84F084577";
            // 
            // kryptonPage8
            // 
            this.kryptonPage8.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage8.Controls.Add(this.kryptonPanel1);
            this.kryptonPage8.Flags = 65534;
            this.kryptonPage8.LastVisibleSet = true;
            this.kryptonPage8.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage8.Name = "kryptonPage8";
            this.kryptonPage8.Size = new System.Drawing.Size(110, 369);
            this.kryptonPage8.Text = "Presets";
            this.kryptonPage8.ToolTipTitle = "Page ToolTip";
            this.kryptonPage8.UniqueName = "1A484E20716040AD739D87A230896E43";
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this.presetTreeView);
            this.kryptonPanel1.Controls.Add(this.mercalliToolbar1);
            this.kryptonPanel1.Controls.Add(this.presetToolStrip);
            this.kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel1.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.Size = new System.Drawing.Size(110, 369);
            this.kryptonPanel1.TabIndex = 2;
            // 
            // presetTreeView
            // 
            this.presetTreeView.AllowDrop = true;
            this.presetTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.presetTreeView.Location = new System.Drawing.Point(0, 25);
            this.presetTreeView.Name = "presetTreeView";
            this.presetTreeView.Size = new System.Drawing.Size(110, 319);
            this.presetTreeView.TabIndex = 0;
            this.presetTreeView.TextLocalizer = null;
            this.presetTreeView.ValueTree = this.presetValues;
            // 
            // presetValues
            // 
            this.presetValues.FileID = new System.Guid("ab02226c-046b-4a3e-a3d9-ee9c1db3cad6");
            // 
            // mercalliToolbar1
            // 
            this.mercalliToolbar1.AutoSize = true;
            this.mercalliToolbar1.BackColor = System.Drawing.Color.Transparent;
            this.mercalliToolbar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.mercalliToolbar1.Location = new System.Drawing.Point(0, 0);
            this.mercalliToolbar1.Name = "mercalliToolbar1";
            this.mercalliToolbar1.Service = this.mercalliMediaService;
            this.mercalliToolbar1.ShowUndoButtons = true;
            this.mercalliToolbar1.Size = new System.Drawing.Size(110, 25);
            this.mercalliToolbar1.TabIndex = 2;
            // 
            // presetToolStrip
            // 
            this.presetToolStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.presetToolStrip.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.presetToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.presetToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newPresetToolStripButton,
            this.presetDeleteToolStripButton,
            this.toolStripSeparator1,
            this.newPresetFolderToolStripButton});
            this.presetToolStrip.Location = new System.Drawing.Point(0, 344);
            this.presetToolStrip.Name = "presetToolStrip";
            this.presetToolStrip.Size = new System.Drawing.Size(110, 25);
            this.presetToolStrip.TabIndex = 1;
            this.presetToolStrip.Text = "toolStrip1";
            // 
            // newPresetToolStripButton
            // 
            this.newPresetToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.newPresetToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("newPresetToolStripButton.Image")));
            this.newPresetToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newPresetToolStripButton.Name = "newPresetToolStripButton";
            this.newPresetToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.newPresetToolStripButton.Text = "New Preset";
            // 
            // presetDeleteToolStripButton
            // 
            this.presetDeleteToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.presetDeleteToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("presetDeleteToolStripButton.Image")));
            this.presetDeleteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.presetDeleteToolStripButton.Name = "presetDeleteToolStripButton";
            this.presetDeleteToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.presetDeleteToolStripButton.Text = "Delete";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // newPresetFolderToolStripButton
            // 
            this.newPresetFolderToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.newPresetFolderToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("newPresetFolderToolStripButton.Image")));
            this.newPresetFolderToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newPresetFolderToolStripButton.Name = "newPresetFolderToolStripButton";
            this.newPresetFolderToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.newPresetFolderToolStripButton.Text = "New Folder";
            // 
            // kryptonWorkspaceSequence2
            // 
            this.kryptonWorkspaceSequence2.Children.AddRange(new System.ComponentModel.Component[] {
            this.kryptonWorkspaceCell1});
            this.kryptonWorkspaceSequence2.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.kryptonWorkspaceSequence2.UniqueName = "7114CB28443A4C3BF3AAD2305E90AA8C";
            // 
            // kryptonWorkspaceCell1
            // 
            this.kryptonWorkspaceCell1.AllowPageDrag = true;
            this.kryptonWorkspaceCell1.AllowTabFocus = false;
            this.kryptonWorkspaceCell1.Bar.BarMultiline = ComponentFactory.Krypton.Navigator.BarMultiline.Expandline;
            this.kryptonWorkspaceCell1.Bar.TabBorderStyle = ComponentFactory.Krypton.Toolkit.TabBorderStyle.SlantOutsizeFar;
            this.kryptonWorkspaceCell1.Bar.TabStyle = ComponentFactory.Krypton.Toolkit.TabStyle.DockAutoHidden;
            this.kryptonWorkspaceCell1.Button.ButtonDisplayLogic = ComponentFactory.Krypton.Navigator.ButtonDisplayLogic.None;
            this.kryptonWorkspaceCell1.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.kryptonWorkspaceCell1.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.kryptonWorkspaceCell1.Name = "kryptonWorkspaceCell1";
            this.kryptonWorkspaceCell1.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.viewerPage});
            this.kryptonWorkspaceCell1.SelectedIndex = 0;
            this.kryptonWorkspaceCell1.UniqueName = "DFA5DB4833C0425C19A38F83F626E174";
            // 
            // viewerPage
            // 
            this.viewerPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.viewerPage.Controls.Add(this.editSplitContainer);
            this.viewerPage.Flags = 65534;
            this.viewerPage.LastVisibleSet = true;
            this.viewerPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.viewerPage.Name = "viewerPage";
            this.viewerPage.Size = new System.Drawing.Size(702, 358);
            this.viewerPage.Text = "edit";
            this.viewerPage.ToolTipTitle = "Page ToolTip";
            this.viewerPage.UniqueName = "CE324B4281924E0F3BB7451CE6110114";
            // 
            // editSplitContainer
            // 
            this.editSplitContainer.Cursor = System.Windows.Forms.Cursors.Default;
            this.editSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.editSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.editSplitContainer.Name = "editSplitContainer";
            this.editSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // editSplitContainer.Panel1
            // 
            this.editSplitContainer.Panel1.Controls.Add(this.frameView);
            // 
            // editSplitContainer.Panel2
            // 
            this.editSplitContainer.Panel2.Controls.Add(this.timelinePanel);
            this.editSplitContainer.Size = new System.Drawing.Size(702, 358);
            this.editSplitContainer.SplitterDistance = 255;
            this.editSplitContainer.TabIndex = 1;
            // 
            // frameView
            // 
            this.frameView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameView.Location = new System.Drawing.Point(0, 0);
            this.frameView.MediaBinService = this.sourceMediaBin;
            this.frameView.MediaPlayback = this.mediaPlayback;
            this.frameView.Name = "frameView";
            this.frameView.Service = this.mercalliMediaService;
            this.frameView.Size = new System.Drawing.Size(702, 255);
            this.frameView.TabIndex = 1;
            this.frameView.InstantMagnifierEnabledChanged += new System.EventHandler(this.frameView_InstantMagnifierEnabledChanged);
            this.frameView.DisplayScaleChanged += new System.EventHandler(this.frameView_DisplayScaleChanged);
            // 
            // timelinePanel
            // 
            this.timelinePanel.Controls.Add(this.editTableLayoutPanel);
            this.timelinePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timelinePanel.Location = new System.Drawing.Point(0, 0);
            this.timelinePanel.Margin = new System.Windows.Forms.Padding(0);
            this.timelinePanel.Name = "timelinePanel";
            this.timelinePanel.Size = new System.Drawing.Size(702, 99);
            this.timelinePanel.TabIndex = 0;
            // 
            // editTableLayoutPanel
            // 
            this.editTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.editTableLayoutPanel.ColumnCount = 3;
            this.editTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.editTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.editTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.editTableLayoutPanel.Controls.Add(this.timeCodeEdit, 0, 0);
            this.editTableLayoutPanel.Controls.Add(this.playCtrl, 1, 0);
            this.editTableLayoutPanel.Controls.Add(this.editToolTableLayoutPanel, 2, 0);
            this.editTableLayoutPanel.Controls.Add(this.timelineTableLayoutPanel, 0, 1);
            this.editTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.editTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.editTableLayoutPanel.Name = "editTableLayoutPanel";
            this.editTableLayoutPanel.RowCount = 2;
            this.editTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.editTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.editTableLayoutPanel.Size = new System.Drawing.Size(702, 99);
            this.editTableLayoutPanel.TabIndex = 7;
            // 
            // timeCodeEdit
            // 
            this.timeCodeEdit.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.timeCodeEdit.AutoSize = true;
            this.timeCodeEdit.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.timeCodeEdit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.timeCodeEdit.Location = new System.Drawing.Point(3, 9);
            this.timeCodeEdit.MediaProperty = this.mediaProperty;
            this.timeCodeEdit.MinimumSize = new System.Drawing.Size(98, 22);
            this.timeCodeEdit.Name = "timeCodeEdit";
            this.timeCodeEdit.Size = new System.Drawing.Size(123, 30);
            this.timeCodeEdit.TabIndex = 1;
            // 
            // playCtrl
            // 
            this.playCtrl.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.playCtrl.BackColor = System.Drawing.Color.Transparent;
            this.playCtrl.Location = new System.Drawing.Point(229, 4);
            this.playCtrl.MediaBinService = this.sourceMediaBin;
            this.playCtrl.MediaPlaybackService = this.mediaPlayback;
            this.playCtrl.MediaProperty = this.mediaProperty;
            this.playCtrl.MinimumSize = new System.Drawing.Size(100, 40);
            this.playCtrl.Name = "playCtrl";
            this.playCtrl.ShowGotoCutIOButton = true;
            this.playCtrl.ShowPageNavButton = true;
            this.playCtrl.ShowRepeatingButton = true;
            this.playCtrl.ShowSpeedButton = true;
            this.playCtrl.Size = new System.Drawing.Size(295, 41);
            this.playCtrl.TabIndex = 0;
            // 
            // editToolTableLayoutPanel
            // 
            this.editToolTableLayoutPanel.AutoSize = true;
            this.editToolTableLayoutPanel.ColumnCount = 2;
            this.editToolTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.editToolTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.editToolTableLayoutPanel.Controls.Add(this.clipRangeButton, 1, 0);
            this.editToolTableLayoutPanel.Controls.Add(this.cutAndAddClipButton, 1, 1);
            this.editToolTableLayoutPanel.Controls.Add(this.trimmingCheckButton, 0, 0);
            this.editToolTableLayoutPanel.Location = new System.Drawing.Point(625, 0);
            this.editToolTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.editToolTableLayoutPanel.Name = "editToolTableLayoutPanel";
            this.editToolTableLayoutPanel.RowCount = 2;
            this.editToolTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.editToolTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.editToolTableLayoutPanel.Size = new System.Drawing.Size(77, 47);
            this.editToolTableLayoutPanel.TabIndex = 9;
            // 
            // clipRangeButton
            // 
            this.clipRangeButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.clipRangeButton.BackColor = System.Drawing.Color.Transparent;
            this.clipRangeButton.BorderRounding = 0;
            this.clipRangeButton.ButtonPadding = new System.Windows.Forms.Padding(0);
            this.clipRangeButton.CustomMarkInToolTipText = null;
            this.clipRangeButton.CustomMarkOutToolTipText = null;
            this.clipRangeButton.FillColorB = System.Drawing.Color.DarkTurquoise;
            this.clipRangeButton.GroupBorderStyle = ComponentFactory.Krypton.Toolkit.PaletteBorderStyle.ButtonLowProfile;
            this.clipRangeButton.Location = new System.Drawing.Point(26, 0);
            this.clipRangeButton.Margin = new System.Windows.Forms.Padding(0);
            this.clipRangeButton.MediaProperty = this.mediaProperty;
            this.clipRangeButton.Name = "clipRangeButton";
            this.clipRangeButton.Size = new System.Drawing.Size(51, 22);
            this.clipRangeButton.TabIndex = 6;
            this.clipRangeButton.Type = melveLia.MedullaClr.MediaClr.Krypton.RangeButtonControl.RangeType.CutIO;
            this.clipRangeButton.ForwardFocus += new System.EventHandler(this.clipRangeButton_ForwardFocus);
            // 
            // cutAndAddClipButton
            // 
            this.cutAndAddClipButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cutAndAddClipButton.AutoSize = true;
            this.cutAndAddClipButton.CanFocus = false;
            this.cutAndAddClipButton.Location = new System.Drawing.Point(43, 23);
            this.cutAndAddClipButton.Margin = new System.Windows.Forms.Padding(1);
            this.cutAndAddClipButton.Name = "cutAndAddClipButton";
            this.cutAndAddClipButton.Size = new System.Drawing.Size(16, 23);
            this.cutAndAddClipButton.TabIndex = 7;
            this.cutAndAddClipButton.Values.Text = "x";
            this.cutAndAddClipButton.Click += new System.EventHandler(this.clipRangeButton_ForwardFocus);
            // 
            // trimmingCheckButton
            // 
            this.trimmingCheckButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.trimmingCheckButton.AutoSize = true;
            this.trimmingCheckButton.CanFocus = false;
            this.trimmingCheckButton.Location = new System.Drawing.Point(0, 12);
            this.trimmingCheckButton.Margin = new System.Windows.Forms.Padding(0);
            this.trimmingCheckButton.Name = "trimmingCheckButton";
            this.editToolTableLayoutPanel.SetRowSpan(this.trimmingCheckButton, 2);
            this.trimmingCheckButton.Size = new System.Drawing.Size(26, 23);
            this.trimmingCheckButton.TabIndex = 8;
            this.trimmingCheckButton.Values.Text = "<>";
            // 
            // timelineTableLayoutPanel
            // 
            this.timelineTableLayoutPanel.ColumnCount = 1;
            this.editTableLayoutPanel.SetColumnSpan(this.timelineTableLayoutPanel, 3);
            this.timelineTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.timelineTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.timelineTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.timelineTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.timelineTableLayoutPanel.Controls.Add(this.timeRuler, 0, 0);
            this.timelineTableLayoutPanel.Controls.Add(this.timeRulerHrzScrollbar, 0, 1);
            this.timelineTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timelineTableLayoutPanel.Location = new System.Drawing.Point(0, 49);
            this.timelineTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.timelineTableLayoutPanel.Name = "timelineTableLayoutPanel";
            this.timelineTableLayoutPanel.RowCount = 2;
            this.timelineTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.timelineTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.timelineTableLayoutPanel.Size = new System.Drawing.Size(702, 50);
            this.timelineTableLayoutPanel.TabIndex = 6;
            // 
            // timeRuler
            // 
            this.timeRuler.BorderColor = System.Drawing.Color.Transparent;
            this.timeRuler.BorderColorFocused = System.Drawing.Color.Transparent;
            this.timeRuler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timeRuler.Location = new System.Drawing.Point(0, 0);
            this.timeRuler.Margin = new System.Windows.Forms.Padding(0);
            this.timeRuler.MediaBin = this.sourceMediaBin;
            this.timeRuler.MediaProperty = this.mediaProperty;
            this.timeRuler.Name = "timeRuler";
            this.timeRuler.NeedleKnobOffset = new System.Drawing.Point(0, 0);
            this.timeRuler.PlaybackService = this.mediaPlayback;
            this.timeRuler.Size = new System.Drawing.Size(702, 27);
            this.timeRuler.TabIndex = 2;
            // 
            // timeRulerHrzScrollbar
            // 
            this.timeRulerHrzScrollbar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timeRulerHrzScrollbar.Location = new System.Drawing.Point(0, 30);
            this.timeRulerHrzScrollbar.Margin = new System.Windows.Forms.Padding(0);
            this.timeRulerHrzScrollbar.Name = "timeRulerHrzScrollbar";
            this.timeRulerHrzScrollbar.ShowMeasureModeButton = true;
            this.timeRulerHrzScrollbar.ShowSlider = true;
            this.timeRulerHrzScrollbar.ShowZoomButtons = true;
            this.timeRulerHrzScrollbar.Size = new System.Drawing.Size(702, 20);
            this.timeRulerHrzScrollbar.TabIndex = 3;
            this.timeRulerHrzScrollbar.TimelineRulerService = this.timelineRulerService;
            // 
            // timelineRulerService
            // 
            this.timelineRulerService.AppKeys = this.appKeys;
            this.timelineRulerService.MediaProperty = this.mediaProperty;
            this.timelineRulerService.Ruler = this.timeRuler;
            this.timelineRulerService.RulerControl = this.timeRuler;
            this.timelineRulerService.Slave1 = null;
            this.timelineRulerService.SyncDisplayMetricsFrom = this.timeRuler;
            // 
            // kryptonWorkspaceSequence3
            // 
            this.kryptonWorkspaceSequence3.Children.AddRange(new System.ComponentModel.Component[] {
            this.kryptonWorkspaceCell5,
            this.kryptonWorkspaceCell3});
            this.kryptonWorkspaceSequence3.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.kryptonWorkspaceSequence3.StarSize = "10*,50*";
            this.kryptonWorkspaceSequence3.UniqueName = "F763036EDB3B4784DEBAB543D484AE69";
            // 
            // kryptonWorkspaceCell5
            // 
            this.kryptonWorkspaceCell5.AllowPageDrag = true;
            this.kryptonWorkspaceCell5.AllowTabFocus = false;
            this.kryptonWorkspaceCell5.Bar.TabBorderStyle = ComponentFactory.Krypton.Toolkit.TabBorderStyle.SlantOutsizeFar;
            this.kryptonWorkspaceCell5.Bar.TabStyle = ComponentFactory.Krypton.Toolkit.TabStyle.DockAutoHidden;
            this.kryptonWorkspaceCell5.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.kryptonWorkspaceCell5.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.kryptonWorkspaceCell5.Button.NextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.kryptonWorkspaceCell5.Button.PreviousButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.kryptonWorkspaceCell5.Name = "kryptonWorkspaceCell5";
            this.kryptonWorkspaceCell5.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.videoScopePage});
            this.kryptonWorkspaceCell5.SelectedIndex = 0;
            this.kryptonWorkspaceCell5.StarSize = "50*,8*";
            this.kryptonWorkspaceCell5.UniqueName = "739AB8F28C4444EF20B1E5117CA3DC8B";
            // 
            // videoScopePage
            // 
            this.videoScopePage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.videoScopePage.Controls.Add(this.videoScopeView);
            this.videoScopePage.Flags = 65534;
            this.videoScopePage.LastVisibleSet = true;
            this.videoScopePage.MinimumSize = new System.Drawing.Size(50, 50);
            this.videoScopePage.Name = "videoScopePage";
            this.videoScopePage.Size = new System.Drawing.Size(139, 50);
            this.videoScopePage.Text = "Histogram";
            this.videoScopePage.ToolTipTitle = "Page ToolTip";
            this.videoScopePage.UniqueName = "614D6C067B174D153FA06556F51516DA";
            // 
            // videoScopeView
            // 
            this.videoScopeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.videoScopeView.Location = new System.Drawing.Point(0, 0);
            this.videoScopeView.Name = "videoScopeView";
            this.videoScopeView.Size = new System.Drawing.Size(139, 50);
            this.videoScopeView.TabIndex = 0;
            this.videoScopeView.Type = melveLia.MedullaClr.MediaClr.FormControls.VideoScopeViewControl.ScopeType.ScopeAndWave;
            // 
            // kryptonWorkspaceCell3
            // 
            this.kryptonWorkspaceCell3.AllowPageDrag = true;
            this.kryptonWorkspaceCell3.AllowTabFocus = false;
            this.kryptonWorkspaceCell3.Bar.BarMultiline = ComponentFactory.Krypton.Navigator.BarMultiline.Expandline;
            this.kryptonWorkspaceCell3.Bar.TabBorderStyle = ComponentFactory.Krypton.Toolkit.TabBorderStyle.SlantOutsizeFar;
            this.kryptonWorkspaceCell3.Bar.TabStyle = ComponentFactory.Krypton.Toolkit.TabStyle.DockAutoHidden;
            this.kryptonWorkspaceCell3.Button.ButtonDisplayLogic = ComponentFactory.Krypton.Navigator.ButtonDisplayLogic.None;
            this.kryptonWorkspaceCell3.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.kryptonWorkspaceCell3.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.kryptonWorkspaceCell3.Name = "kryptonWorkspaceCell3";
            this.kryptonWorkspaceCell3.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.settingsMediaPage,
            this.infoMediaPage,
            this.sourceMediaBinPage,
            this.targetMediaBinPage});
            this.kryptonWorkspaceCell3.SelectedIndex = 1;
            this.kryptonWorkspaceCell3.UniqueName = "3EAA4260426D44E14FB4B0699E71C716";
            // 
            // settingsMediaPage
            // 
            this.settingsMediaPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.settingsMediaPage.Controls.Add(this.effectSettings);
            this.settingsMediaPage.Flags = 65534;
            this.settingsMediaPage.ImageSmall = ((System.Drawing.Image)(resources.GetObject("settingsMediaPage.ImageSmall")));
            this.settingsMediaPage.LastVisibleSet = true;
            this.settingsMediaPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.settingsMediaPage.Name = "settingsMediaPage";
            this.settingsMediaPage.Size = new System.Drawing.Size(139, 338);
            this.settingsMediaPage.Text = "Effects";
            this.settingsMediaPage.ToolTipTitle = "Page ToolTip";
            this.settingsMediaPage.UniqueName = "2627C8E652CB4EB99DB634433F12AEAD";
            // 
            // effectSettings
            // 
            this.effectSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.effectSettings.Location = new System.Drawing.Point(0, 0);
            this.effectSettings.MediaProperty = this.mediaProperty;
            this.effectSettings.MercalliMediaService = this.mercalliMediaService;
            this.effectSettings.Name = "effectSettings";
            this.effectSettings.Size = new System.Drawing.Size(139, 338);
            this.effectSettings.TabIndex = 0;
            // 
            // infoMediaPage
            // 
            this.infoMediaPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.infoMediaPage.Controls.Add(this.infoMediaPanel);
            this.infoMediaPage.Flags = 65534;
            this.infoMediaPage.ImageSmall = ((System.Drawing.Image)(resources.GetObject("infoMediaPage.ImageSmall")));
            this.infoMediaPage.LastVisibleSet = true;
            this.infoMediaPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.infoMediaPage.Name = "infoMediaPage";
            this.infoMediaPage.Size = new System.Drawing.Size(139, 338);
            this.infoMediaPage.Text = "Info";
            this.infoMediaPage.ToolTipTitle = "Page ToolTip";
            this.infoMediaPage.UniqueName = "8B1E2EFDC1FD45394D87CF05208AA092";
            // 
            // infoMediaPanel
            // 
            this.infoMediaPanel.Controls.Add(this.mediaExportInfoTable);
            this.infoMediaPanel.Controls.Add(this.mediaInfoTable);
            this.infoMediaPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infoMediaPanel.Location = new System.Drawing.Point(0, 0);
            this.infoMediaPanel.Name = "infoMediaPanel";
            this.infoMediaPanel.Size = new System.Drawing.Size(139, 338);
            this.infoMediaPanel.TabIndex = 0;
            // 
            // mediaExportInfoTable
            // 
            this.mediaExportInfoTable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mediaExportInfoTable.BackColor = System.Drawing.Color.Transparent;
            this.mediaExportInfoTable.Location = new System.Drawing.Point(3, 20);
            this.mediaExportInfoTable.MediaExportBinService = this.mediaExportBinService;
            this.mediaExportInfoTable.MediaTranscodeService = this.mediaTranscodeService;
            this.mediaExportInfoTable.Name = "mediaExportInfoTable";
            this.mediaExportInfoTable.Size = new System.Drawing.Size(125, 73);
            this.mediaExportInfoTable.TabIndex = 1;
            // 
            // mediaTranscodeService
            // 
            this.mediaTranscodeService.ExportBinService = this.mediaExportBinService;
            this.mediaTranscodeService.MediaService = this.mediaService;
            this.mediaTranscodeService.NewFileNameExtension = "Prodrenalin";
            this.mediaTranscodeService.SourceMediaBin = this.sourceMediaBin;
            this.mediaTranscodeService.TargetMediaBin = this.targetMediaBin;
            this.mediaTranscodeService.CreateMonolithicTranscoder += new System.EventHandler<melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent.CreateMonolithicTranscoderEventArgs>(this.mediaTranscodeService_CreateMonolithicTranscoder);
            this.mediaTranscodeService.BeginTranscoding += new System.EventHandler(this.mediaTranscodeService_BeginTranscoding);
            this.mediaTranscodeService.EndTranscoding += new System.EventHandler(this.mediaTranscodeService_EndTranscoding);
            this.mediaTranscodeService.CreateClipTranscoder += new System.EventHandler<melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent.CreateClipTranscoderEventArgs>(this.mediaTranscodeService_CreateClipTranscoder);
            this.mediaTranscodeService.FinishedClipTranscoder += new System.EventHandler<melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent.FinishedClipTranscoderEventArgs>(this.mediaTranscodeService_FinishedClipTranscoder);
            // 
            // mediaInfoTable
            // 
            this.mediaInfoTable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mediaInfoTable.BackColor = System.Drawing.Color.Transparent;
            this.mediaInfoTable.Location = new System.Drawing.Point(3, 109);
            this.mediaInfoTable.MediaProperty = this.mediaProperty;
            this.mediaInfoTable.Name = "mediaInfoTable";
            this.mediaInfoTable.Size = new System.Drawing.Size(125, 293);
            this.mediaInfoTable.TabIndex = 0;
            // 
            // sourceMediaBinPage
            // 
            this.sourceMediaBinPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.sourceMediaBinPage.Controls.Add(this.sourceMediaBinListView);
            this.sourceMediaBinPage.Controls.Add(this.sourceMediaBinTools);
            this.sourceMediaBinPage.Flags = 65534;
            this.sourceMediaBinPage.ImageSmall = ((System.Drawing.Image)(resources.GetObject("sourceMediaBinPage.ImageSmall")));
            this.sourceMediaBinPage.LastVisibleSet = true;
            this.sourceMediaBinPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.sourceMediaBinPage.Name = "sourceMediaBinPage";
            this.sourceMediaBinPage.Size = new System.Drawing.Size(139, 338);
            this.sourceMediaBinPage.Text = "Source";
            this.sourceMediaBinPage.ToolTipTitle = "Page ToolTip";
            this.sourceMediaBinPage.UniqueName = "9EB0516D46DC4D555FB05953EDE45D6A";
            // 
            // sourceMediaBinTools
            // 
            this.sourceMediaBinTools.AutoSize = true;
            this.sourceMediaBinTools.Dock = System.Windows.Forms.DockStyle.Top;
            this.sourceMediaBinTools.ListView = this.sourceMediaBinListView;
            this.sourceMediaBinTools.Location = new System.Drawing.Point(0, 0);
            this.sourceMediaBinTools.MediaClipBin = this.sourceMediaBin;
            this.sourceMediaBinTools.Name = "sourceMediaBinTools";
            this.sourceMediaBinTools.ShowAdd = true;
            this.sourceMediaBinTools.ShowMoveUpDown = true;
            this.sourceMediaBinTools.ShowProperty = true;
            this.sourceMediaBinTools.ShowRemove = true;
            this.sourceMediaBinTools.Size = new System.Drawing.Size(139, 25);
            this.sourceMediaBinTools.TabIndex = 1;
            this.sourceMediaBinTools.EditProperties += new System.EventHandler<melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewControl.ItemEventArgs>(this.sourceMediaBinTools_EditProperties);
            // 
            // targetMediaBinPage
            // 
            this.targetMediaBinPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.targetMediaBinPage.Controls.Add(this.targetMediaBinListView);
            this.targetMediaBinPage.Controls.Add(this.targetMediaBinTools);
            this.targetMediaBinPage.Flags = 65534;
            this.targetMediaBinPage.ImageSmall = ((System.Drawing.Image)(resources.GetObject("targetMediaBinPage.ImageSmall")));
            this.targetMediaBinPage.LastVisibleSet = true;
            this.targetMediaBinPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.targetMediaBinPage.Name = "targetMediaBinPage";
            this.targetMediaBinPage.Size = new System.Drawing.Size(139, 338);
            this.targetMediaBinPage.Text = "Target";
            this.targetMediaBinPage.ToolTipTitle = "Page ToolTip";
            this.targetMediaBinPage.UniqueName = "53796AF1FAB54BD46EA712CA1713E407";
            // 
            // targetMediaBinListView
            // 
            this.targetMediaBinListView.AllowDrop = true;
            this.targetMediaBinListView.BackColor = System.Drawing.Color.DimGray;
            this.targetMediaBinListView.ClipsLinkedTo = melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewControl.BinClipLinking.Target;
            this.targetMediaBinListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.targetMediaBinListView.ExportBinService = this.mediaExportBinService;
            this.targetMediaBinListView.ExportTextColor = System.Drawing.Color.Coral;
            this.targetMediaBinListView.ForeColor = System.Drawing.Color.White;
            this.targetMediaBinListView.Location = new System.Drawing.Point(0, 25);
            this.targetMediaBinListView.MediaBinService = this.targetMediaBin;
            this.targetMediaBinListView.MediaPlayback = this.mediaPlayback;
            this.targetMediaBinListView.Name = "targetMediaBinListView";
            this.targetMediaBinListView.Selecting = melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewSelecting.Single;
            this.targetMediaBinListView.Size = new System.Drawing.Size(139, 313);
            this.targetMediaBinListView.Style = melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewStyle.Thumbnails;
            this.targetMediaBinListView.TabIndex = 0;
            // 
            // targetMediaBinTools
            // 
            this.targetMediaBinTools.AutoSize = true;
            this.targetMediaBinTools.Dock = System.Windows.Forms.DockStyle.Top;
            this.targetMediaBinTools.DoubleClickProperty = true;
            this.targetMediaBinTools.ListView = this.targetMediaBinListView;
            this.targetMediaBinTools.Location = new System.Drawing.Point(0, 0);
            this.targetMediaBinTools.MediaClipBin = this.targetMediaBin;
            this.targetMediaBinTools.Name = "targetMediaBinTools";
            this.targetMediaBinTools.ShowMoveUpDown = true;
            this.targetMediaBinTools.ShowOpenFolder = true;
            this.targetMediaBinTools.ShowProperty = true;
            this.targetMediaBinTools.ShowRemove = true;
            this.targetMediaBinTools.Size = new System.Drawing.Size(139, 25);
            this.targetMediaBinTools.TabIndex = 2;
            this.targetMediaBinTools.EditProperties += new System.EventHandler<melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewControl.ItemEventArgs>(this.targetMediaBinTools_EditProperties);
            this.targetMediaBinTools.OpenFolder += new System.EventHandler<melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewControl.ItemEventArgs>(this.targetMediaBinTools_OpenFolder);
            // 
            // kryptonWorkspaceCell7
            // 
            this.kryptonWorkspaceCell7.AllowPageDrag = true;
            this.kryptonWorkspaceCell7.AllowTabFocus = false;
            this.kryptonWorkspaceCell7.Bar.BarMultiline = ComponentFactory.Krypton.Navigator.BarMultiline.Exactline;
            this.kryptonWorkspaceCell7.Bar.TabBorderStyle = ComponentFactory.Krypton.Toolkit.TabBorderStyle.SlantEqualFar;
            this.kryptonWorkspaceCell7.Bar.TabStyle = ComponentFactory.Krypton.Toolkit.TabStyle.DockAutoHidden;
            this.kryptonWorkspaceCell7.Button.ButtonDisplayLogic = ComponentFactory.Krypton.Navigator.ButtonDisplayLogic.None;
            this.kryptonWorkspaceCell7.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.kryptonWorkspaceCell7.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.kryptonWorkspaceCell7.Button.NextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.kryptonWorkspaceCell7.Name = "kryptonWorkspaceCell7";
            this.kryptonWorkspaceCell7.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.sourceIconMediaBinPage});
            this.kryptonWorkspaceCell7.SelectedIndex = 0;
            this.kryptonWorkspaceCell7.StarSize = "50*,10*";
            this.kryptonWorkspaceCell7.UniqueName = "35C7CB0A232945478FA531544AB57812";
            // 
            // sourceIconMediaBinPage
            // 
            this.sourceIconMediaBinPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.sourceIconMediaBinPage.Controls.Add(this.sourceIconMediaBinListView);
            this.sourceIconMediaBinPage.Flags = 65534;
            this.sourceIconMediaBinPage.LastVisibleSet = true;
            this.sourceIconMediaBinPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.sourceIconMediaBinPage.Name = "sourceIconMediaBinPage";
            this.sourceIconMediaBinPage.Size = new System.Drawing.Size(965, 58);
            this.sourceIconMediaBinPage.Text = "Media Bin";
            this.sourceIconMediaBinPage.ToolTipTitle = "Page ToolTip";
            this.sourceIconMediaBinPage.UniqueName = "B6B500F3DE344151698EB7387D51A217";
            // 
            // ribbonMediaTranscodeUIGrear
            // 
            this.ribbonMediaTranscodeUIGrear.AppKeys = this.appKeys;
            this.ribbonMediaTranscodeUIGrear.ApplicationMainForm = this;
            this.ribbonMediaTranscodeUIGrear.ApplicationService = this.applicationService;
            this.ribbonMediaTranscodeUIGrear.CaretMediaService = this.mediaService;
            this.ribbonMediaTranscodeUIGrear.CutAndAddClipButton = this.cutAndAddClipButton;
            this.ribbonMediaTranscodeUIGrear.ExpireDate = new System.DateTime(((long)(0)));
            this.ribbonMediaTranscodeUIGrear.HelpFileName = "ProDRENALIN.chm";
            this.ribbonMediaTranscodeUIGrear.HelpProvider = this.helpProvider;
            this.ribbonMediaTranscodeUIGrear.LoadStartupMedia = true;
            this.ribbonMediaTranscodeUIGrear.LoadStartupProject = true;
            this.ribbonMediaTranscodeUIGrear.MediaBinSource = this.sourceMediaBin;
            this.ribbonMediaTranscodeUIGrear.MediaBinSourceListView = this.sourceMediaBinListView;
            this.ribbonMediaTranscodeUIGrear.MediaBinTarget = this.targetMediaBin;
            this.ribbonMediaTranscodeUIGrear.MediaBinTargetListView = this.targetMediaBinListView;
            this.ribbonMediaTranscodeUIGrear.MediaClipUpload = this.mediaClipUpload;
            this.ribbonMediaTranscodeUIGrear.MediaExportBinService = this.mediaExportBinService;
            this.ribbonMediaTranscodeUIGrear.MediaPlayback = this.mediaPlayback;
            this.ribbonMediaTranscodeUIGrear.MediaProperty = this.mediaProperty;
            this.ribbonMediaTranscodeUIGrear.MediaTranscodeProgress = this.mediaTranscodeProgress;
            this.ribbonMediaTranscodeUIGrear.MediaTranscodeService = this.mediaTranscodeService;
            this.ribbonMediaTranscodeUIGrear.ProjectAppendContextMenuItem = this.appendProjectContextMenuItem;
            this.ribbonMediaTranscodeUIGrear.ProjectManager = this.projectManager;
            this.ribbonMediaTranscodeUIGrear.ProjectNewContextMenuItem = this.newProjectContextMenuItem;
            this.ribbonMediaTranscodeUIGrear.ProjectOpenContextMenuItem = this.openProjectContextMenuItem;
            this.ribbonMediaTranscodeUIGrear.ProjectSaveAsContextMenuItem = this.saveProjectAsContextMenuItem;
            this.ribbonMediaTranscodeUIGrear.ProjectSaveContextMenuItem = this.saveProjectContextMenuItem;
            this.ribbonMediaTranscodeUIGrear.Ribbon = this.kryptonRibbon;
            this.ribbonMediaTranscodeUIGrear.RibbonAutoPublicationCheckbox = this.autoUploadRibbonGroupCheckBox;
            this.ribbonMediaTranscodeUIGrear.RibbonClearSourceMediaBinButton = this.clearMediaBinRibbonGroupButton;
            this.ribbonMediaTranscodeUIGrear.RibbonExportCombineVideos = this.exportCombineRibbonGroupCheckBox;
            this.ribbonMediaTranscodeUIGrear.RibbonExportContext = this.exportRibbonContext;
            this.ribbonMediaTranscodeUIGrear.RibbonExportDirPathCombobox = this.exportPathRibbonGroupComboBox;
            this.ribbonMediaTranscodeUIGrear.RibbonExportIntoDirCheckbox = this.exportIntoDirRibbonGroupCheckBox;
            this.ribbonMediaTranscodeUIGrear.RibbonExportTab = this.exportRibbonTab;
            this.ribbonMediaTranscodeUIGrear.RibbonExportUseSourceFileDateStamp = this.exportKeepFileDateRibbonGroupCheckBox;
            this.ribbonMediaTranscodeUIGrear.RibbonImportMediaButton = this.openMediaRibbonGroupButton;
            this.ribbonMediaTranscodeUIGrear.RibbonPublicationRibbonGroupLines = this.publicationRibbonGroupLines;
            this.ribbonMediaTranscodeUIGrear.RibbonSceneDetectionCheckButton = this.sceneDetectionRibbonGroupButton;
            this.ribbonMediaTranscodeUIGrear.RibbonStartExportButton = this.exportStartRibbonGroupButton;
            this.ribbonMediaTranscodeUIGrear.RibbonStartPublicationButton = this.startUploadRibbonGroupButton;
            this.ribbonMediaTranscodeUIGrear.StatusBarMediaDurationLabel = this.toolStripStatusLabel4;
            this.ribbonMediaTranscodeUIGrear.StatusBarMediaRangeLabel = this.toolStripStatusLabel5;
            this.ribbonMediaTranscodeUIGrear.StatusBarVideoFieldOrderLabel = this.toolStripStatusLabel3;
            this.ribbonMediaTranscodeUIGrear.StatusBarVideoFormatLabel = this.toolStripStatusLabel1;
            this.ribbonMediaTranscodeUIGrear.StatusBarVideoRateLabel = this.toolStripStatusLabel2;
            this.ribbonMediaTranscodeUIGrear.TrimmingCheckButton = this.trimmingCheckButton;
            this.ribbonMediaTranscodeUIGrear.TrimmingCheckButtonSize = melveLia.MedullaClr.MediaClr.Krypton.RibbonMediaTranscodeUIGrearComponent.ButtonSizeType.CustomTrimCheckButton;
            this.ribbonMediaTranscodeUIGrear.Tryout = melveLia.MedullaClr.MediaClr.Krypton.RibbonMediaTranscodeUIGrearComponent.TryoutBehavior.ProdrenalinSAL;
            this.ribbonMediaTranscodeUIGrear.UpdateCheck = this.updateCheck;
            this.ribbonMediaTranscodeUIGrear.VideoTutorialWindow = null;
            this.ribbonMediaTranscodeUIGrear.RefreshCanvasVideo += new System.EventHandler(this.ribbonMediaTranscodeUIGrear_RefreshCanvasVideo);
            this.ribbonMediaTranscodeUIGrear.SceneDetectionStarted += new System.EventHandler(this.ribbonMediaTranscodeUIGrear_SceneDetectionStarted);
            this.ribbonMediaTranscodeUIGrear.Load += new System.EventHandler(this.ribbonMediaTranscodeUIGrear_Load);
            // 
            // mediaClipUpload
            // 
            this.mediaClipUpload.MediaBin = this.targetMediaBin;
            // 
            // mediaTranscodeProgress
            // 
            this.mediaTranscodeProgress.MediaTranscodeService = this.mediaTranscodeService;
            this.mediaTranscodeProgress.ParentForm = this;
            this.mediaTranscodeProgress.CreateProgressForm += new System.EventHandler<melveLia.MedullaClr.MediaClr.FormControls.MediaTranscodeProgressComponent.CreateProgressFormEventArgs>(this.mediaTranscodeProgress_CreateProgressForm);
            // 
            // updateCheck
            // 
            this.updateCheck.DownloadPath = null;
            this.updateCheck.HistoryPath = null;
            this.updateCheck.Setup32bitPath = null;
            this.updateCheck.Setup64bitPath = null;
            // 
            // kryptonPage2
            // 
            this.kryptonPage2.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage2.Flags = 65534;
            this.kryptonPage2.LastVisibleSet = true;
            this.kryptonPage2.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage2.Name = "kryptonPage2";
            this.kryptonPage2.Size = new System.Drawing.Size(100, 100);
            this.kryptonPage2.Text = "kryptonPage2";
            this.kryptonPage2.ToolTipTitle = "Page ToolTip";
            this.kryptonPage2.UniqueName = "9F370955698A432321AE12571D503065";
            // 
            // kryptonPage4
            // 
            this.kryptonPage4.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage4.Flags = 65534;
            this.kryptonPage4.LastVisibleSet = true;
            this.kryptonPage4.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage4.Name = "kryptonPage4";
            this.kryptonPage4.Size = new System.Drawing.Size(100, 100);
            this.kryptonPage4.Text = "kryptonPage4";
            this.kryptonPage4.ToolTipTitle = "Page ToolTip";
            this.kryptonPage4.UniqueName = "67C65243F2FC4D65AEA90D2B1B7A5154";
            // 
            // kryptonPage6
            // 
            this.kryptonPage6.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage6.Flags = 65534;
            this.kryptonPage6.LastVisibleSet = true;
            this.kryptonPage6.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage6.Name = "kryptonPage6";
            this.kryptonPage6.Size = new System.Drawing.Size(100, 100);
            this.kryptonPage6.Text = "kryptonPage6";
            this.kryptonPage6.ToolTipTitle = "Page ToolTip";
            this.kryptonPage6.UniqueName = "8C52F7BB6CB546D65E9D656211A562FA";
            // 
            // kryptonWorkspaceCell2
            // 
            this.kryptonWorkspaceCell2.AllowPageDrag = true;
            this.kryptonWorkspaceCell2.AllowTabFocus = false;
            this.kryptonWorkspaceCell2.Name = "kryptonWorkspaceCell2";
            this.kryptonWorkspaceCell2.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.kryptonPage1,
            this.kryptonPage3});
            this.kryptonWorkspaceCell2.SelectedIndex = 0;
            this.kryptonWorkspaceCell2.UniqueName = "90A76523ACB44E9F3698D178BC55CC80";
            // 
            // kryptonPage1
            // 
            this.kryptonPage1.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage1.Flags = 65534;
            this.kryptonPage1.LastVisibleSet = true;
            this.kryptonPage1.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage1.Name = "kryptonPage1";
            this.kryptonPage1.Size = new System.Drawing.Size(248, 124);
            this.kryptonPage1.Text = "kryptonPage1";
            this.kryptonPage1.ToolTipTitle = "Page ToolTip";
            this.kryptonPage1.UniqueName = "18298E91E9BF4341429D9AE7B6CBA3B0";
            // 
            // kryptonPage3
            // 
            this.kryptonPage3.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage3.Flags = 65534;
            this.kryptonPage3.LastVisibleSet = true;
            this.kryptonPage3.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage3.Name = "kryptonPage3";
            this.kryptonPage3.Size = new System.Drawing.Size(100, 100);
            this.kryptonPage3.Text = "kryptonPage3";
            this.kryptonPage3.ToolTipTitle = "Page ToolTip";
            this.kryptonPage3.UniqueName = "77FDFF3B942145FAC69B4D648F8304DB";
            // 
            // kryptonWorkspaceCell4
            // 
            this.kryptonWorkspaceCell4.AllowPageDrag = true;
            this.kryptonWorkspaceCell4.AllowTabFocus = false;
            this.kryptonWorkspaceCell4.Name = "kryptonWorkspaceCell4";
            this.kryptonWorkspaceCell4.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.kryptonPage5,
            this.kryptonPage7});
            this.kryptonWorkspaceCell4.SelectedIndex = 0;
            this.kryptonWorkspaceCell4.UniqueName = "0D303E7DA521474CF29990034CA40681";
            // 
            // kryptonPage5
            // 
            this.kryptonPage5.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage5.Flags = 65534;
            this.kryptonPage5.LastVisibleSet = true;
            this.kryptonPage5.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage5.Name = "kryptonPage5";
            this.kryptonPage5.Size = new System.Drawing.Size(248, 124);
            this.kryptonPage5.Text = "kryptonPage5";
            this.kryptonPage5.ToolTipTitle = "Page ToolTip";
            this.kryptonPage5.UniqueName = "179DA5BDD5C54CF51094804F581EC072";
            // 
            // kryptonPage7
            // 
            this.kryptonPage7.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage7.Flags = 65534;
            this.kryptonPage7.LastVisibleSet = true;
            this.kryptonPage7.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage7.Name = "kryptonPage7";
            this.kryptonPage7.Size = new System.Drawing.Size(100, 100);
            this.kryptonPage7.Text = "kryptonPage7";
            this.kryptonPage7.ToolTipTitle = "Page ToolTip";
            this.kryptonPage7.UniqueName = "A36620E1720E401D71B0714E4FCDA054";
            // 
            // updateTimer
            // 
            this.updateTimer.Tick += new System.EventHandler(this.updateTimer_Tick);
            // 
            // paV2Service
            // 
            this.paV2Service.ApplicationService = this.applicationService;
            this.paV2Service.Deactivateable = true;
            this.paV2Service.IvKeyID = 0;
            this.paV2Service.ProductID = 6;
            this.paV2Service.ProductName = "prodrenalinSAL";
            this.paV2Service.ProductVersion1000 = 2000;
            this.paV2Service.RegistryPath = "Software\\Examplesoft\\ProDrenalin\\2.0";
            // 
            // kryptonPage9
            // 
            this.kryptonPage9.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage9.Flags = 65534;
            this.kryptonPage9.LastVisibleSet = true;
            this.kryptonPage9.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage9.Name = "kryptonPage9";
            this.kryptonPage9.Size = new System.Drawing.Size(100, 100);
            this.kryptonPage9.Text = "kryptonPage9";
            this.kryptonPage9.ToolTipTitle = "Page ToolTip";
            this.kryptonPage9.UniqueName = "71123E9FB1A9489293B51153D19378F4";
            // 
            // presetService
            // 
            this.presetService.DeleteToolStripButton = this.presetDeleteToolStripButton;
            this.presetService.NewFolderToolStripButton = this.newPresetFolderToolStripButton;
            this.presetService.NewPresetToolStripButton = this.newPresetToolStripButton;
            this.presetService.TreeView = this.presetTreeView;
            this.presetService.Values = this.presetValues;
            this.presetService.ApplyPresetData += new System.EventHandler<melveLia.MedullaClr.MediaClr.Krypton.PresetValueTreeService.PresetDataEventArgs>(this.presetService_ApplyPresetData);
            this.presetService.GetUpdatePresetFilter += new System.EventHandler<melveLia.MedullaClr.MediaClr.Krypton.PresetValueTreeService.PresetDataEventArgs>(this.presetService_GetUpdatePresetFilter);
            this.presetService.UpdatePresetData += new System.EventHandler<melveLia.MedullaClr.MediaClr.Krypton.PresetValueTreeService.PresetDataEventArgs>(this.presetService_UpdatePresetData);
            this.presetService.AligibleStatus += new System.EventHandler<melveLia.MedullaClr.MediaClr.Krypton.PresetValueTreeService.AligibleStatusEventArgs>(this.presetService_AligibleStatus);
            // 
            // kryptonPage10
            // 
            this.kryptonPage10.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage10.Flags = 65534;
            this.kryptonPage10.LastVisibleSet = true;
            this.kryptonPage10.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage10.Name = "kryptonPage10";
            this.kryptonPage10.Size = new System.Drawing.Size(100, 100);
            this.kryptonPage10.Text = "kryptonPage10";
            this.kryptonPage10.ToolTipTitle = "Page ToolTip";
            this.kryptonPage10.UniqueName = "C812362C38304DFE8D9C59F3FBCF3EC2";
            // 
            // kryptonPage11
            // 
            this.kryptonPage11.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage11.Flags = 65534;
            this.kryptonPage11.LastVisibleSet = true;
            this.kryptonPage11.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage11.Name = "kryptonPage11";
            this.kryptonPage11.Size = new System.Drawing.Size(100, 100);
            this.kryptonPage11.Text = "kryptonPage11";
            this.kryptonPage11.ToolTipTitle = "Page ToolTip";
            this.kryptonPage11.UniqueName = "3D794F22DDD74A124E8253112C6A58A7";
            // 
            // mediaBinService
            // 
            this.mediaBinService.ListView0 = this.sourceMediaBinListView;
            this.mediaBinService.ListView1 = this.sourceIconMediaBinListView;
            this.mediaBinService.MediaBin = this.sourceMediaBin;
            this.mediaBinService.ShowPropertiesMenu = true;
            this.mediaBinService.EditProperties += new System.EventHandler<melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewControl.ItemEventArgs>(this.sourceMediaBinTools_EditProperties);
            // 
            // frameViewOptionMenu
            // 
            this.frameViewOptionMenu.FrameView = null;
            // 
            // mediaAnalyseTranscodeService
            // 
            this.mediaAnalyseTranscodeService.AutoLoadPersistentSettings = false;
            this.mediaAnalyseTranscodeService.ExportBinService = this.mediaExportBinService;
            this.mediaAnalyseTranscodeService.MediaService = this.mediaService;
            this.mediaAnalyseTranscodeService.SourceClipsLinkedTo = melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent.BinClipsLinking.Source;
            this.mediaAnalyseTranscodeService.TargetClipsLinkedTo = melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent.BinClipsLinking.Source;
            this.mediaAnalyseTranscodeService.TryoutFileNameExtension = "prodrenalin";
            this.mediaAnalyseTranscodeService.WriteOutputFile = false;
            this.mediaAnalyseTranscodeService.BeginTranscoding += new System.EventHandler(this.mediaTranscodeService_BeginTranscoding);
            this.mediaAnalyseTranscodeService.EndTranscoding += new System.EventHandler(this.mediaAnalyseTranscodeService_EndTranscoding);
            this.mediaAnalyseTranscodeService.CreateClipTranscoder += new System.EventHandler<melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent.CreateClipTranscoderEventArgs>(this.mediaTranscodeService_CreateClipTranscoder);
            // 
            // mediaAnalyseTranscodeProgress
            // 
            this.mediaAnalyseTranscodeProgress.MediaTranscodeService = this.mediaAnalyseTranscodeService;
            this.mediaAnalyseTranscodeProgress.ParentForm = this;
            this.mediaAnalyseTranscodeProgress.CreateProgressForm += new System.EventHandler<melveLia.MedullaClr.MediaClr.FormControls.MediaTranscodeProgressComponent.CreateProgressFormEventArgs>(this.mediaTranscodeProgress_CreateProgressForm);
            // 
            // kryptonPage13
            // 
            this.kryptonPage13.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.kryptonPage13.Flags = 65534;
            this.kryptonPage13.LastVisibleSet = true;
            this.kryptonPage13.MinimumSize = new System.Drawing.Size(50, 50);
            this.kryptonPage13.Name = "kryptonPage13";
            this.kryptonPage13.Size = new System.Drawing.Size(100, 100);
            this.kryptonPage13.Text = "kryptonPage13";
            this.kryptonPage13.ToolTipTitle = "Page ToolTip";
            this.kryptonPage13.UniqueName = "C64CBFF950934A9A51B068349961902B";
            // 
            // mediaPrint
            // 
            this.mediaPrint.MediaBin = this.sourceMediaBin;
            this.mediaPrint.MediaProperty = this.mediaProperty;
            this.mediaPrint.PrintPage += new System.EventHandler<melveLia.MedullaClr.MediaClr.Service.MediaPrintComponent.PrintingEventArgs>(this.mediaPrint_PrintPage);
            // 
            // FormProdrenalin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(967, 623);
            this.Controls.Add(this.kryptonPanel);
            this.Controls.Add(this.kryptonRibbon);
            this.Controls.Add(this.statusStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormProdrenalin";
            this.helpProvider.SetShowHelp(this, true);
            this.Text = "Examplesoft ProDrenalin";
            this.Load += new System.EventHandler(this.FormProdrenalin_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormProdrenalin_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormProfApp_FormClosing);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonRibbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupOptionProfileAndRS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mercalliMediaService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaExportBinService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceMediaBin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaProperty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.targetMediaBin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mercalliProjectService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceMediaBinListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceIconMediaBinListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.medullaUndoService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).EndInit();
            this.kryptonPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonWorkspace)).EndInit();
            this.kryptonWorkspace.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonWorkspaceCell8)).EndInit();
            this.kryptonWorkspaceCell8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.inputDevicePage)).EndInit();
            this.inputDevicePage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.joystickDeviceMediaSpeedInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaInputDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonWorkspaceCell6)).EndInit();
            this.kryptonWorkspaceCell6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage8)).EndInit();
            this.kryptonPage8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            this.kryptonPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.presetTreeView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.presetValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mercalliToolbar1)).EndInit();
            this.presetToolStrip.ResumeLayout(false);
            this.presetToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonWorkspaceCell1)).EndInit();
            this.kryptonWorkspaceCell1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.viewerPage)).EndInit();
            this.viewerPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editSplitContainer.Panel1)).EndInit();
            this.editSplitContainer.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editSplitContainer.Panel2)).EndInit();
            this.editSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editSplitContainer)).EndInit();
            this.editSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.frameView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timelinePanel)).EndInit();
            this.timelinePanel.ResumeLayout(false);
            this.editTableLayoutPanel.ResumeLayout(false);
            this.editTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeCodeEdit)).EndInit();
            this.editToolTableLayoutPanel.ResumeLayout(false);
            this.editToolTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clipRangeButton)).EndInit();
            this.timelineTableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.timeRuler)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeRulerHrzScrollbar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timelineRulerService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.appKeys)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonWorkspaceCell5)).EndInit();
            this.kryptonWorkspaceCell5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.videoScopePage)).EndInit();
            this.videoScopePage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.videoScopeView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonWorkspaceCell3)).EndInit();
            this.kryptonWorkspaceCell3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.settingsMediaPage)).EndInit();
            this.settingsMediaPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.effectSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoMediaPage)).EndInit();
            this.infoMediaPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.infoMediaPanel)).EndInit();
            this.infoMediaPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mediaExportInfoTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaTranscodeService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaInfoTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sourceMediaBinPage)).EndInit();
            this.sourceMediaBinPage.ResumeLayout(false);
            this.sourceMediaBinPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sourceMediaBinTools)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.targetMediaBinPage)).EndInit();
            this.targetMediaBinPage.ResumeLayout(false);
            this.targetMediaBinPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.targetMediaBinListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.targetMediaBinTools)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonWorkspaceCell7)).EndInit();
            this.kryptonWorkspaceCell7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sourceIconMediaBinPage)).EndInit();
            this.sourceIconMediaBinPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonMediaTranscodeUIGrear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.applicationService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaClipUpload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaTranscodeProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updateCheck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonWorkspaceCell2)).EndInit();
            this.kryptonWorkspaceCell2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonWorkspaceCell4)).EndInit();
            this.kryptonWorkspaceCell4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paV2Service)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.presetService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaBinService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frameViewOptionMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaAnalyseTranscodeService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaAnalyseTranscodeProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPage13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaPrint)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
