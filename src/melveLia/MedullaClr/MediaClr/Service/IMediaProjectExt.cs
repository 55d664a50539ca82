using System;

namespace melveLia.MedullaClr.MediaClr.Service
{
  /// <summary>
  /// The media extension of a project, as a project hands it out through
  /// GetObject(typeof(IMediaProjectExt)). The clips themselves live in the media bin and are
  /// written with the project by the bin; the extension only marks that a project carries media.
  /// </summary>
  public interface IMediaProjectExt
  {
  }
}
