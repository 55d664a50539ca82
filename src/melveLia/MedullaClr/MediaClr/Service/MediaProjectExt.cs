using System;

namespace melveLia.MedullaClr.MediaClr.Service
{
  /// <summary>
  /// The media extension a project creates for itself (see IMediaProjectExt). It holds no native
  /// resources, so releasing it has nothing to free.
  /// </summary>
  public class MediaProjectExt : IMediaProjectExt, IDisposable
  {
    public MediaProjectExt()
    {
    }

    public void ObjectDispose()
    {
    }

    public void Dispose()
    {
      ObjectDispose();
      GC.SuppressFinalize(this);
    }
  }
}
