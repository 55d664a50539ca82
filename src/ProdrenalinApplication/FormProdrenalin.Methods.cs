/*
 * Holds the form's helper routines: ribbon and frame-view wiring at start-up, localized titles for
 * preset items, refreshing ribbon button state and the window title from the media, Mercalli and
 * project services, and opening modal property and analysis dialogs. Most Update methods return at
 * once until Initialized is true. While they change control state, they raise DisableNotifyCount
 * and lower it again afterwards. InitConfiguration copies the forensic-mode switch into
 * SuperLoupeSupported, and InitFeatureSupportedControlState reads that flag, so InitConfiguration
 * has to run first for the ribbon visibility to match the mode.
 */
namespace ProdrenalinApplication
{
	using System;
	using System.Collections.Generic;
	using System.IO;

	using System.Windows.Forms;

	using ComponentFactory.Krypton.Toolkit;
	using ComponentFactory.Krypton.Workspace;
	using ComponentFactory.Krypton.Navigator;
	using ComponentFactory.Krypton.Ribbon;


	using melveLia;
	using melveLia.Medulla;
	using melveLia.MedullaClr;
	using melveLia.MedullaClr.MediaClr;
	using melveLia.MedullaClr.MediaClr.Krypton;
	using melveLia.MedullaClr.MediaClr.Service;
	using melveLia.pSystemClr.ContainerClr;

	using melveLia.MercalliUI;
	using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;

	using melveLia.UI.Controls.ZoomSlider;
	using melveLia.MedullaClr.MediaClr.FormControls;

	public partial class FormProdrenalin : KryptonForm
	{

		#region "Initialization / custom control events"


		/// <summary>
		/// Builds one encode-settings menu item bound to the transcode service, with video-or-image
		/// and audio-or-none format lists and visible pixel depth, quality and pixel size (aspect
		/// kept). It then appends a settings heading followed by that item to the export settings
		/// context menu.
		/// </summary>
		void InitializeRibbonExtraButtons()
		{
			EncodeSettingsToolStripItem FileSettingsMenuItem = new EncodeSettingsToolStripItem();
			FileSettingsMenuItem.TranscodeService = mediaTranscodeService;
			FileSettingsMenuItem.ConfigTypeA();
			FileSettingsMenuItem.Control.VideoFormatType = EncodeFormatCombobox.FormatType.VideoOrImage;
			FileSettingsMenuItem.Control.AudioFormatType = EncodeFormatCombobox.FormatType.AudioOrNone;
			FileSettingsMenuItem.Control.PixelDepthVisible = true;
			FileSettingsMenuItem.Control.QualityVisible = true;
			FileSettingsMenuItem.Control.KeepPixelSizeAspect = true;
			FileSettingsMenuItem.Control.PixelSizeVisible = true;

			exportSettingsContextMenuItems.Items.Add(new KryptonContextMenuHeading(Localize.Title_Settings_EFF8F7F4404C48188C82016167BEC914));
			exportSettingsContextMenuItems.Items.Add(FileSettingsMenuItem);
		}

		/// <summary>
		/// All six splitscreen buttons share one Click handler and differ only by the splitscreen
		/// mode value stored in their Tag. The three export buttons copy their Tag from the
		/// matching view button, so both rows select identical modes; there is no export
		/// counterpart for the Source button.
		/// </summary>
		void InitializeDisplayButtons()
		{
			//
			// View
			//
			ccd90RibbonGroupClusterButton.Click += new EventHandler(view90RotLeftRibbonGroupButton_Click);
			cd90RibbonGroupClusterButton.Click += new EventHandler(view90RotRightRibbonGroupButton_Click);

			viewSourceRibbonGroupButton.Tag = melveLia.MedullaClr.MediaClr.MediaParam.MediaSplitscreenValue_OnlySource;
			viewSourceRibbonGroupButton.Click += new EventHandler(splitscreenRibbonButton_Click);
			viewResultRibbonGroupButton.Tag = melveLia.MedullaClr.MediaClr.MediaParam.MediaSplitscreenValue_OnlyTarget;
			viewResultRibbonGroupButton.Click += new EventHandler(splitscreenRibbonButton_Click);
			viewVrtSplitRibbonGroupButton.Tag = melveLia.MedullaClr.MediaClr.MediaParam.MediaSplitscreenValue_TopToBottom;
			viewVrtSplitRibbonGroupButton.Click += new EventHandler(splitscreenRibbonButton_Click);
			viewHrzSplitRibbonGroupButton.Tag = melveLia.MedullaClr.MediaClr.MediaParam.MediaSplitscreenValue_LeftToRight;
			viewHrzSplitRibbonGroupButton.Click += new EventHandler(splitscreenRibbonButton_Click);

			// ExportDialogControl
			exportViewResultRibbonGroupButton.Tag = viewResultRibbonGroupButton.Tag;
			exportViewResultRibbonGroupButton.Click += new EventHandler(splitscreenRibbonButton_Click);
			exportViewHrzSplitRibbonGroupButton.Tag = viewHrzSplitRibbonGroupButton.Tag;
			exportViewHrzSplitRibbonGroupButton.Click += new EventHandler(splitscreenRibbonButton_Click);
			exportViewVrtSplitRibbonGroupButton.Tag = viewVrtSplitRibbonGroupButton.Tag;
			exportViewVrtSplitRibbonGroupButton.Click += new EventHandler(splitscreenRibbonButton_Click);
		}

		/// <summary>
		/// Routes the inner frame view's extra drag-over and drop notifications to this form's
		/// handlers.
		/// </summary>
		void InitializeDisplayEvents()
		{
			frameView.FrameView.ExtraDragOver += new EventHandler<FrameViewControl.DragValueEventArgs>(FrameView_ExtraDragOver);
			frameView.FrameView.ExtraDragDrop += new EventHandler<FrameViewControl.DragValueEventArgs>(FrameView_ExtraDragDrop);
		}


		/// <summary>
		/// Forensic groups appear only when super loupe is supported, and in that case the vertical
		/// and horizontal split buttons of both the view and export rows are hidden; with no super
		/// loupe support the reverse holds. Source and Result buttons stay visible either way.
		/// </summary>
		void InitFeatureSupportedControlState()
		{
			forensicViewRibbonGroupSeparator.Visible = mercalliMediaService.SuperLoupeSupported;
			forensicViewRibbonGroupTriple.Visible = mercalliMediaService.SuperLoupeSupported;

			viewVrtSplitRibbonGroupButton.Visible = !mercalliMediaService.SuperLoupeSupported;
			viewHrzSplitRibbonGroupButton.Visible = !mercalliMediaService.SuperLoupeSupported;

			exportViewVrtSplitRibbonGroupButton.Visible = !mercalliMediaService.SuperLoupeSupported;
			exportViewHrzSplitRibbonGroupButton.Visible = !mercalliMediaService.SuperLoupeSupported;
		}

		/// <summary>
		/// The preset tree resolves display text through the shared Localizer, which maps GUID
		/// strings to localized titles.
		/// </summary>
		void InitializeLocalizer()
		{
			presetTreeView.TextLocalizer = Localizer;

			Localizer.Add("24FDA80B-F8C0-4835-B450-C4456D874896", Localize.ParamTitle_Tint_24FDA80BF8C04835B450C4456D874896);
			Localizer.Add("BE2F651E-F188-44A6-B626-C6C2054308F5", Localize.ParamTitle_SplitToning_BE2F651EF18844A6B626C6C2054308F5);
			Localizer.Add("F230B126-85B5-44B3-9BF6-16E60FC12330", Localize.ParamTitle_Tune_F230B12685B544B39BF616E60FC12330);
			Localizer.Add("2F16B443-2490-4222-A77D-FE1608522782", Localize.ParamTitle_DenoiseSharpen_2F16B44324904222A77DFE1608522782);
			Localizer.Add("7AB31A4B-6FB4-4F97-A9C1-A0BAEF860015", Localize.ParamTitle_ToneCurve_7AB31A4B6FB44F97A9C1A0BAEF860015);
			Localizer.Add("9871325A-666B-4BAF-8EB6-763D57808FF1", Localize.ParamTitle_Layout_9871325A666B4BAF8EB6763D57808FF1);
			Localizer.Add("45D24A5D-5E95-45E3-BEDA-75E3742152DC", Localize.ParamTitle_Enhancer_45D24A5D5E9545E3BEDA75E3742152DC);
			Localizer.Add("F8ECAB6E-7119-4D9D-A96F-BBEC5575E0D9", Localize.ParamTitle_Channel_F8ECAB6E71194D9DA96FBBEC5575E0D9);
			Localizer.Add("54C50482-4DCE-441A-A9B9-0A0411635189", Localize.ParamTitle_Color_54C504824DCE441AA9B90A0411635189);
			Localizer.Add("4433389B-16CC-4B21-B1DE-D4EA9E3130A8", Localize.ParamTitle_Vignette_4433389B16CC4B21B1DED4EA9E3130A8);
			Localizer.Add("009E42B3-C324-426F-BD58-1F0FBE4F558E", Localize.ParamTitle_ColorEnhancers_009E42B3C324426FBD581F0FBE4F558E);
			Localizer.Add("B3DAEEB6-B1DC-44E1-A934-421BF700E321", Localize.ParamTitle_BasicColors_B3DAEEB6B1DC44E1A934421BF700E321);
			Localizer.Add("15C34ABB-EA1F-4B63-845A-D08933459618", Localize.ParamTitle_BasicValues_15C34ABBEA1F4B63845AD08933459618);
			Localizer.Add("0E0893D5-CEFA-4B7D-BA54-2F33E1E5B4FE", Localize.ParamTitle_Location_0E0893D5CEFA4B7DBA542F33E1E5B4FE);
			Localizer.Add("82D829E9-F92D-475C-82EA-9EDB301D2FBB", Localize.ParamTitle_Spotlight_82D829E9F92D475C82EA9EDB301D2FBB);
			Localizer.Add("4C1049EB-1418-450F-B01A-81410361EF99", Localize.ParamTitle_Optics_4C1049EB1418450FB01A81410361EF99);
			
			Localizer.Add("AD78B756-754F-41FE-AAAF-8EDBECBE3ADC", Localize.Standard_Effects_AD78B756754F41FEAAAF8EDBECBE3ADC);
			Localizer.Add("5F4B0E61-5D53-4247-AF8F-851E7FB61B70", Localize.Title_Camera_5F4B0E615D534247AF8F851E7FB61B70);

			Localizer.Add("4953A976-CD22-459E-9444-D0ADB3A3448B", Localize.Param_WhiteBalance_4953A976CD22459E9444D0ADB3A3448B);
			Localizer.Add("3F528B79-5250-4406-A8D1-0FF55431AE7B", Localize.Param_Exposure_3F528B7952504406A8D10FF55431AE7B);
			Localizer.Add("67C643A7-DF7D-4F02-B271-877089093661", Localize.Param_ColorShift_67C643A7DF7D4F02B271877089093661);
			Localizer.Add("1F3ABEAD-7822-4E67-9DC1-BD6CAC2B1240", Localize.Param_Saturation_1F3ABEAD78224E679DC1BD6CAC2B1240);
			Localizer.Add("9DBB18AF-8712-4D46-B79B-BBA25EF5A84D", Localize.Param_Brightness_9DBB18AF87124D46B79BBBA25EF5A84D);
			Localizer.Add("45C383D1-B80F-487F-872C-E9FFAB30FEC8", Localize.Standard_Sharpness_45C383D1B80F487F872CE9FFAB30FEC8);
			Localizer.Add("7B0B18D5-AE2B-48BE-8AE9-16A6E78CED7E", Localize.Title_Stabilization_7B0B18D5AE2B48BE8AE916A6E78CED7E);
			Localizer.Add("80E1ECEF-A727-4D87-BE27-94FDF458088A", Localize.Title_CameraOptics_80E1ECEFA7274D87BE2794FDF458088A);
			                                                                    
			Localizer.Add("1306EFF8-092F-4437-AC32-0A1D1D8AC178", Localize.Param_Border_1306EFF8092F4437AC320A1D1D8AC178);
			Localizer.Add("2FA2B119-B10E-4353-A0EB-B2F67B945FF4", Localize.Title_LooksCold_2FA2B119B10E4353A0EBB2F67B945FF4);
			Localizer.Add("A044758B-0496-4CCA-9E00-62519812D0C5", Localize.Title_LooksWarm_A044758B04964CCA9E0062519812D0C5);

			// These two entries are built as composite labels, for example " [ Camera ]  Reset",
			// combining a category title in brackets with the reset text.
			Localizer.Add("EFFF2EBA-9531-4916-A141-AF33A539407A", " [ " + Localize.Title_Camera_5F4B0E615D534247AF8F851E7FB61B70 + " ]  " + Localize.Standard_Reset_83D71C9C2DB84826A215D37A87233CF7);
			Localizer.Add("7E9D3F34-258E-4b7b-9894-1A42C3F74ADF", " [ " + Localize.Standard_Effects_AD78B756754F41FEAAAF8EDBECBE3ADC + " ]  " + Localize.Standard_Reset_83D71C9C2DB84826A215D37A87233CF7);
		}


		/// <summary>
		/// Super loupe support follows Program.ForensicMode; the button visibility set in
		/// InitFeatureSupportedControlState depends on this having been assigned.
		/// </summary>
		void InitConfiguration()
		{
			mercalliMediaService.SuperLoupeSupported = Program.ForensicMode;
		}

		#endregion

		#region "Update view"

		/// <summary>
		/// The viewer tab shows only the file name of the current media path; with no media it is
		/// set to a single space.
		/// </summary>
		void UpdateViewerLabel()
		{
			if (Initialized == false)
				return;

			if (mediaService.Media == null)
				viewerPage.Text = " ";
			else
			{
				// For example, a media path of C:\clips\take1.mp4 gives the tab text take1.mp4.
				viewerPage.Text = Path.GetFileName(mediaService.Media.Path);
			}
		}

		/// <summary>
		/// While analysis runs, the title leads with progress: AnalyzingProgress is treated as a
		/// fraction, so 0.375 with media take1.mp4 gives "37.5%  take1.mp4 -- " followed by
		/// AppTitle (format slots 0, 2, 1 in that order). Otherwise it shows the project file name,
		/// if any, then AppTitle, with "*" marking unsaved changes.
		/// </summary>
		void UpdateAppWindowTitle()
		{
			if (Initialized == false)
				return;

			if (mercalliMediaService.Analyzing)
				Text = string.Format("{0:0.0}%  {2} -- {1}", 100.0f * mercalliMediaService.AnalyzingProgress, AppTitle, Path.GetFileName(mediaService.Media.Path));
			else
			{
				// Without a project file name the title is AppTitle plus an optional "*"; with one
				// it is "name* -- AppTitle" when modified or "name -- AppTitle" when not.
				if (string.IsNullOrEmpty(projectManager.ProjectFileName) == true)
					Text = AppTitle + (projectManager.CurrentProjectModified ? "*" : "");
				else
					Text = projectManager.ProjectFileName + (projectManager.CurrentProjectModified ? "* -- " : " -- ") + AppTitle;
			}
		}

		/// <summary>
		/// The zoom slider value is used directly as the display scale. Any scale above 1.0 adds
		/// 200 px of scroll padding on every side, and 1.0 or below uses none: a value of 2 gives
		/// Padding(200) and DisplayScale 2, while 0.5 gives Padding(0). The counter is lowered in
		/// finally, so it is restored even if a setter throws.
		/// </summary>
		void UpdateViewZoom()
		{
			try
			{
				DisableNotifyCount++;

				float scale = (float)toolStripZoomSlider.Value;
				if (scale > 1.0f)
				{
					// Note: 200px extra for all directions
					frameView.ScrollEnlargement = new Padding(200);
				}
				else
				{
					frameView.ScrollEnlargement = new Padding(0);
				}
				frameView.DisplayScale = scale;
			}
			finally
			{
				DisableNotifyCount--;
			}
		}

		/// <summary>
		/// Rotation and snapshot buttons need both processing and render layout enabled. The
		/// splitscreen, magnifier and super loupe buttons and the camera group's dialog launcher
		/// need only processing, and the export splitscreen buttons mirror their view counterparts.
		/// </summary>
		void UpdateViewModeControlState()
		{
			if (Initialized == false)
				return;

			try
			{
				DisableNotifyCount++;

				bool procesing = mercalliMediaService.ProcessingEnabled;
				bool renderLayout = mercalliMediaService.ProcessingRenderEnabled;

				ccd90RibbonGroupClusterButton.Enabled = procesing && renderLayout;
				cd90RibbonGroupClusterButton.Enabled = procesing && renderLayout;

				viewSourceRibbonGroupButton.Enabled = procesing;
				viewResultRibbonGroupButton.Enabled = procesing;
				viewVrtSplitRibbonGroupButton.Enabled = procesing;
				viewHrzSplitRibbonGroupButton.Enabled = procesing;

				// Copies are taken after the view buttons are set, so the export row always ends
				// up matching the view row.
				exportViewResultRibbonGroupButton.Enabled = viewResultRibbonGroupButton.Enabled;
				exportViewHrzSplitRibbonGroupButton.Enabled = viewHrzSplitRibbonGroupButton.Enabled;
				exportViewVrtSplitRibbonGroupButton.Enabled = viewVrtSplitRibbonGroupButton.Enabled;

				snapShotRibbonGroupButton.Enabled = procesing && renderLayout;
				cameraRibbonGroup.DialogBoxLauncher = procesing;
				InstantMagnifierRibbonGroupButton.Enabled = procesing;
				superLoupeRibbonGroupButton.Enabled = procesing;

			}
			finally
			{
				DisableNotifyCount--;
			}
		}

		/// <summary>
		/// Checks whichever view button matches the current splitscreen mode and unchecks the rest;
		/// a mode matching none of the four leaves all unchecked. The export row then mirrors the
		/// view row's check marks.
		/// </summary>
		void UpdateSplitscreenButtonState()
		{
			if (Initialized == false)
				return;

			Guid mode = mercalliMediaService.SplitscreenMode;

			DisableNotifyCount++;
			viewSourceRibbonGroupButton.Checked = (mode == MediaParam.MediaSplitscreenValue_OnlySource);
			viewResultRibbonGroupButton.Checked = (mode == MediaParam.MediaSplitscreenValue_OnlyTarget);
			viewHrzSplitRibbonGroupButton.Checked = (mode == MediaParam.MediaSplitscreenValue_LeftToRight);
			viewVrtSplitRibbonGroupButton.Checked = (mode == MediaParam.MediaSplitscreenValue_TopToBottom);

			exportViewResultRibbonGroupButton.Checked = viewResultRibbonGroupButton.Checked;
			exportViewHrzSplitRibbonGroupButton.Checked = viewHrzSplitRibbonGroupButton.Checked;
			exportViewVrtSplitRibbonGroupButton.Checked = viewVrtSplitRibbonGroupButton.Checked;
			DisableNotifyCount--;
		}

		/// <summary>
		/// Both enhancer strength buttons follow processing, but the disable button also needs the
		/// color enhancer to be on. Analyse-all is enabled only when the source bin has a clip list
		/// with at least one entry, and a null list counts as empty.
		/// </summary>
		void UpdateEnhancerControlState()
		{
			if (Initialized == false)
				return;

			try
			{
				DisableNotifyCount++;

				bool procesing = mercalliMediaService.ProcessingEnabled;
								
				enhancerStdRibbonGroupButton.Enabled = procesing;
				enhancerStrongRibbonGroupButton.Enabled = procesing;
				enhancerDisableRibbonGroupButton.Enabled = procesing && mercalliMediaService.ColorEnhancerEnabled;

				// UpdateMercalliState also assigns this button, from AnalysisRequired, so its
				// enabled state is whatever the later of the two calls sets.
				analyseAllRibbonGroupButton.Enabled = ((sourceMediaBin.BinClips != null) && (sourceMediaBin.BinClips.Count > 0));
			}
			finally
			{
				DisableNotifyCount--;
			}
		}

		/// <summary>
		/// The super loupe check mark and the frame view's decoder-based image zoom both follow
		/// SuperLoupeEnabled. The frame view is then refreshed so that it redraws with the new zoom
		/// path.
		/// </summary>
		void SuperLoupeControlState()
		{
			if (Initialized == false)
				return;
				
			try
			{
				DisableNotifyCount++;

				superLoupeRibbonGroupButton.Checked = mercalliMediaService.SuperLoupeEnabled;
				if (mercalliMediaService.SuperLoupeEnabled)
				{
					frameView.FrameView.ImageZoomViaDecoder = true;
				}
				else
				{
					frameView.FrameView.ImageZoomViaDecoder = false;
				}

				frameView.FrameView.Refresh();
			}
			finally
			{
				DisableNotifyCount--;
			}
		}

		/// <summary>
		/// Sets analyse-all from the service's AnalysisRequired flag, without the Initialized guard
		/// or the notify counter used elsewhere.
		/// </summary>
		void UpdateMercalliState()
		{
			analyseAllRibbonGroupButton.Enabled = mercalliMediaService.AnalysisRequired;
		}

		/// <summary>
		/// Both print items are enabled exactly when the project manager reports that Save As is
		/// allowed.
		/// </summary>
		void UpdatePrintMenuState()
		{
			printDialogContextMenuItem.Enabled = projectManager.SaveProjectAsAligible;
			printPreviewContextMenuItem.Enabled = projectManager.SaveProjectAsAligible;
		}
		#endregion


		#region "Force Analyzation"

		/// <summary>
		/// Stops playback and closes any frame-view overlay before showing the modal analysis
		/// dialog bound to the Mercalli service. DisableUpdateTimerCount stays raised for as long
		/// as the dialog is open and is lowered in finally; any exception is reported in a message
		/// box instead of propagating.
		/// </summary>
		void PerformAnalyze()
		{
			try
			{
				DisableUpdateTimerCount++;

				mediaPlayback.Stop();

				CloseFrameViewOverlayControl();
				using (FormAnalyze formAnalyze = new FormAnalyze())
				{
					formAnalyze.Service = mercalliMediaService;
					formAnalyze.ShowDialog(this);
				}
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.Message);
			}
			finally
			{
				DisableUpdateTimerCount--;
			}
		}

		#endregion

		/// <summary>
		/// Auto-save of changed preset values is switched on before presets are loaded.
		/// </summary>
		void PerformLoadPresets()
		{
			presetService.AutoSaveChangedValues = true;
			presetService.AutoLoad();
		}

		
		/// <summary>
		/// First refreshes stream info for every clip under a wait cursor (an empty array skips
		/// this), then shows a two-page dialog on the same clips. The media-file page edits
		/// timecode offset, file path and cut range; the description page edits title, description
		/// and privacy.
		/// </summary>
		void PerformSourceClipProperties(MediaClip[] clips)
		{
			using (new WaitCursorSpan())
			{
				foreach (MediaClip c in clips)
					MediaBinComponent.PerformUpdateClipStreamInfo(c);
			}

			using (PropPageMediaClipBasics pageSource = new PropPageMediaClipBasics())
			using (PropPageMediaClipBasics pagePublish = new PropPageMediaClipBasics())
			{
				pageSource.Clips          = clips;
				pageSource.EditTimeCodeOffset	= true;
				pageSource.EditFilePath			= true;
				pageSource.EditCutRange			= true;

				pageSource.Text = Localize.Standard_MediaFile_9F8FB9DC1BA14EB5B8D88FCF964A1797;

				pagePublish.Clips          = clips;
				pagePublish.EditTitle				= true;
				pagePublish.EditDescription			= true;
				pagePublish.EditPrivacy				= true;

				pagePublish.Text = Localize.Standard_Description_A21C6B8BFDA0431E8C6417E5EB193575;

				using (FormTabProperties dlg = new FormTabProperties())
				{
					// Each dialog in this file is given its own fixed WindowID.
					dlg.WindowID = new Guid("{5F5ACE2E-7DA4-4a6d-B557-54E87A9EDF82}");
					dlg.ShowApplyButton = true;
					dlg.Pages.Add(pageSource);
					dlg.Pages.Add(pagePublish);

					dlg.ShowDialog(this);
				}
			}
		}

		/// <summary>
		/// Target clips get only the description page, with no stream-info refresh and no Apply
		/// button requested.
		/// </summary>
		void PerformTargetClipProperties(MediaClip[] clips)
		{
			using (PropPageMediaClipBasics pagePublish = new PropPageMediaClipBasics())
			{
				pagePublish.Clips = clips;
				pagePublish.EditTitle = true;
				pagePublish.EditDescription = true;
				pagePublish.EditPrivacy = true;
				using (FormTabProperties dlg = new FormTabProperties())
				{
					dlg.WindowID = new Guid("{5A56C7FD-BA2C-40b2-A43A-78873EDA1F2F}");
					dlg.Pages.Add(pagePublish);
					dlg.ShowDialog(this);
				}
			}
		}


		/// <summary>
		/// Builds five property pages, each wrapped in a CommonItem that stores the page under the
		/// IPropertryPage type GUID. Two separate PropPageMediaProject instances are used, one for
		/// timecode format and one for autosave, the latter bound to the project manager. The
		/// workspace page receives four of the form's workspace cells, and the device page receives
		/// the media input device.
		/// </summary>
		void PerformAppPropertes(AppPropID id)
		{
			// Project properties
			PropPageMediaProject pageMediaProject = new PropPageMediaProject();
			CommonItem itemProject = new CommonItem(Localize.Standard_TimeCode_F6F41AFEF0964495A907753D4C5CDC55);
			itemProject.Properties.Add(typeof(IPropertryPage).GUID, pageMediaProject);
			pageMediaProject.EditTimecodeFormat = true;

			PropPageMediaProject pageAutoSave = new PropPageMediaProject();
			CommonItem itemAutoSave = new CommonItem(Localize.Standard_ProjectAutosave_C6911F6328CA44C9B8BAE2F3470CDA21);
			itemAutoSave.Properties.Add(typeof(IPropertryPage).GUID, pageAutoSave);
			pageAutoSave.ProjectManager = projectManager;
			pageAutoSave.EditProjectAutoSave = true;

			// Workspace properties
			PropPageWorkspace pageWorkspace = new PropPageWorkspace();
			CommonItem itemWorkspace = new CommonItem(Localize.Standard_Workspace_166069968792402A96F1BCFCC05E7380);
			itemWorkspace.Properties.Add(typeof(IPropertryPage).GUID, pageWorkspace);
			pageWorkspace.ImageMediaBinCell = kryptonWorkspaceCell7;
			pageWorkspace.PresetTreeViewCell = kryptonWorkspaceCell6;
			pageWorkspace.HistogramCell = kryptonWorkspaceCell5;
			pageWorkspace.MediaDeviceCell = kryptonWorkspaceCell8;

			// Customize keyboard and mouse
			PropPageUserCustomize pageInput = new PropPageUserCustomize();
			CommonItem itemInput = new CommonItem(pageInput.Text);
			itemInput.Properties.Add(typeof(IPropertryPage).GUID, pageInput);
			pageInput.EditMouseWheelForward = true;
			pageInput.EditNumBlockNavigation = true;
			pageInput.EditShowTimeSpan = true;

			// Device properties
			PropPageMediaCtrlDeviceCustomize pageInputDevice = new PropPageMediaCtrlDeviceCustomize();
			CommonItem itemInputDevice = new CommonItem(Localize.Standard_InputDevice_AA0D180C082841DEB482CE1C4B36C479);
			itemInputDevice.Properties.Add(typeof(IPropertryPage).GUID, pageInputDevice);
			pageInputDevice.MediaInputDevice = mediaInputDevice;


			// Display all property pages
			using (FormCommonItemProperties dlg = new FormCommonItemProperties())
			{
				dlg.Text = Localize.Standard_ProjectSettings_37C81F9F1B0649D1AC555DF592153337;
				dlg.WindowID = new Guid("{75A792A9-5CB4-4541-A7EB-67A91CC5B59B}");
				dlg.ShowApplyButton = true;
				dlg.Items.Add(itemAutoSave);
				dlg.Items.Add(itemProject);
				dlg.Items.Add(itemInput);
				dlg.Items.Add(itemInputDevice);
				dlg.Items.Add(itemWorkspace);


				// AppPropID.Device opens the dialog on the input-device page; every other id opens
				// it on the workspace page.
				switch (id)
				{
					case AppPropID.Device: dlg.SelectItem(itemInputDevice); break;
					default: dlg.SelectItem(itemWorkspace); break;
				}

				dlg.ShowDialog(this);
				// The pages are not inside using blocks, so they are disposed here, after the
				// dialog closes.
				pageMediaProject.Dispose();
				pageAutoSave.Dispose();
				pageWorkspace.Dispose();
				pageInput.Dispose();
				pageInputDevice.Dispose();
			}

			// The workspace is saved after the dialog closes only when Medulla.Envwriteable is
			// true.
			if (Medulla.Envwriteable)
				SaveWorkspace();
		}

		/// <summary>
		/// Beeps and returns without a dialog when processing is disabled; otherwise it opens the
		/// intrinsic camera page bound to the Mercalli service, with an Undo button.
		/// </summary>
		void PerformCameraIntrinsicProperties()
		{
			if (mercalliMediaService.ProcessingEnabled == false)
			{
				MercalliMediaServiceComponent.SystemSound_Beep();
				return;
			}

			using (PropPageIntrinsic pageIntrinsic = new PropPageIntrinsic())
			{
				// Assign mercalli service
				pageIntrinsic.MercalliService = mercalliMediaService;
				using (FormTabProperties dlg = new FormTabProperties())
				{
					dlg.Text = Localize.Title_IntrinsicProperties_233F7F66D1614D6A87774368ED2A6BB0;
					dlg.WindowID = new Guid("{A8124391-2A92-4c37-B02A-61A5C8E7A010}");
					dlg.ShowUndoButton = true;
					dlg.Pages.Add(pageIntrinsic);

					dlg.ShowDialog(this);
				}
			}
		}


		/// <summary>
		/// Does nothing when the preset store has no data for this parent and item key pair;
		/// otherwise it hands that data to the Mercalli service.
		/// </summary>
		void ApplyPresetData(Guid parentKey, Guid itemKey)
		{
			if (presetValues.HasItemData(parentKey, itemKey) == false)
				return;

			melveLia.MedullaClr.ComObject item = presetValues.GetItemData(parentKey, itemKey);
			mercalliMediaService.ApplyPreset(item);
		}

		/// <summary>
		/// Edits the event's filter in a modal page with neither Apply nor Undo, and sets e.Cancel
		/// when the dialog returns Cancel.
		/// </summary>
		void PerformPresetFilter(melveLia.MedullaClr.MediaClr.Krypton.PresetValueTreeService.PresetDataEventArgs e)
		{
			using (PresetFilterPropPage pageFilter = new PresetFilterPropPage())
			{
				pageFilter.Filter = e.Filter;

				using (FormTabProperties dlg = new FormTabProperties())
				{
					dlg.Text = Localize.Standard_Presets_F8BF455BCDED4B7A925DF6C37B4186E7;
					dlg.WindowID = new Guid("{61CB0812-4DD3-4a90-A8D7-4B250F8FCDD4}");
					dlg.ShowApplyButton = false;
					dlg.ShowUndoButton = false;
					dlg.Pages.Add(pageFilter);
					if (dlg.ShowDialog(this) == DialogResult.Cancel)
						e.Cancel = true;
				}

				// The page's filter is written back to the event even when the dialog was
				// cancelled.
				e.Filter = pageFilter.Filter;
			}
		}

		/// <summary>
		/// The flag is set before GPU availability is tested, so after the first call later calls
		/// return at once and the no-GPU message appears at most once while the flag stays set.
		/// </summary>
		void GpuCheck()
		{
			if (GpuCheched == false)
			{
				GpuCheched = true;
				if (MercalliService.GPUAvalable == false)
				{
					MessageBox.Show(Localize.Dialog_NoGpu_35C26AAD21B04674A2D1C6B204916368, AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
			}
		}


		#region Workaround to recreate control

		/// <summary>
		/// Lays out the camera option control again whenever the profile and rolling-shutter option
		/// group reports a change.
		/// </summary>
		void InstallCameraOptionControlLayoutChanged()
		{
			groupOptionProfileAndRS.OptionChanged += new EventHandler(groupOptionProfileAndRS_OptionChanged);
		}

		// Handles the OptionChanged event of the groupOptionProfileAndRS control.
		void groupOptionProfileAndRS_OptionChanged(object sender, EventArgs e)
		{
			LayoutCameraOptionControl();
		}

		/// <summary>
		/// Layout is suspended around the change. Only when AdjustLayout reports a change is the
		/// ribbon's custom-control host hidden and shown again, and CheckPerformLayout runs after
		/// layout resumes.
		/// </summary>
		void LayoutCameraOptionControl()
		{
			kryptonRibbon.SuspendLayout();
			if (groupOptionProfileAndRS.AdjustLayout())
			{
				cameraRibbonGroupCustomControl.Visible = false;
				cameraRibbonGroupCustomControl.Visible = true;
			}
			kryptonRibbon.ResumeLayout();
			kryptonRibbon.CheckPerformLayout();
		}

		/// <summary>
		/// Calls LayoutCameraOptionControl directly, without any option change having been raised.
		/// </summary>
		void LayoutWorkaround()
		{
			LayoutCameraOptionControl();
		}


		#endregion


		/// <summary>
		/// Removes the overlay from the frame view before disposing it, then clears the field so a
		/// repeated call does nothing.
		/// </summary>
		void CloseFrameViewOverlayControl()
		{
			if (mFrameViewOverlayControl != null)
			{
				frameView.Controls.Remove(mFrameViewOverlayControl);
				mFrameViewOverlayControl.Dispose();
				mFrameViewOverlayControl = null;
			}
		}
	}

}
