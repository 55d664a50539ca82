using System;
using System.Collections.Generic;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pProject;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
	/// <summary>
	/// The part of the service that keeps the clips' Mercalli units in a project file (beside the
	/// bin's clips, each unit under the ID its clip was stored with) and brings the shown clip up
	/// to date after the project or an analysis changed its unit (Refresh).
	/// </summary>
	public unsafe partial class MercalliMediaServiceComponent
	{
		// The list of the clips' units in a project file, and a unit's data in its record.
		private static readonly Guid ID_MercalliClips = new Guid("dfe4b3be-6ec6-488c-8cff-fcd4376b5f04");
		private static readonly Guid ID_MercalliUnitState = new Guid("d5fc83eb-274c-40fb-b41c-7c4f1a785f00");

		/// <summary>
		/// Takes the unit of the clip shown from the project again (a project opened, loaded or
		/// an analysis ran outside the service), and brings the properties, the pathology and
		/// the result the viewer shows up to date.
		/// </summary>
		public void Refresh()
		{
			MediaClip clip = FindShownClip();
			object unit = (clip == null) ? null : UnitFor(clip);
			if (unit != MercalliUnit)
			{
				MercalliUnit = unit;
				mDeshaker = Module1.DeshakerOf(unit);
				ApplySettingsToDeshaker();
			}
			RenewTargetMedia();
			InvalidateProperties();
			NeedUpdateProperties = true;
			TriggerPropertyChangedTimer();
		}

		/// <summary>
		/// Writes the unit (analysis and settings) of every clip of the source bin, checked or not
		/// (with no bin, of every source clip), that has one, each with its clip's ID.
		/// </summary>
		public void SerializeMediaBinClips(MedullaSerialization writer)
		{
			using (MedullaSerialization units = new MedullaSerialization())
			{
				units.CreateEnum(writer, ID_MercalliClips);
				IMediaClipCollection clips = (ExportBinService != null && ExportBinService.SourceMediaBin != null) ? ExportBinService.SourceMediaBin.BinClips : SourceClips;
				if (clips != null)
				{
					foreach (MediaClip clip in clips)
					{
						CDeshakerV4* deshaker = Module1.DeshakerOf(StoredUnitOf(clip));
						if (deshaker == null)
						{
							continue;
						}
						using (ValueSetObject metas = units.ObtainMetas())
						{
							metas.SetGuid(MediaParam.ID_ClipID, clip.GID);
						}
						using (ValueSetObject elements = units.ObtainElements())
						{
							elements.SetObject(ID_MercalliUnitState, deshaker->SaveState());
						}
						units.CommitContinue();
					}
				}
				units.CommitFinished();
			}
		}

		/// <summary>
		/// Reads the units SerializeMediaBinClips wrote into the units of the clips the bin read:
		/// clipInfos maps each stored clip ID to the clip that now stands in the bin. A unit of a
		/// clip that was not read is left out.
		/// </summary>
		public void DeserializeMediaBinClips(MedullaSerialization reader, Dictionary<Guid, MediaClip> clipInfos)
		{
			using (MedullaSerialization units = new MedullaSerialization())
			{
				if (!units.OpenIfExist(reader, ID_MercalliClips))
				{
					return;
				}
				int count = units.GetCount();
				for (int i = 0; i < count; i++)
				{
					units.Select(i);
					Guid storedID;
					using (ValueSetObject metas = units.ObtainMetas())
					{
						storedID = metas.GetGuid(MediaParam.ID_ClipID);
					}
					MediaClip clip;
					if (clipInfos == null || !clipInfos.TryGetValue(storedID, out clip) || clip == null)
					{
						continue;
					}
					byte[] state;
					using (ValueSetObject elements = units.ObtainElements())
					{
						state = elements.GetObject(ID_MercalliUnitState) as byte[];
					}
					CDeshakerV4* deshaker = Module1.DeshakerOf((ProjectService != null) ? ProjectService.MercalliUnitFor(clip) : StoredUnitOf(clip));
					if (state != null && deshaker != null)
					{
						deshaker->LoadState(state);
					}
				}
			}
			NeedUpdateProperties = true;
		}

		/// <summary>
		/// The unit the clip has without creating one: the project's, or (with no project
		/// service) the service's own unit of the clip shown.
		/// </summary>
		private object StoredUnitOf(MediaClip clip)
		{
			if (ProjectService != null)
			{
				IProject project = ProjectService.CurrentProject;
				IMercalliProjectExt ext = (project == null) ? null : project.GetObject(typeof(IMercalliProjectExt)) as IMercalliProjectExt;
				return (ext == null) ? null : ext.GetUnit(clip.GID, false);
			}
			return (clip == FindShownClip()) ? MercalliUnit : null;
		}
	}
}
