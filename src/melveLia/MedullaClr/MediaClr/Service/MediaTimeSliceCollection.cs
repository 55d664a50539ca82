/*
 * Keeps the time slices of a media item as a flat list that also forms a tree through ParentID,
 * and rejects duplicate IDs on Add. Lookups go by ID or text, and FindNear backs the successor and
 * predecessor searches that step between non-folder slices by time. Each Set method finds the
 * slice by ID, throws if it is absent, and calls TouchModifies only when the value changes.
 * Removing a slice also removes the entries whose ParentID names it. Two serialization forms
 * exist: a sequential writer and reader stream, and a ValueSet keyed by slice ID.
 */
using System;
using System.Collections.Generic;
using melveLia.MedullaClr;
using melveLia.pSystemClr.ContainerClr;

namespace melveLia.MedullaClr.MediaClr.Service
{
    public class MediaTimeSliceCollection : ContainerCollection<MediaTimeSlice>
    {
        // ---------------------------------------------------------
        // MediaTimeSliceの検索
        // ---------------------------------------------------------
        public bool ContainsID(Guid id) { return null != Find((s) => s.ID == id); }



        public MediaTimeSlice FindByID(Guid id) {return Find((s) => s.ID == id); }
        public MediaTimeSlice FindByText(string txt) { return Find((s) => s.Text == txt); }
        /// <summary>
        /// Positive mode measures from slice starts, negative mode from slice ends. Mode 1 or -1
        /// returns the first slice whose start or end equals time within 1e-9. Mode 2 returns the
        /// closest slice starting strictly after time, and mode -2 the closest ending strictly
        /// before it. Folders are skipped, and null means no match.
        /// </summary>
        public MediaTimeSlice FindNear(double time, int mode)
        {
            MediaTimeSlice near = null;
            double nearDist = double.MaxValue;
            bool isExact = mode == 1 || mode == -1;
          
            foreach (var slice in this)
            {
                if (slice.IsFolder)
                    continue;

                double dist;

                if (mode > 0)
                    dist = slice.SliceTimeRange.Start.Time - time;
                else        
                    dist = slice.SliceTimeRange.End.Time - time;

                // Example: mode 2, time 5, starts at 3, 6 and 9 give distances -2, 1 and 4; only
                // positive distances count, so the slice starting at 6 wins.
                if (isExact && Math.Abs(dist) < 0.000000001)
                { near = slice; break; }

                // The else binds to the inner if, so both direction branches run only in the
                // non-exact modes; the strict comparison keeps the earlier slice on ties.
                if (!isExact)
                if (mode > 0 && dist > 0.0)
                { if (dist < nearDist) { nearDist = dist; near = slice; } }
                else if (mode < 0 && dist < 0.0)
                { dist = -dist; if (dist < nearDist) { nearDist = dist; near = slice; } }
            }                   
            return near; 
        }

        /// <summary>
        /// Returns the latest End among non-folder slices, or TimeCode.Disabled when the collection
        /// is empty or holds only folders.
        /// </summary>
        public TimeCode MaxTimeCode()
        {
            TimeCode time = TimeCode.Disabled;

            foreach(var slice in this)
            {
                if (slice.IsFolder)
                    continue;

                // The first valid end replaces the disabled seed, so Max only ever compares real
                // time codes.
                if (TimeCode.IsDisabledOrInvalid(time))
                    time = slice.SliceTimeRange.End;
                else
                    time = TimeCode.Max(time, slice.SliceTimeRange.End);
            }

            return time;
        }

        /// <summary>
        /// IDs come out in list order, one per slice, folders included.
        /// </summary>
        public Guid[] SliceIDs()
        {
            Guid[] ret = new Guid[Count];
            for (int t = 0; t < Count; t++)
                ret[t] = this[t].ID;
            return ret;
        }

        /// <summary>
        /// Slices keep their IDs, which Add accepts because the target collection is new; no slice
        /// object is shared with the source.
        /// </summary>
        public MediaTimeSliceCollection Clone()
        {
            MediaTimeSliceCollection ret = new MediaTimeSliceCollection();
            foreach (var slice in this)
                ret.Add(slice.Clone());
            return ret;
        }


        public MediaTimeSlice SuccSlice(double time)
        {
            return FindNear(time, 2);
        }

        /// <summary>
        /// An unknown ID falls back to the first slice in list order, which may be a folder.
        /// Otherwise the search starts from this slice's start, so slices with the same start are
        /// skipped.
        /// </summary>
        public MediaTimeSlice SuccSlice(Guid id)
        {
            var slice = FindByID(id);
            if (slice == null)
                return Count > 0 ? this[0] : null;

            return SuccSlice(slice.SliceTimeRange.Start.Time);
        }



        public MediaTimeSlice PredSlice(double time)
        {
            return FindNear(time, -2);
        }

        /// <summary>
        /// An unknown ID falls back to the last slice in list order; otherwise this returns the
        /// nearest slice ending strictly before this slice's end.
        /// </summary>
        public MediaTimeSlice PredSlice(Guid id)
        {
            var slice = FindByID(id);
            if (slice == null)
                return Count > 0 ? this[Count - 1] : null;

            return PredSlice(slice.SliceTimeRange.End.Time);
        }






        // ---------------------------------------------------------
        // MediaTimeSliceの変更
        // ---------------------------------------------------------
        public void SetSliceTimeRange(Guid sliceID, TimeBounds v)
        {
            var slice = FindByID(sliceID);

            // Every Set method throws on an unknown ID, unlike the Find methods, which return
            // null.
            if (slice == null)   
                throw new Exception("No Slice with this ID available");

            // Comparing first means TouchModifies is not called when the value is unchanged.
            if (slice.SliceTimeRange != v)
            {
                // A disabled or invalid range here turns the slice into a folder.
                slice.SliceTimeRange = v;
                TouchModifies(true);
            }
        }

        public void SetMarkTimeRange(Guid sliceID, TimeBounds v)
        {
            var slice = FindByID(sliceID);

            if (slice == null)
                throw new Exception("No Slice with this ID available");

            if (slice.MarkTimeRange != v)
            {
                slice.MarkTimeRange = v;
                TouchModifies(true);
            }

        }

        public void SetText(Guid sliceID, string v)
        {
            var slice = FindByID(sliceID);

            if (slice == null)
                throw new Exception("No Slice with this ID available");

            if (slice.Text != v)
            {
                slice.Text = v;
                TouchModifies(true);
            }
        }

        public void SetExpaned(Guid sliceID, bool v)
        {
            var slice = FindByID(sliceID);

            if (slice == null)
                throw new Exception("No Slice with this ID available");


            if (slice.Expaned != v)
            {
                slice.Expaned = v;
                TouchModifies(true);
            }

        }

        public void SetParentID(Guid sliceID, Guid v)
        {
            var slice = FindByID(sliceID);

            if (slice == null)
                throw new Exception("No Slice with this ID available");


            if (slice.ParentID != v)
            {
                slice.ParentID = v;
                TouchModifies(true);
            }       
        }



        public Guid AddSlice(Guid parentID, TimeBounds sliceTimeRange, TimeBounds markTimeRange, string text)
        {
            Guid ret = Guid.NewGuid();

            try
            {
                // The counter is raised while the slice is built and added and lowered in finally,
                // after which TouchModifies(true) runs once, even if Add throws.
                DisableModifyEventCount++;
                var slice = new MediaTimeSlice();
                slice.ParentID = parentID;
                slice.ID = ret;
                slice.SliceTimeRange = sliceTimeRange;
                slice.MarkTimeRange = markTimeRange;
                slice.Text = text;
                Add(slice);
            }
            finally
            {
                DisableModifyEventCount--;
                TouchModifies(true);
            }

            return ret;
        }
        public override void Add(MediaTimeSlice item)
        {
            // Only adds that go through this override are checked; both DeserializeValue methods
            // call base.Add and skip the check.
            var found = this.FindByID(item.ID);
            if (found != null)
                throw new Exception("Already exist");
            
            base.Add(item);
        }


        public override bool Remove(MediaTimeSlice item)
        {
            // Removal goes by ID, so a different object with the same ID is removed, together with
            // its children.
            return RemoveID(item.ID);
        }

        public bool RemoveID( Guid sliceID)
        {
            var remove = FindByID(sliceID);

            if (remove != null)
            {
                base.Remove(remove);

                // Walks backwards so RemoveAt does not shift entries not yet visited. Only direct
                // children are removed, and their own children stay in the list.
                int i = Count;
                while (--i >= 0)
                {
                    if (this[i].ParentID == sliceID)
                        base.RemoveAt(i);
                }
            }

            return remove != null;
        }

        public void RemoveRange(IEnumerable<MediaTimeSlice> items)
        {
            // An item already removed as a child of an earlier one is not found again, and
            // RemoveID just returns false.
            foreach (var slice in items)
                RemoveID(slice.ID);
        }

        // ---------------------------------------------------------
        // Serialization
        // ---------------------------------------------------------

        public void SerializeValue(melveLia.MedullaClr.MedullaSerialization writer)
        {


            // Each slice fills the writer's current elements, and CommitContinue follows each one;
            // CommitFinished runs even for an empty collection.
            foreach (MediaTimeSlice slice in this)
            {
                slice.SerializeValue(writer);
                writer.CommitContinue();
            }

            writer.CommitFinished();
        }


        public void SerializeValue(melveLia.MedullaClr.ValueSet elements)
        {
            foreach (MediaTimeSlice slice in this)
            {
                // Each slice is written into its own nested ValueSet under its ID key, and the
                // temporary object is disposed after it is stored.
                using (var subArea = new MedullaClr.ValueSetObject())
                {
                    subArea.Create();
                    slice.SerializeValue((ValueSet)subArea);
                    elements.SetValueSet(slice.ID, (ValueSet)subArea);
                }
            }

        }


        public void DeserializeValue(melveLia.MedullaClr.MedullaSerialization reader)
        {
            // GetCount sets how many entries are read, and Select(i) positions the reader before
            // each slice loads. Slices are appended to any existing ones.
            int size = reader.GetCount();

            for (int i = 0; i < size; i++)
            {
                var slice = new MediaTimeSlice();
                reader.Select(i);
                slice.DeserializeValue(reader);
                base.Add(slice);
            }
        }


        public void DeserializeValue(melveLia.MedullaClr.ValueSet elements)
        {
            {
                // Each Guid key leads to a nested set holding one slice, so load order follows the
                // key enumerator rather than the saved list order.
                using (var reader = elements.GetEnumeratorGuid())
                {
                    while (reader.MoveNext())
                    {
                        using (var subarea = elements.GetValueSet(reader.Current))
                        {
                            var slice = new MediaTimeSlice();
                            slice.DeserializeValue(subarea);
                            base.Add(slice);
                        }
                    }
                }
            }

        }

    };

}
