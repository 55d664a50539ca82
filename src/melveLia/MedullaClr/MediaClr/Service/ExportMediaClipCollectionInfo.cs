using System;
using System.Collections.Generic;

namespace melveLia.MedullaClr.MediaClr.Service
{
  /// <summary>
  /// Per-clip overrides for writing a set of clips, keyed by the clip's GID. A clip without an
  /// entry is written with its own values.
  /// </summary>
  public class ExportMediaClipCollectionInfo
  {
    public ExportMediaClipCollectionInfo()
    {
      this.ClipOverwrite = new Dictionary<Guid, ExportMediaClipInfo>();
    }

    public Dictionary<Guid, ExportMediaClipInfo> ClipOverwrite { get; private set; }
  }
}
