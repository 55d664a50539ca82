/*
 * Event payload carrying a media clip and the name of a property, with an empty name when only the
 * clip is given.
 */
using System;


namespace melveLia.MedullaClr.MediaClr.Service
{
    public class MediaClipEventArgs : EventArgs {
        public MediaClipEventArgs(MediaClip clip, string propertyName) { Clip = clip; PropertyName = propertyName; }
        public MediaClipEventArgs(MediaClip clip) : this(clip, "") {}
        public MediaClip Clip { get; private set; }
        public string PropertyName { get; private set; }
    };
}
