using System;

namespace melveLia.MedullaClr.MediaClr.Service
{
  /// <summary>
  /// Values that replace a clip's own when the clip is written out (see
  /// ExportMediaClipCollectionInfo). Empty strings and Guid.Empty mean "keep the clip's value".
  /// </summary>
  public class ExportMediaClipInfo
  {
    public string FileName { get; set; }

    public string OutFileName { get; set; }

    public Guid CryptType { get; set; }

    public string CryptKey { get; set; }
  }
}
