/*
 * Links the main window's ribbon, menus and status bar to the media services, and keeps a static
 * set of program settings. LoadProgramSettings fills ProgramSettings from the persistent
 * environment before the window exists, and BasicSetup pushes those settings into the ribbon
 * controls. ReadSettingsFromRibbon reads them back when the export folder is needed and at
 * disposal, and SaveProgramSettings writes them out. Ribbon clicks and service events lead into
 * the import, export, publication and trimming handlers, and most of these end in
 * UpdateControlState so the controls match the new state. The main window's Load is hooked twice:
 * early through the ApplicationMainForm setter to raise Load, and later through EndInit for the
 * startup import, the project load and the tutorial list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr.MediaClr.FormControls;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pProject;

namespace melveLia.MedullaClr.MediaClr.Krypton {
	/// <summary>
	/// The gear between the main window's ribbon and the media services: importing media into the
	/// source bin, clearing it, the export (target folder, into a folder, combined, keeping the
	/// source files' dates) and its start, the trimming button, the status bar texts of the shown
	/// clip, the help file, and the program settings behind these ribbon controls, which are kept
	/// in the stored environment settings (LoadProgramSettings/SaveProgramSettings around the run).
	/// The program is unregistered (the activation service refuses), so exports run in tryout
	/// mode unless Tryout is None.
	/// </summary>
	[ToolboxItem(true)]
	public class RibbonMediaTranscodeUIGrearComponent : Component, ISupportInitialize {
		/// <summary>
		/// Decides how BasicSetup treats the trimming button: CustomTrimCheckButton turns on its
		/// AutoSize, and Default leaves it as designed.
		/// </summary>
		public enum ButtonSizeType {
			Default,
			CustomTrimCheckButton
		}

		/// <summary>
		/// With None, exports run outside tryout mode and the app menu gets no activation entry.
		/// Any other value sets the transcode service's TryoutMode and adds that entry.
		/// </summary>
		public enum TryoutBehavior {
			None,
			ProdrenalinSAL
		}

		#region Program settings

		/// <summary>
		/// Each setting has its own key in the persistent value set. Changing a key would leave the
		/// value stored under the old key unread.
		/// </summary>
		private static readonly Guid KeyExportDir = new Guid("8B1E0A61-7C2D-4E59-9D0C-3A52B8F1C401");
		private static readonly Guid KeyExportIntoDir = new Guid("8B1E0A61-7C2D-4E59-9D0C-3A52B8F1C402");
		private static readonly Guid KeyExportCombine = new Guid("8B1E0A61-7C2D-4E59-9D0C-3A52B8F1C403");
		private static readonly Guid KeyExportKeepFileDate = new Guid("8B1E0A61-7C2D-4E59-9D0C-3A52B8F1C404");
		private static readonly Guid KeySceneDetection = new Guid("8B1E0A61-7C2D-4E59-9D0C-3A52B8F1C405");
		private static readonly Guid KeyRecentExportDirs = new Guid("8B1E0A61-7C2D-4E59-9D0C-3A52B8F1C406");
		private static readonly Guid KeyImportDir = new Guid("8B1E0A61-7C2D-4E59-9D0C-3A52B8F1C407");
		/// <summary>
		/// Limit on the recent export folders, applied both when loading and when adding one.
		/// </summary>
		private const int MaxRecentExportDirs = 8;

		/// <summary>
		/// The settings behind the ribbon, for the whole program run.
		/// </summary>
		public static class ProgramSettings {
			/// <summary>
			/// Static fields, so every instance of the component and every call share one set of
			/// settings for the whole process.
			/// </summary>
			public static string ExportDir = string.Empty;
			public static bool ExportIntoDir;
			public static bool ExportCombine;
			public static bool ExportKeepFileDate;
			public static bool SceneDetection;
			public static string ImportDir = string.Empty;
			/// <summary>
			/// Newest first. AddRecentExportDir keeps entries unique, ignoring case.
			/// </summary>
			public static readonly List<string> RecentExportDirs = new List<string>();
		}

		/// <summary>
		/// Reads the program settings from the stored environment settings (Program.Main, before
		/// the main window opens).
		/// </summary>
		public static void LoadProgramSettings() {
			// Missing strings become empty strings, so later Length checks need no null test. The
			// recent folders arrive as one string joined by vertical bars. Empty pieces are
			// skipped and at most eight are kept; for example, A|B||C yields A, B and C.
			ValueSet env = Medulla.PersistentEnvarc();
			ProgramSettings.ExportDir = env.GetString(KeyExportDir) ?? string.Empty;
			ProgramSettings.ExportIntoDir = env.GetBool(KeyExportIntoDir);
			ProgramSettings.ExportCombine = env.GetBool(KeyExportCombine);
			ProgramSettings.ExportKeepFileDate = env.GetBool(KeyExportKeepFileDate);
			ProgramSettings.SceneDetection = env.GetBool(KeySceneDetection);
			ProgramSettings.ImportDir = env.GetString(KeyImportDir) ?? string.Empty;
			ProgramSettings.RecentExportDirs.Clear();
			string recent = env.GetString(KeyRecentExportDirs);
			if (!string.IsNullOrEmpty(recent)) {
				foreach (string dir in recent.Split('|'))
					if (dir.Length > 0 && ProgramSettings.RecentExportDirs.Count < MaxRecentExportDirs)
						ProgramSettings.RecentExportDirs.Add(dir);
			}
		}

		/// <summary>
		/// Writes the program settings into the stored environment settings and saves them
		/// (Program.Main, after the main window closed).
		/// </summary>
		public static bool SaveProgramSettings() {
			// Writes every field under its key and joins the recent folders with vertical bars, as
			// LoadProgramSettings expects. Returns whatever saving the environment reports.
			ValueSet env = Medulla.PersistentEnvarc();
			env.SetString(KeyExportDir, ProgramSettings.ExportDir);
			env.SetBool(KeyExportIntoDir, ProgramSettings.ExportIntoDir);
			env.SetBool(KeyExportCombine, ProgramSettings.ExportCombine);
			env.SetBool(KeyExportKeepFileDate, ProgramSettings.ExportKeepFileDate);
			env.SetBool(KeySceneDetection, ProgramSettings.SceneDetection);
			env.SetString(KeyImportDir, ProgramSettings.ImportDir);
			env.SetString(KeyRecentExportDirs, string.Join("|", ProgramSettings.RecentExportDirs.ToArray()));
			return Medulla.SavePersistentEnvarc();
		}

		/// <summary>
		/// Moves the folder to the front. Entries equal to it, ignoring case, are removed first,
		/// then the list is cut back to the limit. Example: [A, B, C] plus b gives [b, A, C]; a
		/// ninth distinct folder drops the oldest one. Null or empty input changes nothing.
		/// </summary>
		private static void AddRecentExportDir(string dir) {
			if (string.IsNullOrEmpty(dir))
				return;
			ProgramSettings.RecentExportDirs.RemoveAll(d => string.Equals(d, dir, StringComparison.OrdinalIgnoreCase));
			ProgramSettings.RecentExportDirs.Insert(0, dir);
			if (ProgramSettings.RecentExportDirs.Count > MaxRecentExportDirs)
				ProgramSettings.RecentExportDirs.RemoveRange(MaxRecentExportDirs, ProgramSettings.RecentExportDirs.Count - MaxRecentExportDirs);
		}

		#endregion

		private bool Initialized = true;
		/// <summary>
		/// Above zero while code sets ribbon states itself. sceneDetectionButton_Click and
		/// trimmingCheckButton_Click then skip copying the states back. It is a counter rather than
		/// a flag, so nested sections stay suppressed until the outermost one ends.
		/// </summary>
		private int DisableNotifyCount = 0;
		/// <summary>
		/// Set by the first ApplicationMainForm_Load, so the startup work runs once.
		/// </summary>
		private bool Loaded;

		/// <summary>Raised when the shown video must be drawn again (the trimming changed).</summary>
		public event EventHandler RefreshCanvasVideo;
		/// <summary>
		/// Raised after clips came into the source bin while scene detection is switched on. Finding
		/// the scene cuts belongs to the media engine, whose stand-in finds none (see the README).
		/// </summary>
		public event EventHandler SceneDetectionStarted;
		/// <summary>
		/// Raised when the main window loads, before the window's own Load handlers run (see
		/// ApplicationMainForm), so that their set-up sees what the handlers of this event configure.
		/// </summary>
		public event EventHandler Load;

		/// <summary>
		/// Starts with the default program name, which BasicSetup replaces with the assembly's
		/// product name, and with no help file.
		/// </summary>
		public RibbonMediaTranscodeUIGrearComponent() {
			PublicAppName = DefaultPublicAppName;
			HelpFileName = string.Empty;
		}

		/// <summary>
		/// Once added to the container, the component is disposed along with the container, which
		/// runs the Dispose override below.
		/// </summary>
		public RibbonMediaTranscodeUIGrearComponent(IContainer container)
			: this() {
			if (container != null)
				container.Add(this);
		}

		private const string DefaultPublicAppName = "Fabrikam";

		/// <summary>
		/// The program's name as the user sees it (window title, dialogs).
		/// </summary>
		[DefaultValue(DefaultPublicAppName)]
		public string PublicAppName { get; set; }

		#region Links

		private Form mApplicationMainForm;
		/// <summary>
		/// The main window. The designer links it before the window adds its own Load handler, so
		/// the handler linked here comes first and raises this component's Load.
		/// </summary>
		[DefaultValue(null)] public Form ApplicationMainForm {
			get { return mApplicationMainForm; }
			// Moves the early Load handler from the previous window to the new one. The late
			// handler added in EndInit is not moved here; Dispose removes it separately.
			set {
				if (mApplicationMainForm != null)
					mApplicationMainForm.Load -= new EventHandler(ApplicationMainForm_EarlyLoad);
				mApplicationMainForm = value;
				if (mApplicationMainForm != null)
					mApplicationMainForm.Load += new EventHandler(ApplicationMainForm_EarlyLoad);
			}
		}
		/// <summary>
		/// Plain links with no handlers attached; the code below tests each one for null before
		/// use.
		/// </summary>
		[DefaultValue(null)] public melveLia.pApplication.ApplicationServiceComponent ApplicationService { get; set; }
		[DefaultValue(null)] public AppKeysComponent AppKeys { get; set; }
		[DefaultValue(null)] public MediaServiceComponent CaretMediaService { get; set; }
		[DefaultValue(null)] public MediaPlaybackComponent MediaPlayback { get; set; }
		[DefaultValue(null)] public MediaExportBinServiceComponent MediaExportBinService { get; set; }
		[DefaultValue(null)] public MediaClipUploadComponent MediaClipUpload { get; set; }
		[DefaultValue(null)] public MediaTranscodeProgressComponent MediaTranscodeProgress { get; set; }
		[DefaultValue(null)] public UpdateCheckComponentClr UpdateCheck { get; set; }
		[DefaultValue(null)] public Form VideoTutorialWindow { get; set; }
		[DefaultValue(null)] public MediaBinListViewControl MediaBinSourceListView { get; set; }
		[DefaultValue(null)] public MediaBinListViewControl MediaBinTargetListView { get; set; }
		[DefaultValue(null)] public MediaBinComponent MediaBinSource { get; set; }
		[DefaultValue(null)] public MediaBinComponent MediaBinTarget { get; set; }
		[DefaultValue(null)] public KryptonRibbon Ribbon { get; set; }
		[DefaultValue(null)] public KryptonRibbonTab RibbonExportTab { get; set; }
		[DefaultValue(null)] public KryptonRibbonContext RibbonExportContext { get; set; }
		[DefaultValue(null)] public KryptonRibbonGroupLines RibbonPublicationRibbonGroupLines { get; set; }
		[DefaultValue(null)] public KryptonRibbonGroupCheckBox RibbonAutoPublicationCheckbox { get; set; }
		/// <summary>
		/// Subscribes to the manager's eligibility changes so the project menu entries follow them.
		/// </summary>
		private ProjectManagerComponent mProjectManager;
		[DefaultValue(null)]
		public ProjectManagerComponent ProjectManager {
			get { return mProjectManager; }
			set {
				if (mProjectManager == value)
					return;
				if (mProjectManager != null)
					mProjectManager.AligibleChanged -= new EventHandler(mProjectManager_AligibleChanged);
				mProjectManager = value;
				if (mProjectManager != null)
					mProjectManager.AligibleChanged += new EventHandler(mProjectManager_AligibleChanged);
			}
		}

		private KryptonContextMenuItem mProjectNewContextMenuItem;
		[DefaultValue(null)]
		public KryptonContextMenuItem ProjectNewContextMenuItem {
			get { return mProjectNewContextMenuItem; }
			set { Relink(ref mProjectNewContextMenuItem, value, projectNewMenuItem_Click); }
		}

		private KryptonContextMenuItem mProjectOpenContextMenuItem;
		[DefaultValue(null)]
		public KryptonContextMenuItem ProjectOpenContextMenuItem {
			get { return mProjectOpenContextMenuItem; }
			set { Relink(ref mProjectOpenContextMenuItem, value, projectOpenMenuItem_Click); }
		}

		private KryptonContextMenuItem mProjectAppendContextMenuItem;
		[DefaultValue(null)]
		public KryptonContextMenuItem ProjectAppendContextMenuItem {
			get { return mProjectAppendContextMenuItem; }
			set { Relink(ref mProjectAppendContextMenuItem, value, projectAppendMenuItem_Click); }
		}

		private KryptonContextMenuItem mProjectSaveContextMenuItem;
		[DefaultValue(null)]
		public KryptonContextMenuItem ProjectSaveContextMenuItem {
			get { return mProjectSaveContextMenuItem; }
			set { Relink(ref mProjectSaveContextMenuItem, value, projectSaveMenuItem_Click); }
		}

		private KryptonContextMenuItem mProjectSaveAsContextMenuItem;
		[DefaultValue(null)]
		public KryptonContextMenuItem ProjectSaveAsContextMenuItem {
			get { return mProjectSaveAsContextMenuItem; }
			set { Relink(ref mProjectSaveAsContextMenuItem, value, projectSaveAsMenuItem_Click); }
		}

		/// <summary>
		/// Moves the Click handler from the old item to the new one. Linking the item that is
		/// already linked does nothing, so the handler is not attached to it twice.
		/// </summary>
		private static void Relink(ref KryptonContextMenuItem field, KryptonContextMenuItem value, EventHandler click) {
			if (field == value)
				return;
			if (field != null)
				field.Click -= click;
			field = value;
			if (field != null)
				field.Click += click;
		}
		/// <summary>
		/// Labels filled by UpdateStatusBar; any of them may stay unlinked.
		/// </summary>
		[DefaultValue(null)] public ToolStripStatusLabel StatusBarVideoFormatLabel { get; set; }
		[DefaultValue(null)] public ToolStripStatusLabel StatusBarVideoRateLabel { get; set; }
		[DefaultValue(null)] public ToolStripStatusLabel StatusBarVideoFieldOrderLabel { get; set; }
		[DefaultValue(null)] public ToolStripStatusLabel StatusBarMediaDurationLabel { get; set; }
		[DefaultValue(null)] public ToolStripStatusLabel StatusBarMediaRangeLabel { get; set; }
		[DefaultValue(null)] public HelpProvider HelpProvider { get; set; }
		[DefaultValue("")] public string HelpFileName { get; set; }
		/// <summary>
		/// These two flags decide whether the first Load takes media files and a project file from
		/// the command line.
		/// </summary>
		[DefaultValue(false)] public bool LoadStartupMedia { get; set; }
		[DefaultValue(false)] public bool LoadStartupProject { get; set; }
		[DefaultValue(typeof(TryoutBehavior), "None")] public TryoutBehavior Tryout { get; set; }
		[DefaultValue(typeof(ButtonSizeType), "Default")] public ButtonSizeType TrimmingCheckButtonSize { get; set; }
		/// <summary>The day the tryout ends; DateTime(0) for none.</summary>
		public DateTime ExpireDate { get; set; }

		private MediaPropertyComponent mMediaProperty;
		[DefaultValue(null)]
		public MediaPropertyComponent MediaProperty {
			get { return mMediaProperty; }
			// Routes the five status text events and OnlineChanged to the status bar refresh, and
			// trimming changes to their own handler. Then it shows the new property's trimming
			// state on the button.
			set {
				if (mMediaProperty == value)
					return;
				if (mMediaProperty != null) {
					mMediaProperty.VideoFormatTextChanged -= new EventHandler(mMediaProperty_TextChanged);
					mMediaProperty.VideoRateTextChanged -= new EventHandler(mMediaProperty_TextChanged);
					mMediaProperty.VideoFieldOrderTextChanged -= new EventHandler(mMediaProperty_TextChanged);
					mMediaProperty.MediaDurationTextChanged -= new EventHandler(mMediaProperty_TextChanged);
					mMediaProperty.MediaRangeTextChanged -= new EventHandler(mMediaProperty_TextChanged);
					mMediaProperty.OnlineChanged -= new EventHandler(mMediaProperty_TextChanged);
					mMediaProperty.TrimmingChanged -= new EventHandler(mMediaProperty_TrimmingChanged);
				}
				mMediaProperty = value;
				if (mMediaProperty != null) {
					mMediaProperty.VideoFormatTextChanged += new EventHandler(mMediaProperty_TextChanged);
					mMediaProperty.VideoRateTextChanged += new EventHandler(mMediaProperty_TextChanged);
					mMediaProperty.VideoFieldOrderTextChanged += new EventHandler(mMediaProperty_TextChanged);
					mMediaProperty.MediaDurationTextChanged += new EventHandler(mMediaProperty_TextChanged);
					mMediaProperty.MediaRangeTextChanged += new EventHandler(mMediaProperty_TextChanged);
					mMediaProperty.OnlineChanged += new EventHandler(mMediaProperty_TextChanged);
					mMediaProperty.TrimmingChanged += new EventHandler(mMediaProperty_TrimmingChanged);
				}
				ShowTrimming();
			}
		}

		private MediaTranscodeServiceComponent mMediaTranscodeService;
		[DefaultValue(null)]
		public MediaTranscodeServiceComponent MediaTranscodeService {
			get { return mMediaTranscodeService; }
			// Subscribes to per-clip completion (file dates), status changes (control state) and
			// the end of transcoding (result window, error message, publication).
			set {
				if (mMediaTranscodeService == value)
					return;
				if (mMediaTranscodeService != null) {
					mMediaTranscodeService.FinishedClipTranscoder -= mMediaTranscodeService_FinishedClipTranscoder;
					mMediaTranscodeService.StatusChanged -= new EventHandler(mMediaTranscodeService_StatusChanged);
					mMediaTranscodeService.EndTranscoding -= new EventHandler(mMediaTranscodeService_EndTranscoding);
				}
				mMediaTranscodeService = value;
				if (mMediaTranscodeService != null) {
					mMediaTranscodeService.FinishedClipTranscoder += mMediaTranscodeService_FinishedClipTranscoder;
					mMediaTranscodeService.StatusChanged += new EventHandler(mMediaTranscodeService_StatusChanged);
					mMediaTranscodeService.EndTranscoding += new EventHandler(mMediaTranscodeService_EndTranscoding);
				}
			}
		}

		private KryptonRibbonGroupButton mRibbonImportMediaButton;
		[DefaultValue(null)]
		public KryptonRibbonGroupButton RibbonImportMediaButton {
			get { return mRibbonImportMediaButton; }
			set { Relink(ref mRibbonImportMediaButton, value, importMediaButton_Click); }
		}

		private KryptonRibbonGroupButton mRibbonClearSourceMediaBinButton;
		[DefaultValue(null)]
		public KryptonRibbonGroupButton RibbonClearSourceMediaBinButton {
			get { return mRibbonClearSourceMediaBinButton; }
			set { Relink(ref mRibbonClearSourceMediaBinButton, value, clearSourceMediaBinButton_Click); }
		}

		private KryptonRibbonGroupButton mRibbonSceneDetectionCheckButton;
		[DefaultValue(null)]
		public KryptonRibbonGroupButton RibbonSceneDetectionCheckButton {
			get { return mRibbonSceneDetectionCheckButton; }
			set { Relink(ref mRibbonSceneDetectionCheckButton, value, sceneDetectionButton_Click); }
		}

		private KryptonRibbonGroupButton mRibbonStartExportButton;
		[DefaultValue(null)]
		public KryptonRibbonGroupButton RibbonStartExportButton {
			get { return mRibbonStartExportButton; }
			set { Relink(ref mRibbonStartExportButton, value, startExportButton_Click); }
		}

		private KryptonRibbonGroupButton mRibbonStartPublicationButton;
		[DefaultValue(null)]
		public KryptonRibbonGroupButton RibbonStartPublicationButton {
			get { return mRibbonStartPublicationButton; }
			set { Relink(ref mRibbonStartPublicationButton, value, startPublicationButton_Click); }
		}

		[DefaultValue(null)] public KryptonRibbonGroupCheckBox RibbonExportCombineVideos { get; set; }
		[DefaultValue(null)] public KryptonRibbonGroupCheckBox RibbonExportIntoDirCheckbox { get; set; }
		[DefaultValue(null)] public KryptonRibbonGroupCheckBox RibbonExportUseSourceFileDateStamp { get; set; }
		[DefaultValue(null)] public KryptonRibbonGroupComboBox RibbonExportDirPathCombobox { get; set; }

		private KryptonCheckButton mTrimmingCheckButton;
		[DefaultValue(null)]
		public KryptonCheckButton TrimmingCheckButton {
			get { return mTrimmingCheckButton; }
			// Unlike most links, this setter has no equality check. It always removes and re-adds
			// its handler and shows the trimming state again.
			set {
				if (mTrimmingCheckButton != null)
					mTrimmingCheckButton.Click -= new EventHandler(trimmingCheckButton_Click);
				mTrimmingCheckButton = value;
				if (mTrimmingCheckButton != null)
					mTrimmingCheckButton.Click += new EventHandler(trimmingCheckButton_Click);
				ShowTrimming();
			}
		}

		private KryptonButton mCutAndAddClipButton;
		[DefaultValue(null)]
		public KryptonButton CutAndAddClipButton {
			get { return mCutAndAddClipButton; }
			set {
				if (mCutAndAddClipButton != null)
					mCutAndAddClipButton.Click -= new EventHandler(cutAndAddClipButton_Click);
				mCutAndAddClipButton = value;
				if (mCutAndAddClipButton != null)
					mCutAndAddClipButton.Click += new EventHandler(cutAndAddClipButton_Click);
			}
		}

		/// <summary>
		/// The same relinking for ribbon buttons, written as a separate overload because a ref
		/// parameter must match the field's type exactly.
		/// </summary>
		private static void Relink(ref KryptonRibbonGroupButton field, KryptonRibbonGroupButton value, EventHandler click) {
			if (field == value)
				return;
			if (field != null)
				field.Click -= click;
			field = value;
			if (field != null)
				field.Click += click;
		}

		#endregion

		#region Setup

		public void BeginInit() {
			Initialized = false;
		}

		/// <summary>
		/// Hooks the late Load handler. The ApplicationMainForm setter ran earlier during designer
		/// set-up, so the early handler is already ahead of this one in the form's Load list.
		/// </summary>
		public void EndInit() {
			Initialized = true;
			if (ApplicationMainForm != null)
				ApplicationMainForm.Load += new EventHandler(ApplicationMainForm_Load);
		}

		/// <summary>
		/// Sets up what the main window needs before it is shown: the program name, the help file
		/// and the ribbon controls from the program settings.
		/// </summary>
		public void BasicSetup() {
			// Replaces the name only while it is empty or still the built-in default, so a name
			// set in the designer stays.
			if (string.IsNullOrEmpty(PublicAppName) || PublicAppName == DefaultPublicAppName)
				PublicAppName = FormAbout.AssemblyProduct;
			// The help file is looked up in the program's own folder.
			if (HelpProvider != null && !string.IsNullOrEmpty(HelpFileName))
				HelpProvider.HelpNamespace = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), HelpFileName);
			// The publication group shows only when an upload service is linked.
			if (RibbonPublicationRibbonGroupLines != null)
				RibbonPublicationRibbonGroupLines.Visible = MediaClipUpload != null;
			if (TrimmingCheckButton != null && TrimmingCheckButtonSize == ButtonSizeType.CustomTrimCheckButton)
				TrimmingCheckButton.AutoSize = true;
			// AddAppMenuItems puts the program name into its entries, so it runs after the name is
			// settled above.
			AddAppMenuItems();
			ApplySettingsToRibbon();
			UpdateStatusBar();
			UpdateControlState();
		}

		private bool AppMenuItemsAdded;

		/// <summary>
		/// Adds the activation (for a tryout build) and about entries at the end of the ribbon's
		/// application menu.
		/// </summary>
		private void AddAppMenuItems() {
			// AppMenuItemsAdded stops a second BasicSetup from adding the entries again.
			if (AppMenuItemsAdded || Ribbon == null)
				return;
			AppMenuItemsAdded = true;
			Ribbon.RibbonAppButton.AppButtonMenuItems.Add(new KryptonContextMenuSeparator());
			if (Tryout != TryoutBehavior.None)
				Ribbon.RibbonAppButton.AppButtonMenuItems.Add(new KryptonContextMenuItem("Activate " + PublicAppName + "...", activateMenuItem_Click));
			Ribbon.RibbonAppButton.AppButtonMenuItems.Add(new KryptonContextMenuItem("About " + PublicAppName, aboutMenuItem_Click));
		}

		private void activateMenuItem_Click(object sender, EventArgs e) {
			using (FormUnlock dlg = new FormUnlock())
				dlg.ShowDialog(ApplicationMainForm);
		}

		private void aboutMenuItem_Click(object sender, EventArgs e) {
			using (FormAbout dlg = new FormAbout())
				dlg.ShowDialog(ApplicationMainForm);
		}

		private void ApplySettingsToRibbon() {
			// DisableNotifyCount is raised around the writes so the click handlers ignore these
			// programmatic changes. The finally block restores the count even if a control throws.
			try {
				DisableNotifyCount++;
				if (RibbonExportIntoDirCheckbox != null)
					RibbonExportIntoDirCheckbox.Checked = ProgramSettings.ExportIntoDir;
				if (RibbonExportCombineVideos != null)
					RibbonExportCombineVideos.Checked = ProgramSettings.ExportCombine;
				if (RibbonExportUseSourceFileDateStamp != null)
					RibbonExportUseSourceFileDateStamp.Checked = ProgramSettings.ExportKeepFileDate;
				if (RibbonSceneDetectionCheckButton != null)
					RibbonSceneDetectionCheckButton.Checked = ProgramSettings.SceneDetection;
				if (RibbonExportDirPathCombobox != null) {
					// The combo box lists the recent folders, newest first, while its text shows
					// the current export folder, which need not be among them.
					RibbonExportDirPathCombobox.Items.Clear();
					foreach (string dir in ProgramSettings.RecentExportDirs)
						RibbonExportDirPathCombobox.Items.Add(dir);
					RibbonExportDirPathCombobox.Text = ProgramSettings.ExportDir;
				}
			}
			finally {
				DisableNotifyCount--;
			}
		}

		/// <summary>
		/// Does the reverse of ApplySettingsToRibbon. A setting whose control is unlinked keeps its
		/// old value. The folder text is trimmed, so a text of blanks alone counts as no folder.
		/// </summary>
		private void ReadSettingsFromRibbon() {
			if (RibbonExportIntoDirCheckbox != null)
				ProgramSettings.ExportIntoDir = RibbonExportIntoDirCheckbox.Checked;
			if (RibbonExportCombineVideos != null)
				ProgramSettings.ExportCombine = RibbonExportCombineVideos.Checked;
			if (RibbonExportUseSourceFileDateStamp != null)
				ProgramSettings.ExportKeepFileDate = RibbonExportUseSourceFileDateStamp.Checked;
			if (RibbonExportDirPathCombobox != null)
				ProgramSettings.ExportDir = (RibbonExportDirPathCombobox.Text ?? string.Empty).Trim();
		}

		/// <summary>
		/// Forwards the window's Load as this component's Load, with the component as sender.
		/// </summary>
		private void ApplicationMainForm_EarlyLoad(object sender, EventArgs e) {
			if (Load != null)
				Load(this, EventArgs.Empty);
		}

		/// <summary>
		/// Skips the program path at index 0. The remaining arguments are imported as full paths if
		/// they do not start with a dash or slash and name existing files, so options are ignored.
		/// </summary>
		private void ApplicationMainForm_Load(object sender, EventArgs e) {
			if (Loaded)
				return;
			Loaded = true;
			if (LoadStartupMedia && MediaBinSource != null) {
				List<string> files = new List<string>();
				string[] args = Environment.GetCommandLineArgs();
				for (int i = 1; i < args.Length; i++) {
					if (!args[i].StartsWith("-") && !args[i].StartsWith("/") && File.Exists(args[i]))
						files.Add(Path.GetFullPath(args[i]));
				}
				if (files.Count > 0)
					ImportMedia(files.ToArray());
			}
			// Runs after the startup media import, so media from the command line is already in
			// the source bin when the project loads.
			if (LoadStartupProject && mProjectManager != null) {
				string project = StartupProjectFile();
				if (project != null)
					mProjectManager.InteractiveLoadProjectFile(project, true);
			}
			// Sets the menu entries here so they match the manager before any AligibleChanged
			// arrives.
			UpdateProjectMenuState();
			if (melveLia.MercalliUI.FormTutorialList.AlwaysOpen)
				ShowTutorialList(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), TutorialFolderName));
		}

		/// <summary>The folder beside the program that holds the tutorial videos.</summary>
		public const string TutorialFolderName = "Tutorials";

		/// <summary>
		/// Lists the files of the tutorial folder (by name, without extension) in the tutorial window;
		/// a chosen one opens in the program the system plays it with. At start this runs while the
		/// window's "always open" box is checked. Returns the window, or null when there are none.
		/// </summary>
		public Form ShowTutorialList(string folder) {
			// Returns null if the folder is missing or empty. Files are sorted by name ignoring
			// case, so B.mp4 comes after a.mp4. Each entry shows the file name without its
			// extension.
			if (!Directory.Exists(folder))
				return null;
			string[] files = Directory.GetFiles(folder);
			if (files.Length == 0)
				return null;
			Array.Sort(files, StringComparer.OrdinalIgnoreCase);
			melveLia.MercalliUI.FormTutorialList form = new melveLia.MercalliUI.FormTutorialList();
			foreach (string file in files)
				form.AddTutorial(Path.GetFileNameWithoutExtension(file), file);
			// Shown modeless and owned by the main window. The component keeps no reference to it;
			// the selection handler gets the window as sender.
			form.SelectionChanged += new EventHandler(tutorialList_SelectionChanged);
			form.Show(ApplicationMainForm);
			return form;
		}

		private void tutorialList_SelectionChanged(object sender, EventArgs e) {
			try {
				// Starting a file path lets the shell open it with the program registered for its
				// type. A failure is logged and shown, and the list stays open.
				System.Diagnostics.Process.Start(((melveLia.MercalliUI.FormTutorialList)sender).SelectedFileName);
			}
			catch (Exception ex) {
				Medulla.VerboseException(ex);
				MessageBox.Show(ApplicationMainForm, ex.Message, PublicAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// The first file on the command line whose extension is the project files' one (from the
		/// project manager's file dialog filter), or null.
		/// </summary>
		private string StartupProjectFile() {
			// Takes the pattern after the last bar of the filter. Example: the filter
			// Projects|*.prj gives the pattern *.prj and the extension .prj, which is matched at
			// the end of each argument ignoring case. A filter with no bar, or whose last pattern
			// does not start with *., yields null.
			string filter = mProjectManager.ProjectFileDialogFilter;
			int bar = filter == null ? -1 : filter.LastIndexOf('|');
			string pattern = bar < 0 ? null : filter.Substring(bar + 1).Trim();
			if (string.IsNullOrEmpty(pattern) || !pattern.StartsWith("*."))
				return null;
			string extension = pattern.Substring(1);
			string[] args = Environment.GetCommandLineArgs();
			for (int i = 1; i < args.Length; i++) {
				if (args[i].EndsWith(extension, StringComparison.OrdinalIgnoreCase) && File.Exists(args[i]))
					return Path.GetFullPath(args[i]);
			}
			return null;
		}

		#endregion

		#region Project menu

		/// <summary>
		/// Open and append need only a linked manager; new, save and save as also follow the
		/// manager's eligibility flags.
		/// </summary>
		private void UpdateProjectMenuState() {
			bool have = mProjectManager != null;
			if (mProjectNewContextMenuItem != null)
				mProjectNewContextMenuItem.Enabled = have && mProjectManager.NewProjectAligible;
			if (mProjectOpenContextMenuItem != null)
				mProjectOpenContextMenuItem.Enabled = have;
			if (mProjectAppendContextMenuItem != null)
				mProjectAppendContextMenuItem.Enabled = have;
			if (mProjectSaveContextMenuItem != null)
				mProjectSaveContextMenuItem.Enabled = have && mProjectManager.SaveProjectAligible;
			if (mProjectSaveAsContextMenuItem != null)
				mProjectSaveAsContextMenuItem.Enabled = have && mProjectManager.SaveProjectAsAligible;
		}

		private void mProjectManager_AligibleChanged(object sender, EventArgs e) {
			UpdateProjectMenuState();
		}

		/// <summary>
		/// Each menu click hands over to the manager's interactive method; without a linked manager
		/// the click does nothing.
		/// </summary>
		private void projectNewMenuItem_Click(object sender, EventArgs e) {
			if (mProjectManager != null)
				mProjectManager.InteractiveNewProject();
		}

		private void projectOpenMenuItem_Click(object sender, EventArgs e) {
			if (mProjectManager != null)
				mProjectManager.InteractiveOpenProject();
		}

		private void projectAppendMenuItem_Click(object sender, EventArgs e) {
			if (mProjectManager != null)
				mProjectManager.InteractiveAppendProject();
		}

		private void projectSaveMenuItem_Click(object sender, EventArgs e) {
			if (mProjectManager != null)
				mProjectManager.InteractiveSaveProject();
		}

		private void projectSaveAsMenuItem_Click(object sender, EventArgs e) {
			if (mProjectManager != null)
				mProjectManager.InteractiveSaveProjectAs();
		}

		#endregion

		#region Import

		/// <summary>
		/// The overlay the viewer shows while the source bin is empty: a click imports media.
		/// </summary>
		public OverlayButtonControl CreateImportMediaOverlayButton() {
			// Docked at the bottom of its parent. Its click runs the same file dialog as the
			// ribbon's import button.
			OverlayButtonControl control = new OverlayButtonControl();
			control.Dock = DockStyle.Bottom;
			control.CommentText = "No media loaded.";
			control.ButtonText = "Click to import media";
			control.Click += new EventHandler(importMediaButton_Click);
			return control;
		}

		/// <summary>
		/// Adds the files to the source bin and shows the first one that came in. Returns the clips
		/// that stand in the bin for the files.
		/// </summary>
		public MediaClip[] ImportMedia(string[] fileNames) {
			// Returns an empty array, not null, when there is nothing to import, so callers can
			// test Length alone.
			if (MediaBinSource == null || fileNames == null || fileNames.Length == 0)
				return new MediaClip[0];
			MediaClip[] clips;
			// The wait cursor lasts only while the files are added.
			using (new WaitCursorSpan()) {
				clips = MediaBinSource.AddMediaRange(fileNames);
			}
			if (clips.Length > 0) {
				// Shows the first new clip and remembers the folder of the first file passed. That
				// is also the folder of clips[0] only if that file opened.
				MediaBinSource.CaretClip = clips[0];
				ProgramSettings.ImportDir = Path.GetDirectoryName(fileNames[0]);
			}
			// Counts failures by difference: five files passed and three clips returned reports 2
			// file(s) that could not be opened.
			if (clips.Length < fileNames.Length) {
				MessageBox.Show(ApplicationMainForm, (fileNames.Length - clips.Length) + " file(s) could not be opened as media.",
					PublicAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			// Raised only when clips came in and scene detection is on.
			if (clips.Length > 0 && ProgramSettings.SceneDetection && SceneDetectionStarted != null)
				SceneDetectionStarted(this, EventArgs.Empty);
			UpdateControlState();
			return clips;
		}

		private void importMediaButton_Click(object sender, EventArgs e) {
			if (MediaBinSource == null)
				return;
			using (OpenFileDialog dlg = new OpenFileDialog()) {
				dlg.Multiselect = true;
				dlg.Title = "Import Media";
				dlg.Filter = "Media|*.mp4;*.mov;*.avi;*.mts;*.m2ts;*.mkv;*.wmv;*.mpg;*.jpg;*.jpeg;*.png;*.bmp;*.tif;*.tiff|All files|*.*";
				// Starts in the last import folder if it still exists; otherwise the dialog
				// chooses its own start.
				if (Directory.Exists(ProgramSettings.ImportDir))
					dlg.InitialDirectory = ProgramSettings.ImportDir;
				if (dlg.ShowDialog(ApplicationMainForm) == DialogResult.OK)
					ImportMedia(dlg.FileNames);
			}
		}

		private void clearSourceMediaBinButton_Click(object sender, EventArgs e) {
			// An empty bin gets no question. After confirmation, playback is stopped first, then
			// the bin is cleared and the controls are updated.
			if (MediaBinSource == null || MediaBinSource.BinClips.Count == 0)
				return;
			if (MessageBox.Show(ApplicationMainForm, "Remove all clips from the media bin?", PublicAppName,
					MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK) {
				if (MediaPlayback != null)
					MediaPlayback.Stop();
				MediaBinSource.ClearBin();
				UpdateControlState();
			}
		}

		/// <summary>
		/// Copies the button state into the settings only while DisableNotifyCount is zero, which
		/// is not the case during ApplySettingsToRibbon.
		/// </summary>
		private void sceneDetectionButton_Click(object sender, EventArgs e) {
			if (DisableNotifyCount == 0 && RibbonSceneDetectionCheckButton != null)
				ProgramSettings.SceneDetection = RibbonSceneDetectionCheckButton.Checked;
		}

		#endregion

		#region Export

		/// <summary>
		/// The folder the export writes into: the export folder when "into folder" is chosen, else
		/// the folder of the first clip to export.
		/// </summary>
		public string ExportTargetFolder {
			// Reads the ribbon first, so the answer matches the current boxes and text. The export
			// folder is used only when into-folder is checked and the text is not blank; otherwise
			// the result is the folder of the first source clip with a file name. Null when
			// neither applies.
			get {
				ReadSettingsFromRibbon();
				if (ProgramSettings.ExportIntoDir && ProgramSettings.ExportDir.Length > 0)
					return ProgramSettings.ExportDir;
				if (mMediaTranscodeService != null && mMediaTranscodeService.SourceClips != null) {
					foreach (MediaClip clip in mMediaTranscodeService.SourceClips)
						if (!string.IsNullOrEmpty(clip.FileName))
							return Path.GetDirectoryName(clip.FileName);
				}
				return null;
			}
		}

		/// <summary>
		/// Starts the export of the chosen clips with the ribbon's settings. Returns false when
		/// there is nothing to export, the folder cannot be made, or the service refuses to start.
		/// </summary>
		public bool StartExport() {
			MediaTranscodeServiceComponent ts = mMediaTranscodeService;
			// A running export blocks a second one; Processing is the only status refused here.
			if (ts == null || ts.CurrentStatus == MediaTranscodeServiceComponent.ProcessStatus.Processing)
				return false;
			if (ts.SourceClips == null || ts.SourceClips.Count == 0) {
				MessageBox.Show(ApplicationMainForm, "There are no clips to export. Check the clips to export in the media bin.",
					PublicAppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			// A zero ExpireDate means no limit. The check compares against the current local time,
			// time of day included, so an ExpireDate at midnight refuses exports from that
			// midnight on.
			if (ExpireDate.Ticks != 0 && DateTime.Now > ExpireDate) {
				MessageBox.Show(ApplicationMainForm, "The tryout period of " + PublicAppName + " has ended.",
					PublicAppName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			}
			// Creates the target folder, nested folders included. Errors such as a bad path or
			// missing rights are shown and stop the export. A null folder skips creation, and null
			// is passed on to the service.
			string folder = ExportTargetFolder;
			try {
				if (!string.IsNullOrEmpty(folder))
					Directory.CreateDirectory(folder);
			}
			catch (Exception e) {
				MessageBox.Show(ApplicationMainForm, e.Message, PublicAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			// Only folders chosen through the into-folder option enter the recent list; the clips'
			// own folders do not.
			if (ProgramSettings.ExportIntoDir)
				AddRecentExportDir(folder);
			ts.TargetFolder = folder;
			ts.Monolithic = ProgramSettings.ExportCombine;
			// The activation service refuses every key, so the program never counts as registered
			// here: the tryout behaviour applies to every export.
			ts.TryoutMode = Tryout != TryoutBehavior.None;
			// Playback stops before the transcoder starts. If Start fails, its ErrorText is shown
			// when there is one, and the control state is refreshed either way.
			if (MediaPlayback != null)
				MediaPlayback.Stop();
			bool started = ts.Start();
			if (!started && !string.IsNullOrEmpty(ts.ErrorText))
				MessageBox.Show(ApplicationMainForm, ts.ErrorText, PublicAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			UpdateControlState();
			return started;
		}

		private void startExportButton_Click(object sender, EventArgs e) {
			StartExport();
		}

		/// <summary>
		/// Shows the exported clips: their folder in the file manager.
		/// </summary>
		public void ShowExportedMediaWindow() {
			// Prefers the folder of the target bin's current clip, then the service's target
			// folder; nothing happens if the folder does not exist. Starting a folder path opens
			// it in the shell's file manager, and failures are only logged.
			string folder = null;
			if (MediaBinTarget != null && MediaBinTarget.CaretClip != null && !string.IsNullOrEmpty(MediaBinTarget.CaretClip.FileName))
				folder = Path.GetDirectoryName(MediaBinTarget.CaretClip.FileName);
			if (folder == null && mMediaTranscodeService != null)
				folder = mMediaTranscodeService.TargetFolder;
			if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
				return;
			try {
				System.Diagnostics.Process.Start(folder);
			}
			catch (Exception e) {
				Medulla.VerboseException(e);
			}
		}

		/// <summary>
		/// Runs once per written clip and copies the creation and last-write times from the source
		/// file to the target. A failed clip, a missing file or the option being off leaves the
		/// target as written.
		/// </summary>
		private void mMediaTranscodeService_FinishedClipTranscoder(object sender, MediaTranscodeServiceComponent.FinishedClipTranscoderEventArgs e) {
			// Keeping the source file's date stamp applies to each clip written.
			if (!e.Succeeded || !ProgramSettings.ExportKeepFileDate || e.SourceClip == null || e.TargetClip == null)
				return;
			try {
				string source = e.SourceClip.FileName;
				string target = e.TargetClip.FileName;
				if (File.Exists(source) && File.Exists(target)) {
					File.SetCreationTime(target, File.GetCreationTime(source));
					File.SetLastWriteTime(target, File.GetLastWriteTime(source));
				}
			}
			catch (IOException ex) {
				// File errors are only logged, so one clip's dates neither stop nor fail the
				// export.
				Medulla.VerboseException(ex);
			}
			catch (UnauthorizedAccessException ex) {
				Medulla.VerboseException(ex);
			}
		}

		private void mMediaTranscodeService_StatusChanged(object sender, EventArgs e) {
			UpdateControlState();
		}

		/// <summary>
		/// Finished brings up the exported clips window and Error shows the service's text; other
		/// statuses show nothing. Automatic publication follows whenever its box is checked,
		/// whatever the status; Publish returns false if the target bin is empty.
		/// </summary>
		private void mMediaTranscodeService_EndTranscoding(object sender, EventArgs e) {
			if (mMediaTranscodeService.CurrentStatus == MediaTranscodeServiceComponent.ProcessStatus.Finished)
				ShowExportedMediaForm();
			else if (mMediaTranscodeService.CurrentStatus == MediaTranscodeServiceComponent.ProcessStatus.Error)
				MessageBox.Show(ApplicationMainForm, mMediaTranscodeService.ErrorText, PublicAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			if (RibbonAutoPublicationCheckbox != null && RibbonAutoPublicationCheckbox.Checked && MediaClipUpload != null)
				Publish();
		}

		/// <summary>
		/// At most one such window at a time; it is reused until closed and disposed.
		/// </summary>
		private melveLia.MercalliUI.FormExportedMedia mExportedMediaForm;

		/// <summary>
		/// Shows the window of the exported clips (the target bin), whose play button opens the
		/// shown clip; a finished export brings it up. Returns the window, or null while the target
		/// bin is empty.
		/// </summary>
		public Form ShowExportedMediaForm() {
			if (MediaBinTarget == null || MediaBinTarget.BinClips.Count == 0)
				return null;
			// A closed form is disposed, so IsDisposed tells when a new one is needed; an open one
			// is only activated.
			if (mExportedMediaForm == null || mExportedMediaForm.IsDisposed) {
				mExportedMediaForm = new melveLia.MercalliUI.FormExportedMedia();
				mExportedMediaForm.MediaBin = MediaBinTarget;
				// The form lets go of the bin only here: it has no components container to dispose.
				mExportedMediaForm.FormClosed += (s, a) => ((melveLia.MercalliUI.FormExportedMedia)s).MediaBin = null;
				mExportedMediaForm.Show(ApplicationMainForm);
			}
			else
				mExportedMediaForm.Activate();
			return mExportedMediaForm;
		}

		/// <summary>
		/// Uploads the clips of the target bin through the upload service. Returns false, and shows
		/// why, when the service refuses.
		/// </summary>
		public bool Publish() {
			// Copies the bin's clips into an array for the upload call, and returns false when
			// there is nothing to send.
			if (MediaClipUpload == null || MediaBinTarget == null || MediaBinTarget.BinClips.Count == 0)
				return false;
			List<MediaClip> clips = new List<MediaClip>();
			foreach (MediaClip clip in MediaBinTarget.BinClips)
				clips.Add(clip);
			bool done = MediaClipUpload.Upload(clips.ToArray());
			// A refusal with an empty ErrorText returns false without a message.
			if (!done && !string.IsNullOrEmpty(MediaClipUpload.ErrorText))
				MessageBox.Show(ApplicationMainForm, MediaClipUpload.ErrorText, PublicAppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			return done;
		}

		private void startPublicationButton_Click(object sender, EventArgs e) {
			Publish();
		}

		#endregion

		#region Trimming, status bar

		/// <summary>
		/// Pushes the user's choice into the media property, whose TrimmingChanged event then
		/// drives the rest. Skipped while ShowTrimming sets the button itself.
		/// </summary>
		private void trimmingCheckButton_Click(object sender, EventArgs e) {
			if (mMediaProperty == null || DisableNotifyCount != 0)
				return;
			mMediaProperty.Trimming = TrimmingCheckButton.Checked;
		}

		/// <summary>
		/// Shows the new state on the button, updates the controls (cut-and-add needs trimming) and
		/// asks for the video to be drawn again.
		/// </summary>
		private void mMediaProperty_TrimmingChanged(object sender, EventArgs e) {
			ShowTrimming();
			UpdateControlState();
			if (RefreshCanvasVideo != null)
				RefreshCanvasVideo(this, EventArgs.Empty);
		}

		/// <summary>
		/// Shows the media property's trimming state on the trimming button.
		/// </summary>
		private void ShowTrimming() {
			// Keeps DisableNotifyCount above zero while setting Checked, so
			// trimmingCheckButton_Click, if raised, does not write the value back.
			if (TrimmingCheckButton == null || mMediaProperty == null)
				return;
			try {
				DisableNotifyCount++;
				TrimmingCheckButton.Checked = mMediaProperty.Trimming;
			}
			finally {
				DisableNotifyCount--;
			}
		}

		/// <summary>
		/// Adds the shown clip's cut range as a clip of its own to the source bin.
		/// </summary>
		private void cutAndAddClipButton_Click(object sender, EventArgs e) {
			if (MediaBinSource == null || mMediaProperty == null || !mMediaProperty.Online || MediaBinSource.CaretClip == null)
				return;
			// The new clip points at the caret clip's file, with the property's current cut times.
			// It shares that file with the caret clip, so identical file names are allowed just
			// for this add and the previous setting is restored afterwards. A null result leaves
			// the caret clip unchanged.
			MediaClip clip = new MediaClip(MediaBinSource.CaretClip.FileName);
			clip.CutInTimeCode = mMediaProperty.MediaCutInTimeCode;
			clip.CutOutTimeCode = mMediaProperty.MediaCutOutTimeCode;
			bool allow = MediaBinSource.AllowIdenticalFileNames;
			MediaBinSource.AllowIdenticalFileNames = true;
			MediaClip added = MediaBinSource.AddClip(clip);
			MediaBinSource.AllowIdenticalFileNames = allow;
			if (added != null)
				MediaBinSource.CaretClip = added;
		}

		/// <summary>
		/// Shared by the status text events and OnlineChanged, so going offline empties the labels
		/// and disables the trimming controls.
		/// </summary>
		private void mMediaProperty_TextChanged(object sender, EventArgs e) {
			UpdateStatusBar();
			UpdateControlState();
		}

		/// <summary>
		/// While offline every label is emptied. SetLabel turns null into an empty string and skips
		/// unlinked labels.
		/// </summary>
		private void UpdateStatusBar() {
			MediaPropertyComponent mp = mMediaProperty;
			bool online = mp != null && mp.Online;
			SetLabel(StatusBarVideoFormatLabel, online ? mp.VideoFormatText : null);
			SetLabel(StatusBarVideoRateLabel, online ? mp.VideoRateText : null);
			SetLabel(StatusBarVideoFieldOrderLabel, online ? mp.VideoFieldOrderText : null);
			SetLabel(StatusBarMediaDurationLabel, online ? mp.MediaDurationText : null);
			SetLabel(StatusBarMediaRangeLabel, online ? mp.MediaRangeText : null);
		}

		private static void SetLabel(ToolStripStatusLabel label, string text) {
			if (label != null)
				label.Text = text ?? string.Empty;
		}

		/// <summary>
		/// Busy means the transcoder is processing, which disables export, clear and import. The
		/// trimming button needs an online property, and cut-and-add also needs trimming. Unlinked
		/// controls are skipped.
		/// </summary>
		private void UpdateControlState() {
			bool online = mMediaProperty != null && mMediaProperty.Online;
			bool busy = mMediaTranscodeService != null && mMediaTranscodeService.CurrentStatus == MediaTranscodeServiceComponent.ProcessStatus.Processing;
			if (RibbonStartExportButton != null)
				RibbonStartExportButton.Enabled = mMediaTranscodeService != null && !busy;
			if (RibbonClearSourceMediaBinButton != null)
				RibbonClearSourceMediaBinButton.Enabled = MediaBinSource != null && MediaBinSource.BinClips.Count > 0 && !busy;
			if (RibbonImportMediaButton != null)
				RibbonImportMediaButton.Enabled = MediaBinSource != null && !busy;
			if (TrimmingCheckButton != null)
				TrimmingCheckButton.Enabled = online;
			if (CutAndAddClipButton != null)
				CutAndAddClipButton.Enabled = online && mMediaProperty.Trimming;
		}

		#endregion

		protected override void Dispose(bool disposing) {
			if (disposing) {
				// Reads the ribbon first, so its last states reach ProgramSettings before they are
				// saved. Each link is then set to null, and the setters remove this component's
				// handlers from the services, buttons and menu items. The late Load handler from
				// EndInit is removed separately before the window link is dropped.
				ReadSettingsFromRibbon();
				MediaProperty = null;
				MediaTranscodeService = null;
				RibbonImportMediaButton = null;
				RibbonClearSourceMediaBinButton = null;
				RibbonSceneDetectionCheckButton = null;
				RibbonStartExportButton = null;
				RibbonStartPublicationButton = null;
				ProjectManager = null;
				ProjectNewContextMenuItem = null;
				ProjectOpenContextMenuItem = null;
				ProjectAppendContextMenuItem = null;
				ProjectSaveContextMenuItem = null;
				ProjectSaveAsContextMenuItem = null;
				TrimmingCheckButton = null;
				CutAndAddClipButton = null;
				if (ApplicationMainForm != null)
					ApplicationMainForm.Load -= new EventHandler(ApplicationMainForm_Load);
				ApplicationMainForm = null;
			}
			base.Dispose(disposing);
		}
	}
}
