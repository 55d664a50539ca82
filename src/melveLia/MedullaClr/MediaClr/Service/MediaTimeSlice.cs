/*
 * Holds one named time slice of media: an ID, a parent ID that places it in a tree, a slice range,
 * a mark range, display text and an expanded flag. A slice whose slice range is disabled or
 * invalid counts as a folder rather than a timed span. Setters are internal, so code outside the
 * assembly changes values only through the owning collection or through deserialization. Both
 * serialization paths write and read the same keys, and the writer and reader overloads just
 * obtain an element set and hand it to the ValueSet overloads.
 */
using System;
using melveLia.MedullaClr;

namespace melveLia.MedullaClr.MediaClr.Service
{
    [System.Diagnostics.DebuggerDisplay("Text={Text}")]
    public class MediaTimeSlice
    {
        private TimeBounds mSliceTimeRange;
        private TimeBounds mMarkTimeRange;
        private Guid mID;
        private Guid mParentID;
        private string mText;
        private bool mExpaned;

        public TimeBounds SliceTimeRange
        {
            get { return mSliceTimeRange; }
            internal set { mSliceTimeRange = value; }
        }

        public TimeBounds MarkTimeRange
        {
            get { return mMarkTimeRange; }
            internal set { mMarkTimeRange = value; }
        }

        public Guid ID
        {
            get { return mID; }
            internal set { mID = value; }
        }

        public Guid ParentID
        {
            get { return mParentID; }
            internal set { mParentID = value; }
        }

        public string Text
        {
            get { return mText; }
            internal set { mText = value; }
        }

        public bool Expaned
        {
            get { return mExpaned; }
            internal set { mExpaned = value; }
        }

        /// <summary>
        /// Derived rather than stored, so assigning a valid SliceTimeRange turns a folder into an
        /// ordinary slice and a disabled one does the reverse.
        /// </summary>
        public bool IsFolder { get { return TimeBounds.IsDisabledOrInvalid(mSliceTimeRange); } }


        /// <summary>
        /// With newID true the copy gets a fresh Guid and can sit beside the original in one
        /// collection. Expaned is not set in the initializer, so every copy starts with Expaned
        /// false.
        /// </summary>
        public MediaTimeSlice Clone(bool newID)
        {
            return new MediaTimeSlice() 
            {
                mID = newID ? Guid.NewGuid() : mID,
                mParentID = mParentID,
                mText = mText,
                mMarkTimeRange = mMarkTimeRange,
                mSliceTimeRange = mSliceTimeRange,
            };
        }
        /// <summary>
        /// Keeps the same ID, so MediaTimeSliceCollection.Add would reject this copy in a
        /// collection that still holds the original.
        /// </summary>
        public MediaTimeSlice Clone() { return Clone(false); }



        // ---------------------------------------------------------
        // Serialization
        // ---------------------------------------------------------
        public void SerializeValue(melveLia.MedullaClr.ValueSet elements)
        {
            // These keys must match the ones DeserializeValue reads, or values are lost on reload.
            elements.SetBool(MediaParam.ID_Extended, Expaned);
            elements.SetGuid(MediaParam.ID_ItemID, ID);
            elements.SetGuid(MediaParam.ID_ParentID, ParentID);

            elements.SetString(Medulla.ValueKey_Name, Text);

            // Slice and mark ranges are told apart only by key, so swapping ID_TimeBounds and
            // ID_TimeBounds2 here or on load would exchange them.
            MedullaMedia.SetTimeBounds(elements, MediaParam.ID_TimeBounds, SliceTimeRange);
            MedullaMedia.SetTimeBounds(elements, MediaParam.ID_TimeBounds2, MarkTimeRange);
        }


        public void DeserializeValue(melveLia.MedullaClr.ValueSet elements)
        {
            Expaned = elements.GetBool(MediaParam.ID_Extended);

            Text = elements.GetString(Medulla.ValueKey_Name);
            ID = elements.GetGuid(MediaParam.ID_ItemID);
            ParentID = elements.GetGuid(MediaParam.ID_ParentID);

            SliceTimeRange = MedullaMedia.GetTimeBounds(elements, MediaParam.ID_TimeBounds);
            MarkTimeRange = MedullaMedia.GetTimeBounds(elements, MediaParam.ID_TimeBounds2);
        }


        /// <summary>
        /// The caller commits the element set afterwards, as the collection does with
        /// CommitContinue.
        /// </summary>
        public void SerializeValue(melveLia.MedullaClr.MedullaSerialization writer)
        {
            ValueSetObject elements = writer.ObtainElements();
            SerializeValue((ValueSet)elements);
        }


        public void DeserializeValue(melveLia.MedullaClr.MedullaSerialization reader)
        {
            // The reader must already be positioned on this slice's entry, which the collection
            // does with Select before calling this.
            ValueSetObject elements = reader.ObtainElements();
            DeserializeValue((ValueSet)elements);
        }

    };
}
