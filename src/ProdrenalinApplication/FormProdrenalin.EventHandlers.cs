/*
 * Event handlers and helpers for the main form wire its ribbon, workspace, frame view and project
 * manager to the media, analysis, preset and transcode services. A bottom overlay on the frame
 * view asks the user to import media or to analyze video. Service and bin events only set
 * Need_UpdateFrameViewOverlay, and updateTimer_Tick later rebuilds the overlay through
 * UpdateFrameViewOverlay and SetOverlayControl. Two counters are shared by many handlers:
 * DisableUpdateTimerCount pauses the timer work and DisableNotifyCount mutes user-action handlers
 * while code changes controls or saves. Project new, load, save and close are carried out here by
 * writing and reading the media singleton, the source bin and the mercalli service, in that order,
 * through one MedullaSerialization object.
 */
using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Workspace;

using melveLia.MedullaClr;
using melveLia.MercalliUI;

namespace ProdrenalinApplication
{
    public partial class FormProdrenalin : KryptonForm
    {
        /// <summary>
        /// The previous overlay is closed before the import-media button is added, so
        /// mFrameViewOverlayControl refers to the control now in frameView.
        /// </summary>
        void OpenFrameViewNoMediaOverlay() {
            melveLia.MedullaClr.MediaClr.Krypton.OverlayButtonControl control;
            CloseFrameViewOverlayControl();
            control = ribbonMediaTranscodeUIGrear.CreateImportMediaOverlayButton();
            mFrameViewOverlayControl = control;
            frameView.Controls.Add(control);
        }

        /// <summary>
        /// Builds the analyze overlay docked at the bottom of the frame view. firstAnalyszePass
        /// picks the message: true gives the "must be analyzed" text and false gives the re-analyse
        /// text. The button text and image are the same in both cases.
        /// </summary>
        void OpenFrameViewAnalyzeOverlay(bool firstAnalyszePass) {
            melveLia.MedullaClr.MediaClr.Krypton.OverlayButtonControl control;
            CloseFrameViewOverlayControl();
            control = new melveLia.MedullaClr.MediaClr.Krypton.OverlayButtonControl();
            mFrameViewOverlayControl = control;
            control.Dock = DockStyle.Bottom;
            if (firstAnalyszePass) {
                control.CommentText = Localize.Status_VideoMustAnalyzed_C53ECA6E0AD0444B99B02F9525AAAE90;
            }
            else {
                control.CommentText = Localize.Status_ReAnalyseVideo_4A1EF90E3E2F409EA349F38A0342CCA6;
            }
            control.ButtonText = Localize.Button_ClickToAnalyzeVideo_0195E2A4162B46D8B004D89639C4B6CD;
            control.ButtonImage = GroupOptionStabilizeCompactControl.StabilizeImage32;
            frameView.Controls.Add(control);
            // Clicking the overlay runs the same handler as the ribbon analyze button, so it logs
            // the click and calls PerformAnalyze.
            control.Click += mediaAnalyzeRibbonGroupButton_Click;
        }

        /// <summary>
        /// The overlay is rebuilt only when the requested type differs from OverlayControl or when
        /// no overlay control is held. A repeated NoMedia request while its button is showing does
        /// nothing. A NoMedia request after the overlay was closed with mFrameViewOverlayControl
        /// set to null opens it again.
        /// </summary>
        void SetOverlayControl(OverlayControlType type) {
            if (this.OverlayControl != type || mFrameViewOverlayControl == null) {
                CloseFrameViewOverlayControl();
                this.OverlayControl = type;

                switch (this.OverlayControl) {
                // None, and any other value, falls through here, so the overlay is closed and none
                // is opened.
                default:
                    break;

                case OverlayControlType.NoMedia:
                    OpenFrameViewNoMediaOverlay();
                    break;

                case OverlayControlType.AnalyzeRequiredFirst:
                    OpenFrameViewAnalyzeOverlay(true);
                    break;

                case OverlayControlType.NeedReAnalyze:
                    OpenFrameViewAnalyzeOverlay(false);
                    break;
                }
            }
        }

        /// <summary>
        /// The order of the tests decides the overlay. A null or empty bin gives NoMedia.
        /// Otherwise, if analysis is required and not already running, ProcessingRenderEnabled
        /// picks NeedReAnalyze over AnalyzeRequiredFirst. Everything else gives None. Example: two
        /// clips, AnalysisRequired true, Analyzing false and ProcessingRenderEnabled false give
        /// AnalyzeRequiredFirst.
        /// </summary>
        void UpdateFrameViewOverlay() {
            if (this.sourceMediaBin.BinClips == null || this.sourceMediaBin.BinClips.Count == 0)
                SetOverlayControl(OverlayControlType.NoMedia);
            else if (mercalliMediaService.AnalysisRequired && !mercalliMediaService.Analyzing) {
                if (mercalliMediaService.ProcessingRenderEnabled) {
                    SetOverlayControl(OverlayControlType.NeedReAnalyze);
                }
                else {
                    SetOverlayControl(OverlayControlType.AnalyzeRequiredFirst);
                }
            }
            else
                SetOverlayControl(OverlayControlType.None);
        }

        void ResetTimelineZoom() {
            this.timelineRulerService.ResetZoom();
        }

        /// <summary>
        /// The current project is deleted before a fresh MercalliProject is opened, and then the
        /// source bin is emptied, so no clips from the old project remain in the new one.
        /// </summary>
        void CreateDefaultProject() {
            melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.MercalliProject mercalliProject = new melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.MercalliProject();
            this.projectManager.DeleteProject();
            this.projectManager.OpenProject(mercalliProject);
            this.sourceMediaBin.ClearBin();
        }

        /// <summary>
        /// Stores the Visible flag of four workspace cells under fixed IDs. LoadWorkspace reads the
        /// same four IDs back, so the cell-to-ID pairing must stay the same in both methods.
        /// </summary>
        void SaveWorkspace() {
            Medulla.PersistentEnvarcSetBool(Medulla.WorkspaceID_ImageMediaBin, this.kryptonWorkspaceCell7.Visible);
            Medulla.PersistentEnvarcSetBool(Medulla.WorkspaceID_PresetTreeView, this.kryptonWorkspaceCell6.Visible);
            Medulla.PersistentEnvarcSetBool(Medulla.WorkspaceID_Histogram, this.kryptonWorkspaceCell5.Visible);
            Medulla.PersistentEnvarcSetBool(Medulla.WorkspaceID_MediaDevice, this.kryptonWorkspaceCell8.Visible);
        }

        /// <summary>
        /// Restores the four cell visibilities. The media-device cell is the only one that passes
        /// false instead of true as the third argument of PersistentEnvarcGetBool.
        /// </summary>
        void LoadWorkspace() {
            bool isVisible;
            Medulla.PersistentEnvarcGetBool(Medulla.WorkspaceID_ImageMediaBin, out isVisible, true);
            this.kryptonWorkspaceCell7.Visible = isVisible;
            Medulla.PersistentEnvarcGetBool(Medulla.WorkspaceID_PresetTreeView, out isVisible, true);
            this.kryptonWorkspaceCell6.Visible = isVisible;
            Medulla.PersistentEnvarcGetBool(Medulla.WorkspaceID_Histogram, out isVisible, true);
            this.kryptonWorkspaceCell5.Visible = isVisible;
            Medulla.PersistentEnvarcGetBool(Medulla.WorkspaceID_MediaDevice, out isVisible, false);
            this.kryptonWorkspaceCell8.Visible = isVisible;
        }

        void SelectRibbonStartTab() {
            kryptonRibbon.SelectedTab = startRibbonTab;
        }

        private void FormProdrenalin_Load(object sender, EventArgs e)
        {
            // Holding Shift while the form loads selects a reduced startup, which skips the stored
            // service and project settings and the preset loading below.
            bool reducedStartup = (Control.ModifierKeys & Keys.Shift) != 0;

            Medulla.VerboseEvent("App_Load " + (reducedStartup ? "Reduced-Startup" : ""));

            // The layout workaround runs first, and then the viewer label and window title are set
            // before any services are touched.
            LayoutWorkaround();

            UpdateViewerLabel();
            UpdateAppWindowTitle();

            // Nothing below runs in the designer, where the services and persistent settings are
            // not used.
            if (!DesignMode) {
                LoadWorkspace();

                // Stored settings are read only when Medulla.EnvReadable is true and the startup
                // is not reduced.
                if (Medulla.EnvReadable && !reducedStartup)
                {
                    mercalliMediaService.LoadSettings();

                    this.projectManager.LoadSettings();
                    this.projectManager.LoadRecentName();
                }

                // These calls bring the ribbon controls in line with the current state of the
                // service before the user can act on them.
                InitFeatureSupportedControlState();
                InitializeDisplayEvents();
                UpdateViewModeControlState();
                UpdateSplitscreenButtonState();
                UpdateEnhancerControlState();
                SuperLoupeControlState();

                // The master preset file name is set before PerformLoadPresets, which runs later
                // only on a normal startup.
                this.presetService.AutoMasterPresetFileName();

                SelectRibbonStartTab();
                this.kryptonWorkspaceCell3.SelectedPage = this.settingsMediaPage;

                if (!reducedStartup)
                {
                    PerformLoadPresets();
                }

                // The update timer starts only after the setup above, so the first overlay refresh
                // in updateTimer_Tick sees fully initialized services.
                this.updateTimer.Start();
                this.mediaInputDevice.AutoStart();

                GpuCheck();
            }
        }

        /// <summary>
        /// Both counters are raised while saving, so that timer work and notification handlers stay
        /// quiet while save dialogs or project changes run. The finally block lowers them even if
        /// saving throws.
        /// </summary>
        void FormProfApp_FormClosing(object sender, FormClosingEventArgs e) {
            if (!DesignMode) {
                try {
                    this.DisableUpdateTimerCount++;
                    this.DisableNotifyCount++;

                    // During a Windows shutdown the project is saved without asking. Otherwise the
                    // user is asked, and a false result from InteractiveSaveProjectIfModified
                    // cancels the close.
                    if (e.CloseReason == CloseReason.WindowsShutDown) {
                        this.projectManager.InteractiveSaveProjectWithoutRequest();
                    }
                    else {
                        if (!this.projectManager.InteractiveSaveProjectIfModified())
                            e.Cancel = true;
                    }

                    // The project and the media service are closed only when the close goes ahead,
                    // so a cancelled close leaves the work open.
                    if (!e.Cancel) {
                        this.projectManager.CloseProject();
                        this.mediaService.Close();
                    }
                }
                finally {
                    this.DisableUpdateTimerCount--;
                    this.DisableNotifyCount--;
                }

            }
        }

        /// <summary>
        /// After the form has closed, the counters are raised and never lowered, which keeps the
        /// timer and notification handlers inactive for the rest of the shutdown. Presets are saved
        /// automatically only when AutoSaveChangedValues is set.
        /// </summary>
        private void FormProdrenalin_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!DesignMode)
            {
                this.DisableUpdateTimerCount++;
                this.DisableNotifyCount++;

                this.mediaService.Close();

                if (presetService.AutoSaveChangedValues)
                {
                    presetService.AutoSave();
                }
            }
        }

        /// <summary>
        /// Each newly active cell has its close and context buttons hidden and gets the same tab
        /// style. A null NewCell is skipped.
        /// </summary>
        private void kryptonWorkspace_ActiveCellChanged(object sender, ActiveCellChangedEventArgs e)
        {
            if (e.NewCell != null) {
                e.NewCell.Button.CloseButtonDisplay = ButtonDisplay.Hide;
                e.NewCell.Button.ContextButtonDisplay = ButtonDisplay.Hide;
                e.NewCell.Bar.TabStyle = TabStyle.DockAutoHidden;
                e.NewCell.Bar.TabBorderStyle = TabBorderStyle.SlantOutsizeFar;
                e.NewCell.Bar.BarMultiline = BarMultiline.Exactline;
            }
        }

        /// <summary>
        /// The tick does work only when no one has raised DisableUpdateTimerCount. It raises the
        /// counter itself while it runs to block nested work. The flag is cleared before the
        /// update, so a change signalled during the update sets it again for the next tick.
        /// </summary>
        private void updateTimer_Tick(object sender, EventArgs e)
        {
            if (this.DisableUpdateTimerCount == 0) {
                this.DisableUpdateTimerCount++;

                if (this.Need_UpdateFrameViewOverlay) {
                    this.Need_UpdateFrameViewOverlay = false;
                    UpdateFrameViewOverlay();
                }

                this.DisableUpdateTimerCount--;
            }
        }

        private void clipRangeButton_ForwardFocus(object sender, System.EventArgs e)
        {
            timeRuler.Focus();
        }

        private void frameView_InstantMagnifierEnabledChanged(object sender, System.EventArgs e)
        {
            // Keeps the ribbon toggle in step with the magnifier state of the frame view,
            // including changes that did not come from the button.
            InstantMagnifierRibbonGroupButton.Checked = frameView.InstantMagnifierEnabled;
        }

        private void joystickDeviceMediaSpeedInfo_Setup(object sender, System.EventArgs e)
        {
            PerformAppPropertes(AppPropID.Device);
        }

        private void ribbonMediaTranscodeUIGrear_SceneDetectionStarted(object sender, System.EventArgs e) {
            this.kryptonWorkspaceCell3.SelectedPage = this.sourceMediaBinPage;
        }

        private void ribbonMediaTranscodeUIGrear_RefreshCanvasVideo(object sender, System.EventArgs e) {
            this.frameView.RefreshAfterTimeSlide();
        }

        private void ribbonMediaTranscodeUIGrear_Load(object sender, System.EventArgs e) {
            InitConfiguration();
        }

        /// <summary>
        /// The recent-documents list is rebuilt each time the app menu opens. It is cleared first
        /// so that no entries repeat, and each entry's Text holds the file name that Document_Click
        /// loads. Nothing happens before the form is Initialized.
        /// </summary>
        private void ribbon_AppButtonMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (Initialized)
            {
                this.kryptonRibbon.RibbonAppButton.AppButtonRecentDocs.Clear();
                foreach (string fileName in projectManager.RecentNames)
                {
                    KryptonRibbonRecentDoc doc = new KryptonRibbonRecentDoc();

                    doc.Text = fileName;
                    doc.Click += Document_Click;

                    this.kryptonRibbon.RibbonAppButton.AppButtonRecentDocs.Add(doc);
                }
            }
        }

        private void mediaAnalyzeRibbonGroupButton_Click(object sender, System.EventArgs e)
        {
            melveLia.MedullaClr.Medulla.VerboseEvent("mediaAnalyzeRibbonGroupButton_Click");

            PerformAnalyze();
        }

        private void view90RotRightRibbonGroupButton_Click(object sender, System.EventArgs e)
        {
            if (this.DisableNotifyCount == 0) {
                melveLia.MedullaClr.Medulla.VerboseEvent("view90RotRightRibbonGroupButton_Click");
                // Adds a quarter turn (PI/2 radians, converted to float) to the Z-axis rotation.
                // The left button passes the negative value. The handler is ignored while
                // DisableNotifyCount is nonzero.
                this.mercalliMediaService.AddZAxisRotationOffset(System.Convert.ToSingle(System.Math.PI / 2), true);
            }
        }

        private void view90RotLeftRibbonGroupButton_Click(object sender, System.EventArgs e)
        {
            if (this.DisableNotifyCount == 0) {
                melveLia.MedullaClr.Medulla.VerboseEvent("view90RotLeftRibbonGroupButton_Click");
                this.mercalliMediaService.AddZAxisRotationOffset(-System.Convert.ToSingle(System.Math.PI / 2), true);
            }
        }

        /// <summary>
        /// The same handler serves context-menu items and ribbon buttons. Each control's Tag must
        /// hold a boxed Guid naming the split-screen mode, or the cast throws. Senders of any other
        /// type are ignored.
        /// </summary>
        private void splitscreenRibbonButton_Click(object sender, System.EventArgs e)
        {
            if (sender is KryptonContextMenuItem)
            {
                KryptonContextMenuItem kryptonContextMenuItem = (KryptonContextMenuItem)sender;
                if (this.DisableNotifyCount == 0)
                {
                    melveLia.MedullaClr.Medulla.VerboseEvent("splitscreenRibbonButton_Click");
                    this.mercalliMediaService.SetSplitscreenMode((Guid)kryptonContextMenuItem.Tag);
                }
            }
            else if (sender is KryptonRibbonGroupButton)
            {
                KryptonRibbonGroupButton kryptonRibbonGroupButton = (KryptonRibbonGroupButton)sender;
                if (this.DisableNotifyCount == 0)
                {
                    melveLia.MedullaClr.Medulla.VerboseEvent("splitscreenRibbonButton_Click");
                    this.mercalliMediaService.SetSplitscreenMode((Guid)kryptonRibbonGroupButton.Tag);
                }
            }
        }

        private void groupOptionProfileAndRS_AnalyzeVideo(object sender, System.EventArgs e)
        {
            melveLia.MedullaClr.Medulla.VerboseEvent("groupOptionProfileAndRS_AnalyzeVideo");

            PerformAnalyze();
        }

        private void settingsButtonSpecAppMenu_Click(object sender, System.EventArgs e)
        {
            melveLia.MedullaClr.Medulla.VerboseEvent("settingsButtonSpecAppMenu_Click");

            PerformAppPropertes(AppPropID.Default);
        }

        private void enhancerStdRibbonGroupButton_Click(object sender, System.EventArgs e)
        {
            melveLia.MedullaClr.Medulla.VerboseEvent("enhancerStdRibbonGroupButton_Click");
            this.mercalliMediaService.SetColorEnhancer(melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.ColorEnhancerMode.Standard);
        }

        private void enhancerStrongRibbonGroupButton_Click(object sender, System.EventArgs e)
        {
            melveLia.MedullaClr.Medulla.VerboseEvent("enhancerStrongRibbonGroupButton_Click");
            this.mercalliMediaService.SetColorEnhancer(melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.ColorEnhancerMode.Strong);
        }

        private void enhancerDisableRibbonGroupButton_Click(object sender, System.EventArgs e)
        {
            melveLia.MedullaClr.Medulla.VerboseEvent("enhancerDisableRibbonGroupButton_Click");
            this.mercalliMediaService.SetColorEnhancer(melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.ColorEnhancerMode.Disable);
        }

        private void snapShotRibbonGroupButton_Click(object sender, System.EventArgs e)
        {
            melveLia.MedullaClr.Medulla.VerboseEvent("snapShotRibbonGroupButton_Click");
            // Playback is stopped first, and then the frame the view is showing is saved.
            mediaPlayback.Stop();
            frameView.SaveCurrentFrame();
        }

        private void analyseAllRibbonGroupButton_Click(object sender, System.EventArgs e)
        {
            melveLia.MedullaClr.Medulla.VerboseEvent("analyseAllRibbonGroupButton_Click");
            // Playback is stopped before the analysis transcode starts. The bin is then asked to
            // update its caret media.
            mediaPlayback.Stop();
            mediaAnalyseTranscodeService.Start();
            this.sourceMediaBin.PerformUpdateCaretMedia();
        }

        private void cameraRibbonGroup_DialogBoxLauncherClick(object sender, System.EventArgs e)
        {
            melveLia.MedullaClr.Medulla.VerboseEvent("cameraRibbonGroup_DialogBoxLauncherClick");
            PerformCameraIntrinsicProperties();
        }

        private void instantMagnifierRibbonGroupButton_Click(object sender, System.EventArgs e)
        {
            melveLia.MedullaClr.Medulla.VerboseEvent("instantMagnifierRibbonGroupButton_Click");

            this.frameView.InstantMagnifierEnabled = InstantMagnifierRibbonGroupButton.Checked;
        }

        private void superLoupeRibbonGroupButton_Click(object sender, System.EventArgs e)
        {
            melveLia.MedullaClr.Medulla.VerboseEvent("superLoupeRibbonGroupButton_Click");

            mercalliMediaService.SetSuperLoupeEnabled(superLoupeRibbonGroupButton.Checked);
        }

        private void printDialogContextMenuItem_Click(object sender, System.EventArgs e)
        {
            mediaPrint.ShowPrintDialog();
        }

        private void printPreviewContextMenuItem_Click(object sender, System.EventArgs e)
        {
            mediaPrint.ShowPreviewDialog();
        }

        private void mediaTranscodeService_CreateMonolithicTranscoder(object sender, melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent.CreateMonolithicTranscoderEventArgs e)
        {
            // The monolithic transcoder is built from the event args and handed back through
            // e.Transcoder.
            e.Transcoder = melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.MediaClipMonolithicTranscoderImp.From(e);
        }

        /// <summary>
        /// The clip's identity is looked up and registered with mercalliMediaService before the
        /// transcoder is built with it. When the clip still needs analysis under the current
        /// AnalyzeRangeMode, an analyze action for the same clip and identity is attached as
        /// e.PreAction.
        /// </summary>
        private void mediaTranscodeService_CreateClipTranscoder(object sender, melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent.CreateClipTranscoderEventArgs e)
        {
            object clipIdentity = this.mercalliProjectService.MercalliUnitFor(e.SourceClip);
            this.mercalliMediaService.UpdateExportClipIdentity(e.SourceClip, clipIdentity);

            e.Transcoder = new melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.MercalliClipTranscoder(e.SourceClip, e.TargetClip, e.Settings, e.TryoutMode, this.mercalliMediaService.SourceDecoImage, this.mercalliMediaService.TargetDecoImage, this.mercalliMediaService.GetCommonDisplayAttributs(), clipIdentity, e.MonolithicTranscoder);

            if (this.mercalliProjectService.AnalysisRequired(e.SourceClip, this.mercalliMediaService.AnalyzeRangeMode))
                e.PreAction = new melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.MercalliClipTranscoderAnalyzeAction(e.SourceClip, e.TargetClip, clipIdentity, this.mercalliMediaService.AnalyzeRangeMode);
        }

        /// <summary>
        /// Registers the clip identity with the media service again once the transcoder for that
        /// clip has finished.
        /// </summary>
        private void mediaTranscodeService_FinishedClipTranscoder(object sender, melveLia.MedullaClr.MediaClr.Service.MediaTranscodeServiceComponent.FinishedClipTranscoderEventArgs e)
        {
            object clipIdentity = this.mercalliProjectService.MercalliUnitFor(e.SourceClip);
            this.mercalliMediaService.UpdateExportClipIdentity(e.SourceClip, clipIdentity);
        }

        /// <summary>
        /// Raises DisableUpdateTimerCount for the length of the transcode and removes the overlay.
        /// EndTranscoding lowers the counter, so Begin and End must come in pairs or the timer
        /// stays paused.
        /// </summary>
        private void mediaTranscodeService_BeginTranscoding(object sender, System.EventArgs e)
        {
            melveLia.MedullaClr.Medulla.VerboseEvent("mediaTranscodeService_BeginTranscoding");
            this.DisableUpdateTimerCount++;
            CloseFrameViewOverlayControl();
        }

        private void mediaTranscodeService_EndTranscoding(object sender, System.EventArgs e)
        {
            melveLia.MedullaClr.Medulla.VerboseEvent("mediaTranscodeService_EndTranscoding");
            this.DisableUpdateTimerCount--;
        }

        /// <summary>
        /// Lowers the timer-pause counter when the analysis transcode ends, and then refreshes
        /// mercalliMediaService.
        /// </summary>
        private void mediaAnalyseTranscodeService_EndTranscoding(object sender, System.EventArgs e)
        {
            melveLia.MedullaClr.Medulla.VerboseEvent("mediaAnalyseTranscodeService_EndTranscoding");
            this.DisableUpdateTimerCount--;
            this.mercalliMediaService.Refresh();
        }

        private void mediaTranscodeProgress_CreateProgressForm(object sender, melveLia.MedullaClr.MediaClr.FormControls.MediaTranscodeProgressComponent.CreateProgressFormEventArgs e)
        {
            e.ProgressForm = new FormTranscode();
        }

        /// <summary>
        /// The overlay is hidden while media plays and worked out again as soon as playback stops.
        /// </summary>
        private void mediaProperty_PlayingChanged(object sender, System.EventArgs e)
        {
            if (this.Initialized) {
                if (this.mediaProperty.Playing)
                    CloseFrameViewOverlayControl();
                else
                    UpdateFrameViewOverlay();
            }
        }

        /// <summary>
        /// Changing the media range marks the current project as touched.
        /// </summary>
        private void mediaProperty_MediaRangeChanged(object sender, System.EventArgs e)
        {
            if (this.Initialized && !this.DesignMode && !this.Disposing) {
                this.projectManager.TouchCurrentProject();
            }
        }

        /// <summary>
        /// Only sets the flag here. The overlay itself is rebuilt on the next timer tick.
        /// </summary>
        private void mediaBinSource_BinClipsChanged(object sender, System.EventArgs e) {
            if (this.Initialized && !this.DesignMode && !this.Disposing) {
                this.Need_UpdateFrameViewOverlay = true;
            }
        }

        private void mediaBinSource_TouchCountChanged(object sender, System.EventArgs e) {
            if (this.Initialized && !this.DesignMode && !this.Disposing) {
                this.projectManager.TouchCurrentProject();
            }
        }

        private void sourceMediaBinTools_EditProperties(object sender, melveLia.MedullaClr.MediaClr.FormControls.MediaBinListViewControl.ItemEventArgs e)
        {
            PerformSourceClipProperties(e.Clips);
        }

        /// <summary>
        /// Holds one WaitCursorSpan for as long as the media service waits. The null checks stop a
        /// second span from being created while one is held, and stop a span from being disposed
        /// twice.
        /// </summary>
        private void mediaService_WaitingChanged(object sender, System.EventArgs e)
        {
            if (mediaService.Waiting) {
                if (this.MediaServiceWaitObject == null)
                    this.MediaServiceWaitObject = new WaitCursorSpan();
            }
            else {
                if (this.MediaServiceWaitObject != null) {
                    this.MediaServiceWaitObject.Dispose();
                    this.MediaServiceWaitObject = null;
                }
            }
        }

        private void projectManager_CurrentProjectModifiedChanged(object sender, System.EventArgs e)
        {
            if (Initialized) {
                UpdateAppWindowTitle();
            }
        }

        private void projectManager_AligibleChanged(object sender, System.EventArgs e)
        {
            if (Initialized)
            {
                UpdateAppWindowTitle();
                UpdatePrintMenuState();
            }
        }

        /// <summary>
        /// Can only narrow the project actions: an action that is already disallowed stays
        /// disallowed, and an allowed one stays allowed only when the bin holds clips. Example:
        /// with an empty bin, New, Close, Save and Save As all become false.
        /// </summary>
        private void projectManager_AligibleStatus(object sender, melveLia.pProject.ProjectManagerComponent.AligibleStatusEventArgs e)
        {
            bool btnStatus = this.sourceMediaBin.BinClips != null && this.sourceMediaBin.BinClips.Count > 0;

            if (e.NewProjectAligible)
                e.NewProjectAligible = btnStatus;

            if (e.CloseProjectAligible)
                e.CloseProjectAligible = btnStatus;

            if (e.SaveProjectAligible)
                e.SaveProjectAligible = btnStatus;

            if (e.SaveProjectAsAligible)
                e.SaveProjectAsAligible = btnStatus;
        }

        /// <summary>
        /// A new project resets the timeline zoom and the ribbon tab, empties the bin, drops the
        /// undo history and turns trimming on.
        /// </summary>
        private void projectManager_ActionNewProject(object sender, melveLia.pProject.ProjectManagerComponent.InteractiveEventArgs e) {
            ResetTimelineZoom();
            SelectRibbonStartTab();
            this.sourceMediaBin.ClearBin();
            this.mercalliMediaService.ClearUndo();
            this.mediaProperty.Trimming = true;
        }

        /// <summary>
        /// Notifications from the media service are off for the whole inner interactive action.
        /// When it ends they are turned back on with a sync.
        /// </summary>
        private void projectManager_InnerInteractiveActionChanged(object sender, System.EventArgs e)
        {
            if (this.projectManager.InnerInteractiveAction)
                this.mercalliMediaService.DisableNotifing();
            else
                this.mercalliMediaService.EnableNotifingAndSync(true);
        }

        private void projectManager_ActionLoadProject(object sender, melveLia.pProject.ProjectManagerComponent.InteractiveEventArgs e) {
            using (new WaitCursorSpan()) {
                // When the bin already has clips, the media singleton is not restored from the
                // file and SetCaretClip is not requested, so the clips already in the bin decide
                // the starting state.
                bool targetClippedClips = (this.sourceMediaBin.BinClips.Count > 0);

                melveLia.MedullaClr.MedullaSerialization serializationObj = melveLia.MedullaClr.MedullaSerialization.LoadBinaryFile(e.FileName);

                mercalliMediaService.ClearUndo();

                melveLia.MedullaClr.MediaClr.Service.ImportMediaClipCollectionInfo importCollectionInfo = new melveLia.MedullaClr.MediaClr.Service.ImportMediaClipCollectionInfo();

                if (!targetClippedClips) {
                    melveLia.MedullaClr.MediaClr.Service.MediaSingletonComponent.Singleton.Deserialize(serializationObj);
                    importCollectionInfo.SetCaretClip = true;
                }

                // DeserializeBinClips fills importCollectionInfo, whose ClipInfos are passed to
                // the media service below, so this call must come first.
                this.sourceMediaBin.DeserializeBinClips(serializationObj, importCollectionInfo);

                // If clips were loaded but none became the caret, the first clip is chosen.
                if (this.sourceMediaBin.BinClips.Count > 0 && this.sourceMediaBin.CaretClip == null)
                    this.sourceMediaBin.CaretClip = this.sourceMediaBin.BinClips[0];

                mercalliMediaService.DeserializeMediaBinClips(serializationObj, importCollectionInfo.ClipInfos);

                mercalliMediaService.Refresh();
                SelectRibbonStartTab();
            }
        }

        /// <summary>
        /// The write order (media singleton, bin clips, media-service data) matches the read order
        /// in projectManager_ActionLoadProject. CommitFinished must run before SaveFile, and the
        /// persistent environment values are saved afterwards.
        /// </summary>
        private void projectManager_ActionSaveProject(object sender, melveLia.pProject.ProjectManagerComponent.InteractiveEventArgs e) {
            using (new WaitCursorSpan()) {
                melveLia.MedullaClr.MedullaSerialization serializationObj = melveLia.MedullaClr.MedullaSerialization.CreateBinaryWriter();

                melveLia.MedullaClr.MediaClr.Service.MediaSingletonComponent singleton = melveLia.MedullaClr.MediaClr.Service.MediaSingletonComponent.Singleton;
                singleton.Serialize(serializationObj);

                this.sourceMediaBin.SerializeBinClips(serializationObj);

                mercalliMediaService.SerializeMediaBinClips(serializationObj);

                serializationObj.CommitFinished();
                serializationObj.SaveFile(e.FileName);

                melveLia.MedullaClr.Medulla.SavePersistentEnvarc();
            }
        }

        private void projectManager_ActionCloseProject(object sender, melveLia.pProject.ProjectManagerComponent.InteractiveEventArgs e)
        {
            mercalliMediaService.ClearUndo();
        }

        /// <summary>
        /// Only KryptonRibbonRecentDoc entries are wired to this handler. Their Text is the project
        /// file passed to InteractiveLoadProjectFile.
        /// </summary>
        void Document_Click(object sender, EventArgs e) {
            KryptonRibbonRecentDoc recentDoc = (KryptonRibbonRecentDoc)sender;
            this.projectManager.InteractiveLoadProjectFile(recentDoc.Text, true);
        }

        /// <summary>
        /// Works like mediaService_WaitingChanged, but keeps its own span for the mercalli media
        /// service, so both services can hold a wait cursor independently.
        /// </summary>
        private void mercalliMediaService_WaitingChanged(object sender, EventArgs e)
        {
            if (mercalliMediaService.Waiting) {
                if (MercalliMediaServiceWaitObject == null)
                    this.MercalliMediaServiceWaitObject = new WaitCursorSpan();
            }
            else {
                if (MercalliMediaServiceWaitObject != null) {
                    this.MercalliMediaServiceWaitObject.Dispose();
                    this.MercalliMediaServiceWaitObject = null;
                }
            }
        }

        /// <summary>
        /// Refreshes both the view-mode and enhancer controls, because processing availability
        /// affects both.
        /// </summary>
        private void mercalliMediaService_ProcessingEnabledChanged(object sender, EventArgs e)
        {
            if (!this.DesignMode && !this.Disposing) {
                UpdateViewModeControlState();
                UpdateEnhancerControlState();
            }
        }

        private void mercalliMediaService_ProcessingRenderEnabledChanged(object sender, EventArgs e)
        {
            if (!this.DesignMode && !this.Disposing) {
                UpdateViewModeControlState();
            }
        }

        /// <summary>
        /// A change in analysis state marks the overlay for the next timer tick and updates the
        /// window title.
        /// </summary>
        private void mercalliMediaService_AnalyzingChanged(object sender, EventArgs e)
        {
            if (!this.DesignMode && !this.Disposing) {
                Need_UpdateFrameViewOverlay = true;
                UpdateAppWindowTitle();
            }
        }

        private void mercalliMediaService_AnalyzingProgressChanged(object sender, EventArgs e)
        {
            if (!this.DesignMode && !this.Disposing) {
                UpdateAppWindowTitle();
            }
        }

        private void mercalliMediaService_SplitscreenModeChanged(object sender, EventArgs e)
        {
            if (!this.DesignMode && !this.Disposing)
            {
                UpdateSplitscreenButtonState();
            }
        }

        /// <summary>
        /// Updates the mercalli state right away, while the overlay waits for the timer.
        /// </summary>
        private void mercalliMediaService_AnalysisRequiredChanged(object sender, EventArgs e)
        {
            if (!this.DesignMode && !this.Disposing) {
                UpdateMercalliState();
                Need_UpdateFrameViewOverlay = true;
            }
        }

        private void mercalliMediaService_MediaChanged(object sender, EventArgs e)
        {
            if (!this.DesignMode && !this.Disposing && Initialized) {
                UpdateViewerLabel();
            }
        }

        private void mercalliMediaService_ColorEnhancerEnabledChanged(object sender, EventArgs e)
        {
            if (!this.DesignMode && !this.Disposing && Initialized) {
                UpdateEnhancerControlState();
            }
        }
        private void mercalliMediaService_SuperLoupeEnabledChanged(object sender, EventArgs e)
        {
            if (!this.DesignMode && !this.Disposing && Initialized)
            {
                SuperLoupeControlState();
            }
        }

        /// <summary>
        /// Runs UpdateViewZoom only for user changes. frameView_DisplayScaleChanged raises
        /// DisableNotifyCount while it writes the slider, so that write does not feed back into the
        /// view zoom.
        /// </summary>
        private void toolStripZoomSlider_ValueChanged(object sender, System.EventArgs e)
        {
            if (this.Initialized && !this.DesignMode && this.DisableNotifyCount == 0) {
                UpdateViewZoom();
            }
        }

        private void presetService_UpdatePresetData(object sender, melveLia.MedullaClr.MediaClr.Krypton.PresetValueTreeService.PresetDataEventArgs e)
        {
            // The request is cancelled when processing is off or the tree data type is neither
            // Guid.Empty nor the effect-preset type. Otherwise a preset is built from e.Filter and
            // stamped with the effect-preset type.
            if (!this.mercalliMediaService.ProcessingEnabled || (e.DataType != Guid.Empty && e.DataType != Medulla.ValueTreeDataType_EffectPreset)) {
                e.Cancel = true;
            }
            else {
                e.Preset = this.mercalliMediaService.CreatePreset(e.Filter);
                e.DataType = Medulla.ValueTreeDataType_EffectPreset;
            }
        }

        private void presetService_ApplyPresetData(object sender, melveLia.MedullaClr.MediaClr.Krypton.PresetValueTreeService.PresetDataEventArgs e)
        {
            // Only effect presets are applied, and only while processing is enabled. All other
            // cases cancel the request.
            if (!this.mercalliMediaService.ProcessingEnabled || e.DataType != Medulla.ValueTreeDataType_EffectPreset) {
                e.Cancel = true;
            }
            else {
                this.mercalliMediaService.ApplyPreset(e.Preset);
            }
        }

        private void presetService_AligibleStatus(object sender, melveLia.MedullaClr.MediaClr.Krypton.PresetValueTreeService.AligibleStatusEventArgs e)
        {
            // Applying is allowed whenever processing is enabled. Updating is allowed only for
            // effect-preset data while processing is enabled, and is false for every other type.
            e.UpdatePresetAligible = false;
            e.ApplyPresetAligible = this.mercalliMediaService.ProcessingEnabled;

            if (e.DataType == Medulla.ValueTreeDataType_EffectPreset) {
                e.UpdatePresetAligible = this.mercalliMediaService.ProcessingEnabled;
            }
        }

        private void presetService_GetUpdatePresetFilter(object sender, melveLia.MedullaClr.MediaClr.Krypton.PresetValueTreeService.PresetDataEventArgs e)
        {
            PerformPresetFilter(e);
        }

        /// <summary>
        /// Copies the frame view's DisplayScale into the zoom slider, converted to decimal, while
        /// DisableNotifyCount is raised, so toolStripZoomSlider_ValueChanged does not push the
        /// value back to the view.
        /// </summary>
        private void frameView_DisplayScaleChanged(object sender, EventArgs e)
        {
            if (this.Initialized && !this.DesignMode && this.DisableNotifyCount == 0) {
                this.DisableNotifyCount++;

                this.toolStripZoomSlider.Value = (decimal)this.frameView.DisplayScale;

                this.DisableNotifyCount--;
            }
        }
    }
}
