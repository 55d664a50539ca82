using System;
using System.Collections.Generic;

namespace melveLia.MedullaClr.MediaClr.Service
{
  /// <summary>
  /// Options and results of reading clips into a bin (MediaBinComponent.DeserializeBinClips).
  /// SetCaretClip makes the stored caret clip the bin's caret; ClipInfos is filled with each clip
  /// read, keyed by the ID it was stored under, so data stored beside the clips can be joined to
  /// the clips that now stand in the bin (whose GID differs when the stored one was taken).
  /// </summary>
  public class ImportMediaClipCollectionInfo
  {
    public ImportMediaClipCollectionInfo()
    {
      this.ClipInfos = new Dictionary<Guid, MediaClip>();
    }

    public bool SetCaretClip { get; set; }

    public Dictionary<Guid, MediaClip> ClipInfos { get; private set; }
  }
}
