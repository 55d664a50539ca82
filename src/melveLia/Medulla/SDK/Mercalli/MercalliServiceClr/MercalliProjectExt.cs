using System;
namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{

    using melveLia.MedullaClr;
    using melveLia.MedullaClr.MediaClr.Service;
    using System.Collections.Generic;

    /// <summary>
    ///     Project extension holding the Mercalli units of the media clips.
    /// </summary>
	public partial class MercalliProjectExt : IMercalliProjectExt, melveLia.pProject.IProjectExtensionUnits, IDisposable
	{
        /// <summary>
        ///     The stored Mercalli units, indexed by the UUID of the media clip
        /// </summary>
        private Dictionary<Guid, object> Units;  // maps the id of the MediaClips to their Mercalli Unit

        /// <summary>
        ///     Constructs an instance of the project extension.
        /// </summary>
		public MercalliProjectExt()
		{
            // Holds one unit per media clip, keyed by the clip GID. A key may hold null when null
            // is passed to SetMercalliUnitFor.
            Units = new Dictionary<Guid, object>();
		}

        #region IMercalliProject Members

        /// <summary>
        ///     Get the mercalli unit for a media clip id
        /// </summary>
        /// <param name="id">MediaClip ID</param>
        /// <param name="create">Whether the unit should be created if it does not exist yet</param>
        /// <remarks>You should only use this method to create a mercalli unit if you are working on a new project.</remarks>
        public virtual object GetUnit(Guid id, bool create)
        {
            object unit = null;

            unit = null;

            // A key stored with a null unit counts as present, so create does not replace it and
            // null is returned.
            if (Units.ContainsKey(id) == true)
            {
                unit = Units[id];
            }
            else if (create == true)
            {
                // If NewUnit returns null, nothing is stored, so a later call with create tries
                // again.
                unit = MercalliMediaServiceComponent.NewUnit();
                if (unit != null)
                {
                    SetMercalliUnitFor(id, unit);
                }
            }

            return unit;
        }

        /// <summary>
        ///     Checks if a mercalli unit for this id exists in the project.
        /// </summary>
        /// <param name="id">Id of the media clip</param>
        /// <returns>true if it exists, false, if not</returns>
        public virtual bool ContainsUnit(Guid id)
        {
            return Units.ContainsKey(id);
        }

        /// <summary>
        ///     Set the attached Unit for a mediaclip with a given id.
        /// </summary>
        public virtual void SetUnit(Guid id, object unit)
        {
            melveLia.MedullaClr.ComObject comObject = null;
            if (unit == null)
            {
                throw new NullReferenceException("unit");
            }

    		// For a ComObject, the dictionary stores what GetWrapperObject returns rather than the
    		// ComObject itself.
    		comObject = unit as melveLia.MedullaClr.ComObject;
	    	if (comObject!=null)
			    SetMercalliUnitFor(id, comObject.GetWrapperObject());
		    else
			    SetMercalliUnitFor(id, unit);
        }

        #endregion

        /// <summary>
        ///     Disposes the object.
        /// </summary>
        public void ObjectDispose()
        {
            Release();
        }

        public object GetMercalliUnitFor(MediaClip clip)
        {
            return GetMercalliUnitFor(clip.GID);
        }

        public virtual object GetMercalliUnitFor(Guid id)
        {
            // Unknown ids give null. This method never creates a unit.
            return Units.ContainsKey(id) ? Units[id] : null;
        }

        public void SetMercalliUnitFor(MediaClip clip, object unit)
        {
            SetMercalliUnitFor(clip.GID, unit);
        }

        public virtual void SetMercalliUnitFor(Guid id, object unit)
        {
            object oldUnit = null;

            if (Units.ContainsKey(id) == true)
            {
                oldUnit = Units[id];
            }

            // Storing the same reference again is a no-op. Without this check, the unit now in the
            // dictionary would be disposed below.
            if (unit == oldUnit)
            {
                return;
            }

            Units[id] = unit;

            // The old unit is replaced before it is disposed, and only when it differs from the
            // new one. The project owns every unit it stores.
            if (oldUnit != null)
            {
                melveLia.MedullaClr.Medulla.DisposeObject(oldUnit);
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
