using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace melveLia.pProject
{
    using melveLia.MedullaClr;

    /// <summary>
    ///     Keeps the current project (an IProject with its extensions) and its project file: new,
    ///     open, append, save, save-as, close and delete, the names of the recently used project
    ///     files and the modified state (touches against the touches at the last save).
    ///     The project data itself is written and read by the owner in the Action* events, which
    ///     carry the file name; this component raises them in order and keeps the state around
    ///     them. The Interactive* methods ask the user (save changes, file dialogs) and report
    ///     errors; the other methods throw.
    /// </summary>
    [ToolboxItem(true)]
    [DefaultEvent("ActionLoadProject")]
    public class ProjectManagerComponent : Component, ISupportInitialize
    {
        /// <summary>
        ///     The file an action reads from or writes to; empty for new and close.
        /// </summary>
        public class InteractiveEventArgs : EventArgs
        {
            private readonly string mFileName;

            public InteractiveEventArgs(string fileName)
            {
                mFileName = fileName ?? string.Empty;
            }

            public string FileName
            {
                get { return mFileName; }
            }
        }

        /// <summary>
        ///     Which project actions are possible now. Handlers may turn an action off.
        /// </summary>
        public class AligibleStatusEventArgs : EventArgs
        {
            public bool NewProjectAligible { get; set; }
            public bool CloseProjectAligible { get; set; }
            public bool SaveProjectAligible { get; set; }
            public bool SaveProjectAsAligible { get; set; }
        }

        // Stored settings (melveLia.MedullaClr.Medulla.PersistentEnvarc).
        private static readonly Guid KeyRecentNames = new Guid("3C2E9F41-6A0B-4D7E-8B15-2F9A7C4D6E01");
        private static readonly Guid KeyAutoSave = new Guid("3C2E9F41-6A0B-4D7E-8B15-2F9A7C4D6E02");
        private static readonly Guid KeyAutoSaveMinutes = new Guid("3C2E9F41-6A0B-4D7E-8B15-2F9A7C4D6E03");

        /// <summary>
        ///     At most this many names are kept in RecentNames.
        /// </summary>
        public const int MaxRecentNames = 8;

        private IContainer components;
        private Timer mAutoSaveTimer;
        private IProject mCurrentProject;
        private Type mProjectType;
        private string mProjectFileName = string.Empty;
        private string mProjectFileDialogFilter = "Project|*.project";
        private readonly List<string> mRecentNames = new List<string>();
        private bool mLastModified;
        private int mInnerActionCount;
        private bool mInitializing;
        private bool mAutoSave;
        private int mAutoSaveMinutes = 10;
        private bool mNewProjectAligible;
        private bool mCloseProjectAligible;
        private bool mSaveProjectAligible;
        private bool mSaveProjectAsAligible;

        public ProjectManagerComponent()
        {
            InitializeComponent();
        }

        public ProjectManagerComponent(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            components = new Container();
            mAutoSaveTimer = new Timer(components);
            mAutoSaveTimer.Tick += new EventHandler(AutoSaveTimer_Tick);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The owner is going away too: the project is dropped without telling it.
                ActionNewProject = null;
                ActionLoadProject = null;
                ActionSaveProject = null;
                ActionCloseProject = null;
                AligibleStatus = null;
                AligibleChanged = null;
                CurrentProjectModifiedChanged = null;
                InnerInteractiveActionChanged = null;
                CurrentProjectChanged = null;
                DeleteProject();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        public void BeginInit()
        {
            mInitializing = true;
        }

        public void EndInit()
        {
            mInitializing = false;
            UpdateAligible();
        }

        #region Events

        /// <summary>
        ///     A new, empty project starts: the owner clears what belongs to the old one.
        /// </summary>
        public event EventHandler<InteractiveEventArgs> ActionNewProject;

        /// <summary>
        ///     The owner reads the project data from e.FileName into the current project.
        /// </summary>
        public event EventHandler<InteractiveEventArgs> ActionLoadProject;

        /// <summary>
        ///     The owner writes the current project's data to e.FileName.
        /// </summary>
        public event EventHandler<InteractiveEventArgs> ActionSaveProject;

        /// <summary>
        ///     The current project is closed.
        /// </summary>
        public event EventHandler<InteractiveEventArgs> ActionCloseProject;

        /// <summary>
        ///     Asks which project actions are possible (see AligibleStatusEventArgs).
        /// </summary>
        public event EventHandler<AligibleStatusEventArgs> AligibleStatus;

        /// <summary>
        ///     One of the *Aligible properties changed.
        /// </summary>
        public event EventHandler AligibleChanged;

        /// <summary>
        ///     CurrentProjectModified (or the project it belongs to) changed.
        /// </summary>
        public event EventHandler CurrentProjectModifiedChanged;

        /// <summary>
        ///     InnerInteractiveAction changed: an action started or all actions ended.
        /// </summary>
        public event EventHandler InnerInteractiveActionChanged;

        /// <summary>
        ///     CurrentProject was replaced (opened, deleted or closed).
        /// </summary>
        public event EventHandler CurrentProjectChanged;

        protected virtual void OnActionNewProject(InteractiveEventArgs e)
        {
            EventHandler<InteractiveEventArgs> handler = ActionNewProject;
            if (handler != null)
                handler(this, e);
        }

        protected virtual void OnActionLoadProject(InteractiveEventArgs e)
        {
            EventHandler<InteractiveEventArgs> handler = ActionLoadProject;
            if (handler != null)
                handler(this, e);
        }

        protected virtual void OnActionSaveProject(InteractiveEventArgs e)
        {
            EventHandler<InteractiveEventArgs> handler = ActionSaveProject;
            if (handler != null)
                handler(this, e);
        }

        protected virtual void OnActionCloseProject(InteractiveEventArgs e)
        {
            EventHandler<InteractiveEventArgs> handler = ActionCloseProject;
            if (handler != null)
                handler(this, e);
        }

        protected virtual void OnAligibleStatus(AligibleStatusEventArgs e)
        {
            EventHandler<AligibleStatusEventArgs> handler = AligibleStatus;
            if (handler != null)
                handler(this, e);
        }

        protected virtual void OnAligibleChanged(EventArgs e)
        {
            EventHandler handler = AligibleChanged;
            if (handler != null)
                handler(this, e);
        }

        protected virtual void OnCurrentProjectModifiedChanged(EventArgs e)
        {
            EventHandler handler = CurrentProjectModifiedChanged;
            if (handler != null)
                handler(this, e);
        }

        protected virtual void OnInnerInteractiveActionChanged(EventArgs e)
        {
            EventHandler handler = InnerInteractiveActionChanged;
            if (handler != null)
                handler(this, e);
        }

        protected virtual void OnCurrentProjectChanged(EventArgs e)
        {
            EventHandler handler = CurrentProjectChanged;
            if (handler != null)
                handler(this, e);
        }

        #endregion

        #region Properties

        /// <summary>
        ///     The open project; null when none is open.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IProject CurrentProject
        {
            get { return mCurrentProject; }
        }

        /// <summary>
        ///     True while the current project was touched since it was opened or last saved.
        /// </summary>
        [Browsable(false)]
        public bool CurrentProjectModified
        {
            get { return mCurrentProject != null && mCurrentProject.TouchCount != mCurrentProject.LastSaveTouchCount; }
        }

        /// <summary>
        ///     The file of the current project (full path); empty while it was never saved.
        /// </summary>
        [Browsable(false)]
        public string ProjectFileName
        {
            get { return mProjectFileName; }
        }

        /// <summary>
        ///     The filter of the open and save dialogs ("Text|*.ext"); its first pattern's extension
        ///     is the default extension of project files.
        /// </summary>
        [DefaultValue("Project|*.project")]
        public string ProjectFileDialogFilter
        {
            get { return mProjectFileDialogFilter; }
            set { mProjectFileDialogFilter = value ?? string.Empty; }
        }

        /// <summary>
        ///     The recently used project files, the latest first.
        /// </summary>
        [Browsable(false)]
        public string[] RecentNames
        {
            get { return mRecentNames.ToArray(); }
        }

        /// <summary>
        ///     True while an action of this component runs (the owner is being asked to load,
        ///     save, clear ...).
        /// </summary>
        [Browsable(false)]
        public bool InnerInteractiveAction
        {
            get { return mInnerActionCount > 0; }
        }

        /// <summary>
        ///     Whether a modified project that has a file is saved to it every AutoSaveMinutes.
        /// </summary>
        [DefaultValue(false)]
        public bool AutoSave
        {
            get { return mAutoSave; }
            set
            {
                mAutoSave = value;
                UpdateAutoSaveTimer();
            }
        }

        [DefaultValue(10)]
        public int AutoSaveMinutes
        {
            get { return mAutoSaveMinutes; }
            set
            {
                mAutoSaveMinutes = Math.Max(1, value);
                UpdateAutoSaveTimer();
            }
        }

        [Browsable(false)]
        public bool NewProjectAligible
        {
            get { return mNewProjectAligible; }
        }

        [Browsable(false)]
        public bool CloseProjectAligible
        {
            get { return mCloseProjectAligible; }
        }

        [Browsable(false)]
        public bool SaveProjectAligible
        {
            get { return mSaveProjectAligible; }
        }

        [Browsable(false)]
        public bool SaveProjectAsAligible
        {
            get { return mSaveProjectAsAligible; }
        }

        #endregion

        #region Current project

        /// <summary>
        ///     Makes project the current project, unsaved and without a file. The project's type is
        ///     the one NewProject creates from then on.
        /// </summary>
        public void OpenProject(IProject project)
        {
            if (project == null)
                throw new ArgumentNullException("project");
            if (mCurrentProject != null && mCurrentProject != project)
                DeleteProject();
            mProjectType = project.GetType();
            if (mCurrentProject != project)
            {
                mCurrentProject = project;
                mCurrentProject.TouchChanged += new EventHandler(CurrentProject_TouchChanged);
                OnCurrentProjectChanged(EventArgs.Empty);
            }
            SetProjectFileName(string.Empty);
            UpdateModified();
        }

        /// <summary>
        ///     Disposes the current project without asking and without an action event.
        /// </summary>
        public void DeleteProject()
        {
            IProject project = mCurrentProject;
            if (project == null)
                return;
            project.TouchChanged -= new EventHandler(CurrentProject_TouchChanged);
            mCurrentProject = null;
            mProjectFileName = string.Empty;
            project.Dispose();
            OnCurrentProjectChanged(EventArgs.Empty);
            UpdateModified();
        }

        /// <summary>
        ///     Closes the current project (ActionCloseProject) without asking to save it.
        /// </summary>
        public void CloseProject()
        {
            if (mCurrentProject == null)
                return;
            BeginInnerAction();
            try
            {
                OnActionCloseProject(new InteractiveEventArgs(mProjectFileName));
                DeleteProject();
            }
            finally
            {
                EndInnerAction();
            }
        }

        /// <summary>
        ///     Starts a new, empty project of the type of the last opened one (ActionNewProject),
        ///     without asking to save the current one.
        /// </summary>
        public void NewProject()
        {
            if (mProjectType == null)
                throw new InvalidOperationException("No project type: open a project first.");
            BeginInnerAction();
            try
            {
                OnActionNewProject(new InteractiveEventArgs(string.Empty));
                OpenProject((IProject)Activator.CreateInstance(mProjectType));
            }
            finally
            {
                EndInnerAction();
            }
        }

        /// <summary>
        ///     Marks the current project modified.
        /// </summary>
        public void TouchCurrentProject()
        {
            if (mCurrentProject != null)
                mCurrentProject.Touch();
        }

        private void CurrentProject_TouchChanged(object sender, EventArgs e)
        {
            UpdateModified();
        }

        private void SetProjectFileName(string fileName)
        {
            string name = fileName ?? string.Empty;
            if (mProjectFileName != name)
            {
                mProjectFileName = name;
                // The title shows the file name beside the modified mark.
                OnCurrentProjectModifiedChanged(EventArgs.Empty);
            }
        }

        private void UpdateModified()
        {
            bool modified = CurrentProjectModified;
            if (modified != mLastModified)
            {
                mLastModified = modified;
                OnCurrentProjectModifiedChanged(EventArgs.Empty);
            }
            UpdateAligible();
        }

        private void BeginInnerAction()
        {
            if (++mInnerActionCount == 1)
                OnInnerInteractiveActionChanged(EventArgs.Empty);
        }

        private void EndInnerAction()
        {
            if (--mInnerActionCount == 0)
                OnInnerInteractiveActionChanged(EventArgs.Empty);
        }

        /// <summary>
        ///     Works out which actions are possible now and asks the owner (AligibleStatus).
        /// </summary>
        private void UpdateAligible()
        {
            if (mInitializing)
                return;
            AligibleStatusEventArgs e = new AligibleStatusEventArgs();
            bool open = mCurrentProject != null;
            e.NewProjectAligible = open || mProjectType != null;
            e.CloseProjectAligible = open;
            e.SaveProjectAligible = open && (CurrentProjectModified || mProjectFileName.Length == 0);
            e.SaveProjectAsAligible = open;
            OnAligibleStatus(e);
            if (e.NewProjectAligible != mNewProjectAligible || e.CloseProjectAligible != mCloseProjectAligible
                || e.SaveProjectAligible != mSaveProjectAligible || e.SaveProjectAsAligible != mSaveProjectAsAligible)
            {
                mNewProjectAligible = e.NewProjectAligible;
                mCloseProjectAligible = e.CloseProjectAligible;
                mSaveProjectAligible = e.SaveProjectAligible;
                mSaveProjectAsAligible = e.SaveProjectAsAligible;
                OnAligibleChanged(EventArgs.Empty);
            }
        }

        #endregion

        #region Project files

        /// <summary>
        ///     Writes the current project to fileName (ActionSaveProject): it becomes the project's
        ///     file, is saved (unmodified) and goes first in RecentNames. The data is first written
        ///     beside the file and replaces it only once complete, so a failed save keeps the old
        ///     file.
        /// </summary>
        public void SaveProject(string fileName)
        {
            if (mCurrentProject == null)
                throw new InvalidOperationException("No project is open.");
            if (string.IsNullOrEmpty(fileName))
                throw new ArgumentException("No file name.", "fileName");
            string fullName = Path.GetFullPath(fileName);
            string tempName = fullName + ".saving";
            BeginInnerAction();
            try
            {
                try
                {
                    OnActionSaveProject(new InteractiveEventArgs(tempName));
                    if (!File.Exists(tempName))
                        throw new IOException("The project was not written: " + fullName);
                    if (File.Exists(fullName))
                        File.Delete(fullName);
                    File.Move(tempName, fullName);
                }
                finally
                {
                    if (File.Exists(tempName))
                        File.Delete(tempName);
                }
                mCurrentProject.Saved();
                SetProjectFileName(fullName);
                AddRecentName(fullName);
                UpdateModified();
            }
            finally
            {
                EndInnerAction();
            }
        }

        /// <summary>
        ///     Reads the project file fileName (ActionLoadProject). With replaceCurrent, a new
        ///     project is started first, and the file becomes its file, saved (unmodified);
        ///     otherwise the file's content is appended to the current project, which stays
        ///     modified. The file goes first in RecentNames. A file that cannot be read throws;
        ///     the new project then stays empty and without a file.
        /// </summary>
        public void LoadProject(string fileName, bool replaceCurrent)
        {
            if (string.IsNullOrEmpty(fileName))
                throw new ArgumentException("No file name.", "fileName");
            string fullName = Path.GetFullPath(fileName);
            if (!File.Exists(fullName))
                throw new FileNotFoundException("The project file does not exist.", fullName);
            BeginInnerAction();
            try
            {
                if (replaceCurrent || mCurrentProject == null)
                {
                    NewProject();
                    try
                    {
                        OnActionLoadProject(new InteractiveEventArgs(fullName));
                    }
                    catch
                    {
                        // What was read before the fault is dropped with a fresh project.
                        NewProject();
                        throw;
                    }
                    mCurrentProject.Saved();
                    SetProjectFileName(fullName);
                }
                else
                {
                    OnActionLoadProject(new InteractiveEventArgs(fullName));
                    mCurrentProject.Touch();
                }
                AddRecentName(fullName);
                UpdateModified();
            }
            finally
            {
                EndInnerAction();
            }
        }

        #endregion

        #region Interactive

        /// <summary>
        ///     Asks whether a modified project is saved first. Returns false when the user cancels
        ///     (or the save fails): the caller must then not go on.
        /// </summary>
        public bool InteractiveSaveProjectIfModified()
        {
            if (!CurrentProjectModified)
                return true;
            string name = mProjectFileName.Length > 0 ? Path.GetFileName(mProjectFileName) : "the project";
            DialogResult answer = MessageBox.Show(OwnerWindow(), "Save the changes to " + name + "?", Application.ProductName,
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (answer == DialogResult.Cancel)
                return false;
            if (answer == DialogResult.No)
                return true;
            return InteractiveSaveProject();
        }

        /// <summary>
        ///     Saves a modified project without asking whether to: to its file, or to a file the
        ///     user picks when it has none. Returns false when it was not saved.
        /// </summary>
        public bool InteractiveSaveProjectWithoutRequest()
        {
            if (!CurrentProjectModified)
                return true;
            return InteractiveSaveProject();
        }

        /// <summary>
        ///     Saves the project to its file; one without a file is saved as (dialog).
        /// </summary>
        public bool InteractiveSaveProject()
        {
            if (mCurrentProject == null)
                return false;
            if (mProjectFileName.Length == 0)
                return InteractiveSaveProjectAs();
            return InteractiveSaveProjectFile(mProjectFileName);
        }

        /// <summary>
        ///     Saves the project to a file the user picks.
        /// </summary>
        public bool InteractiveSaveProjectAs()
        {
            if (mCurrentProject == null)
                return false;
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                SetupFileDialog(dialog);
                dialog.OverwritePrompt = true;
                if (mProjectFileName.Length > 0)
                {
                    dialog.InitialDirectory = Path.GetDirectoryName(mProjectFileName);
                    dialog.FileName = Path.GetFileName(mProjectFileName);
                }
                if (dialog.ShowDialog(OwnerWindow()) != DialogResult.OK)
                    return false;
                return InteractiveSaveProjectFile(dialog.FileName);
            }
        }

        /// <summary>
        ///     Starts a new project once a modified one was saved or dropped.
        /// </summary>
        public bool InteractiveNewProject()
        {
            if (!InteractiveSaveProjectIfModified())
                return false;
            try
            {
                NewProject();
                return true;
            }
            catch (Exception e)
            {
                ShowError("The new project could not be started.", e);
                return false;
            }
        }

        /// <summary>
        ///     Opens a project file the user picks, in place of the current project.
        /// </summary>
        public bool InteractiveOpenProject()
        {
            string fileName = AskOpenFileName();
            return fileName != null && InteractiveLoadProjectFile(fileName, true);
        }

        /// <summary>
        ///     Adds the content of a project file the user picks to the current project.
        /// </summary>
        public bool InteractiveAppendProject()
        {
            string fileName = AskOpenFileName();
            return fileName != null && InteractiveLoadProjectFile(fileName, false);
        }

        /// <summary>
        ///     Loads fileName: with replaceCurrent in place of the current project, once a modified
        ///     one was saved or dropped; otherwise appended to it. A file that is gone leaves
        ///     RecentNames; a file that cannot be read is reported.
        /// </summary>
        public bool InteractiveLoadProjectFile(string fileName, bool replaceCurrent)
        {
            if (string.IsNullOrEmpty(fileName))
                return false;
            if (!File.Exists(fileName))
            {
                RemoveRecentName(fileName);
                MessageBox.Show(OwnerWindow(), "The project file " + fileName + " does not exist.", Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            if (replaceCurrent && !InteractiveSaveProjectIfModified())
                return false;
            try
            {
                LoadProject(fileName, replaceCurrent);
                return true;
            }
            catch (Exception e)
            {
                ShowError("The project " + fileName + " could not be opened.", e);
                return false;
            }
        }

        private bool InteractiveSaveProjectFile(string fileName)
        {
            try
            {
                SaveProject(fileName);
                return true;
            }
            catch (Exception e)
            {
                ShowError("The project could not be saved to " + fileName + ".", e);
                return false;
            }
        }

        private string AskOpenFileName()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                SetupFileDialog(dialog);
                dialog.CheckFileExists = true;
                if (mProjectFileName.Length > 0)
                    dialog.InitialDirectory = Path.GetDirectoryName(mProjectFileName);
                else if (mRecentNames.Count > 0)
                    dialog.InitialDirectory = Path.GetDirectoryName(mRecentNames[0]);
                return dialog.ShowDialog(OwnerWindow()) == DialogResult.OK ? dialog.FileName : null;
            }
        }

        private void SetupFileDialog(FileDialog dialog)
        {
            dialog.Filter = mProjectFileDialogFilter;
            dialog.DefaultExt = DefaultExtension();
            dialog.AddExtension = true;
        }

        /// <summary>
        ///     The extension of the filter's first pattern ("Project|*.prodrenalin" gives
        ///     "prodrenalin").
        /// </summary>
        private string DefaultExtension()
        {
            string[] parts = mProjectFileDialogFilter.Split('|');
            if (parts.Length < 2)
                return string.Empty;
            string pattern = parts[1].Split(';')[0].Trim();
            int dot = pattern.LastIndexOf('.');
            return dot < 0 || pattern.EndsWith("*") ? string.Empty : pattern.Substring(dot + 1);
        }

        private void ShowError(string text, Exception e)
        {
            Medulla.VerboseException(e);
            MessageBox.Show(OwnerWindow(), text + "\n\n" + e.Message, Application.ProductName,
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private static IWin32Window OwnerWindow()
        {
            return Form.ActiveForm;
        }

        #endregion

        #region Recent names and settings

        /// <summary>
        ///     Reads RecentNames from the stored settings.
        /// </summary>
        public void LoadRecentName()
        {
            mRecentNames.Clear();
            string names = Medulla.PersistentEnvarc().GetString(KeyRecentNames);
            if (string.IsNullOrEmpty(names))
                return;
            foreach (string name in names.Split('|'))
            {
                if (name.Length > 0 && mRecentNames.Count < MaxRecentNames && IndexOfRecentName(name) < 0)
                    mRecentNames.Add(name);
            }
        }

        /// <summary>
        ///     Writes RecentNames into the stored settings and saves them.
        /// </summary>
        public void SaveRecentName()
        {
            Medulla.PersistentEnvarc().SetString(KeyRecentNames, string.Join("|", mRecentNames.ToArray()));
            Medulla.SavePersistentEnvarc();
        }

        /// <summary>
        ///     Reads AutoSave and AutoSaveMinutes from the stored settings.
        /// </summary>
        public void LoadSettings()
        {
            ValueSet env = Medulla.PersistentEnvarc();
            if (env.ContainsSINT32(KeyAutoSaveMinutes))
                AutoSaveMinutes = env.GetSINT32(KeyAutoSaveMinutes);
            AutoSave = env.ContainsBool(KeyAutoSave) && env.GetBool(KeyAutoSave);
        }

        /// <summary>
        ///     Writes AutoSave and AutoSaveMinutes into the stored settings and saves them.
        /// </summary>
        public void SaveSettings()
        {
            ValueSet env = Medulla.PersistentEnvarc();
            env.SetBool(KeyAutoSave, mAutoSave);
            env.SetSINT32(KeyAutoSaveMinutes, mAutoSaveMinutes);
            Medulla.SavePersistentEnvarc();
        }

        private void AddRecentName(string fileName)
        {
            int index = IndexOfRecentName(fileName);
            if (index >= 0)
                mRecentNames.RemoveAt(index);
            mRecentNames.Insert(0, fileName);
            if (mRecentNames.Count > MaxRecentNames)
                mRecentNames.RemoveRange(MaxRecentNames, mRecentNames.Count - MaxRecentNames);
            SaveRecentName();
        }

        private void RemoveRecentName(string fileName)
        {
            int index = IndexOfRecentName(fileName);
            if (index >= 0)
            {
                mRecentNames.RemoveAt(index);
                SaveRecentName();
            }
        }

        private int IndexOfRecentName(string fileName)
        {
            return mRecentNames.FindIndex(name => string.Equals(name, fileName, StringComparison.OrdinalIgnoreCase));
        }

        private void UpdateAutoSaveTimer()
        {
            mAutoSaveTimer.Interval = mAutoSaveMinutes * 60 * 1000;
            mAutoSaveTimer.Enabled = mAutoSave && !DesignMode;
        }

        private void AutoSaveTimer_Tick(object sender, EventArgs e)
        {
            // Only a modified project that has a file is saved, and never in the middle of another
            // action; a project without a file would need a dialog.
            if (mInnerActionCount == 0 && CurrentProjectModified && mProjectFileName.Length > 0)
            {
                try
                {
                    SaveProject(mProjectFileName);
                }
                catch (Exception ex)
                {
                    Medulla.VerboseException(ex);
                }
            }
        }

        #endregion
    }
}
