using System;
using System.ComponentModel;
using System.Diagnostics;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
    using melveLia.pProject;
    using melveLia.MedullaClr.MediaClr.Service;

    /// <summary>
    ///     Links the Mercalli service to the current project: hands out the Mercalli unit of a
    ///     clip (created on first use and kept in the project's IMercalliProjectExt), tells
    ///     whether a clip still needs an analysis, and marks the project modified when the
    ///     source bin or the settings change. Linked to a ProjectManager, it works in the manager's
    ///     current project; otherwise, until a project is set, it keeps a project of its own.
    /// </summary>
    public unsafe class MercalliProjectServiceComponent : Component, ISupportInitialize
    {
        private IProject mCurrentProject;
        private bool mOwnProject;
        private bool mInitializing;

        public MercalliProjectServiceComponent()
        {
        }

        public MercalliProjectServiceComponent(IContainer container)
        {
            container.Add(this);
        }

        public virtual void BeginInit()
        {
            mInitializing = true;
        }

        public virtual void EndInit()
        {
            mInitializing = false;
        }

        /// <summary>
        ///     Raised when CurrentProject is replaced.
        /// </summary>
        public event EventHandler CurrentProjectChanged;

        /// <summary>
        ///     The project the units are kept in. Reading it before a project was set creates one
        ///     that this service owns.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IProject CurrentProject
        {
            get
            {
                if (mCurrentProject == null && mProjectManager == null && !DesignMode)
                {
                    mCurrentProject = new MercalliProject();
                    mOwnProject = true;
                }
                return mCurrentProject;
            }
            set
            {
                if (mCurrentProject != value)
                {
                    if (mOwnProject && mCurrentProject != null)
                    {
                        mCurrentProject.Dispose();
                    }
                    mCurrentProject = value;
                    mOwnProject = false;

                    EventHandler handler = CurrentProjectChanged;
                    if (handler != null)
                    {
                        handler(this, EventArgs.Empty);
                    }

                    // The clip shown takes its unit from the new project (the old project's units
                    // are gone with it).
                    if (mMercalliMediaService != null && !mInitializing && !DesignMode)
                    {
                        mMercalliMediaService.Refresh();
                    }
                }
            }
        }

        private ProjectManagerComponent mProjectManager;
        /// <summary>
        ///     The manager of the program's project: its current project is the one the units
        ///     are kept in, and follows it when the manager opens, loads or closes a project.
        /// </summary>
        [Category("Linking")]
        [DefaultValue(null)]
        public ProjectManagerComponent ProjectManager
        {
            [DebuggerStepThrough]
            get { return mProjectManager; }
            set
            {
                if (mProjectManager != value)
                {
                    if (mProjectManager != null)
                    {
                        mProjectManager.CurrentProjectChanged -= OnManagerCurrentProjectChanged;
                    }
                    mProjectManager = value;
                    if (mProjectManager != null)
                    {
                        mProjectManager.CurrentProjectChanged += OnManagerCurrentProjectChanged;
                        CurrentProject = mProjectManager.CurrentProject;
                    }
                }
            }
        }

        private void OnManagerCurrentProjectChanged(object sender, EventArgs e)
        {
            CurrentProject = mProjectManager.CurrentProject;
        }

        private MediaBinComponent mMediaBinService;
        [Category("Linking")]
        [DefaultValue(null)]
        public MediaBinComponent MediaBinService
        {
            [DebuggerStepThrough]
            get { return mMediaBinService; }
            set
            {
                if (mMediaBinService != value)
                {
                    if (mMediaBinService != null)
                    {
                        mMediaBinService.TouchCountChanged -= OnBinTouchCountChanged;
                    }
                    mMediaBinService = value;
                    if (mMediaBinService != null)
                    {
                        mMediaBinService.TouchCountChanged += OnBinTouchCountChanged;
                    }
                }
            }
        }

        private void OnBinTouchCountChanged(object sender, EventArgs e)
        {
            if (!mInitializing && !DesignMode)
            {
                TouchProject();
            }
        }

        private MercalliMediaServiceComponent mMercalliMediaService;
        [Category("Linking")]
        [DefaultValue(null)]
        public MercalliMediaServiceComponent MercalliMediaService
        {
            [DebuggerStepThrough]
            get { return mMercalliMediaService; }
            set { mMercalliMediaService = value; }
        }

        private IMercalliProjectExt MercalliExtension
        {
            get
            {
                IProject project = CurrentProject;
                return (project == null) ? null : project.GetObject(typeof(IMercalliProjectExt)) as IMercalliProjectExt;
            }
        }

        /// <summary>
        ///     The Mercalli unit of the clip; created (and kept in the project) when it has none.
        /// </summary>
        public object MercalliUnitFor(MediaClip clip)
        {
            if (clip == null)
            {
                throw new ArgumentNullException("clip");
            }
            IMercalliProjectExt ext = MercalliExtension;
            return (ext == null) ? null : ext.GetUnit(clip.GID, true);
        }

        /// <summary>
        ///     True when the clip's unit holds no finished analysis of the range the mode asks
        ///     for: the cut range of the clip, or the media from its start.
        /// </summary>
        public bool AnalysisRequired(MediaClip clip, MercalliAnalyzeRangeMode rangeMode)
        {
            CDeshakerV4* deshaker = Module1.DeshakerOf(MercalliUnitFor(clip));
            if (deshaker == null || !deshaker->IsAnalyzed())
            {
                return true;
            }

            double frame = 1.0 / Math.Max(1.0, deshaker->GetFrameRate());
            double start = deshaker->GetRangeStart();
            double end = deshaker->GetRangeEnd();
            if (rangeMode == MercalliAnalyzeRangeMode.FullRange)
            {
                return start > frame / 2;
            }

            double cutIn = clip.CutInTimeCode.Time;
            double cutOut = clip.CutOutTimeCode.Time;
            return cutIn < start - frame / 2 || (cutOut > cutIn && cutOut > end + frame / 2);
        }

        /// <summary>
        ///     Marks the current project modified.
        /// </summary>
        public void TouchProject()
        {
            IProject project = CurrentProject;
            if (project != null)
            {
                project.Touch();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ProjectManager = null;
                MediaBinService = null;
                if (mOwnProject && mCurrentProject != null)
                {
                    mCurrentProject.Dispose();
                }
                mCurrentProject = null;
            }
            base.Dispose(disposing);
        }
    }
}
