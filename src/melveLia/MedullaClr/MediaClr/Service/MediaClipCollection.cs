using System;
using System.Collections.Generic;
using melveLia.pSystemClr.ContainerClr;

namespace melveLia.MedullaClr.MediaClr.Service
{
  /// <summary>
  /// The list of clips a bin holds, and the lists it derives from it (checked clips, clips to
  /// export).
  /// </summary>
  public class MediaClipCollection : ContainerCollection<MediaClip>, IMediaClipCollection
  {
    public MediaClip FindByID(Guid gid)
    {
      return Find((c) => c.GID == gid);
    }
  }
}
