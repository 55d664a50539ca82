using System;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
    using melveLia.pProject;

    using melveLia.MedullaClr;
    using melveLia.MedullaClr.MediaClr.Service;


    /// <summary>
    /// Project holding the Mercalli and media extensions. It counts as modified while TouchCount
    /// differs from LastSaveTouchCount.
    /// </summary>
    public class MercalliProject : melveLia.pProject.IProject
    {
        private MercalliProjectExt mMercalliProject;
        private MediaProjectExt mMediaProject;
        private int mTouchCount;
        private int mLastSaveTouchCount;

        /// <summary>
        ///   Triggered when the modification state of the project changes.
        /// </summary>
        public virtual event EventHandler TouchChanged;

        public MercalliProject()
        {
            mMercalliProject = new MercalliProjectExt();
            mMediaProject = new MediaProjectExt();
            mLastSaveTouchCount = 0;
            mTouchCount = 0;
        }

        private void Release()
        {
            if (mMercalliProject != null)
            {
                mMercalliProject.ObjectDispose();
            }

            if (mMediaProject != null)
            {
                mMediaProject.ObjectDispose();
            }
        }

        /// <summary>
        ///     Raises the TouchChanged event.
        /// </summary>
        public void OnTouchChanged(EventArgs e)
        {
            // Copying the handler to a local keeps an unsubscribe between the check and the call
            // from causing a null invocation.
            EventHandler handler = TouchChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        ///     The number of times this project was touched.
        /// </summary>
        public virtual int TouchCount
        {
            get { return mTouchCount; }
        }

        /// <summary>
        ///     The number of times this project was touched during
        ///     it's last save.
        /// </summary>
        public virtual int LastSaveTouchCount
        {
            get { return mLastSaveTouchCount; }
        }

        /// <summary>
        ///     Returns the requested component.
        /// </summary>
        /// <param name="objectType">
        ///     The type of the requested component, i.e. typeof(IMediaProjectExt).
        /// </param>
        public virtual object GetObject(Type objectType)
        {
            if (objectType == null)
            {
                throw new NullReferenceException("objectType");
            }

            object retval;

            // Both IMercalliProjectExt and IProjectExtensionUnits resolve to the same extension
            // instance.
            if (typeof(IMercalliProjectExt) == objectType)
            {
                retval = mMercalliProject;
            }
            else if (typeof(IMediaProjectExt) == objectType)
            {
                retval = mMediaProject;
            }
            else if (typeof(IProjectExtensionUnits) == objectType)
            {
                retval = mMercalliProject;
            }
            else
            {
                // Unknown types throw rather than return null.
                throw new Exception("Unsupported type: " + objectType.ToString());
            }

            return retval;
        }

        /// <summary>
        ///     Mark this project as modified.
        /// </summary>
        public virtual void Touch()
        {
            // This is a counter rather than a flag. For example, after three touches and a save
            // both counts are 3, and one more touch makes it 4 against 3, so the project is
            // modified again.
            ++mTouchCount;
            OnTouchChanged(EventArgs.Empty);
        }

        /// <summary>
        ///     This project was saved, thus any subsequent Touch() calls will
        ///     mark it modified again.
        /// </summary>
        public virtual void Saved()
        {
            // The event fires only when the saved state actually changes. Saving an unmodified
            // project raises nothing.
            if (mLastSaveTouchCount != mTouchCount)
            {
                mLastSaveTouchCount = mTouchCount;
                OnTouchChanged(EventArgs.Empty);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing == true)
            {
                Release();
            }
            else
            {
                Release();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
