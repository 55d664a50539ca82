/*
 * Holds the encoding choices for one export and copies them to and from a value set. The
 * constructor sets defaults. DeserializeValue overwrites only the entries it finds, so a partial
 * or empty set keeps those defaults. FileExtension and IsImageContainer both derive from
 * ContainerType alone.
 */
using System;
using System.Drawing;
using melveLia.MedullaClr;

namespace melveLia.MedullaClr.MediaClr.Service
{
  /// <summary>
  /// How an export is encoded: quality profile, container, codecs, audio and frame size (empty:
  /// the source's size). The container decides the file extension of the exported files.
  /// </summary>
  public class MediaEncodeSettings
  {
    public MediaEncodeSettings()
    {
      // These values stay in effect for any key that a later DeserializeValue does not find.
      this.EncodeProfile = MediaParam.MediaObjectValue_EncodeProfile_NormalMedium;
      this.ContainerType = MediaParam.MediaContainerType_MP4;
      this.VideoCodec = MediaParam.MediaCodec_H264;
      this.AudioCodec = MediaParam.MediaCodec_AAC;
      this.AudioEnabled = true;
      this.PixelSize = Size.Empty;
    }

    public Guid EncodeProfile { get; set; }

    public Guid ContainerType { get; set; }

    public Guid VideoCodec { get; set; }

    public Guid AudioCodec { get; set; }

    public bool AudioEnabled { get; set; }

    public Size PixelSize { get; set; }

    /// <summary>
    /// Image containers (JPEG, TIFF) hold still images; an export into one writes no audio.
    /// </summary>
    public bool IsImageContainer
    {
      get
      {
        return this.ContainerType == MediaParam.MediaContainerType_JPEG || this.ContainerType == MediaParam.MediaContainerType_TIFF;
      }
    }

    public string FileExtension
    {
      get
      {
        // Any ContainerType not matched here, MP4 or an unrecognised Guid alike, falls through to
        // ".mp4".
        if (this.ContainerType == MediaParam.MediaContainerType_MOV)
          return ".mov";
        if (this.ContainerType == MediaParam.MediaContainerType_AVI)
          return ".avi";
        if (this.ContainerType == MediaParam.MediaContainerType_JPEG)
          return ".jpg";
        if (this.ContainerType == MediaParam.MediaContainerType_TIFF)
          return ".tif";
        return ".mp4";
      }
    }

    public MediaEncodeSettings Clone()
    {
      // Every property is a value type (Guid, bool, Size), so the shallow copy shares nothing with
      // the original and can be changed freely.
      return (MediaEncodeSettings)MemberwiseClone();
    }

    public void SerializeValue(ValueSet elements)
    {
      // Profile, audio flag and frame size use this class's own keys; container and codecs use
      // shared MediaParam keys. Width and height are stored as two separate integers.
      elements.SetGuid(ID_EncodeProfile, this.EncodeProfile);
      elements.SetGuid(MediaParam.MediaContainerType, this.ContainerType);
      elements.SetGuid(MediaParam.MediaCodec_EncVideo, this.VideoCodec);
      elements.SetGuid(MediaParam.MediaCodec_EncAudio, this.AudioCodec);
      elements.SetBool(ID_AudioEnabled, this.AudioEnabled);
      elements.SetSINT32(ID_PixelWidth, this.PixelSize.Width);
      elements.SetSINT32(ID_PixelHeight, this.PixelSize.Height);
    }

    /// <summary>
    /// A value that is not stored keeps the current one.
    /// </summary>
    public void DeserializeValue(ValueSet elements)
    {
      if (elements.ContainsGuid(ID_EncodeProfile))
        this.EncodeProfile = elements.GetGuid(ID_EncodeProfile);
      if (elements.ContainsGuid(MediaParam.MediaContainerType))
        this.ContainerType = elements.GetGuid(MediaParam.MediaContainerType);
      if (elements.ContainsGuid(MediaParam.MediaCodec_EncVideo))
        this.VideoCodec = elements.GetGuid(MediaParam.MediaCodec_EncVideo);
      if (elements.ContainsGuid(MediaParam.MediaCodec_EncAudio))
        this.AudioCodec = elements.GetGuid(MediaParam.MediaCodec_EncAudio);
      if (elements.ContainsBool(ID_AudioEnabled))
        this.AudioEnabled = elements.GetBool(ID_AudioEnabled);
      // Both halves must be present: a stored width of 1280 without a height leaves PixelSize as
      // it was, for example Size.Empty.
      if (elements.ContainsSINT32(ID_PixelWidth) && elements.ContainsSINT32(ID_PixelHeight))
        this.PixelSize = new Size(elements.GetSINT32(ID_PixelWidth), elements.GetSINT32(ID_PixelHeight));
    }

    /// <summary>
    /// These keys are private to this class; if one changes, settings stored under the old key read
    /// back as the current value.
    /// </summary>
    static readonly Guid ID_EncodeProfile = new Guid("{6B1E0C3A-4F0D-4C57-9C1B-2E9B1A7D5C11}");
    static readonly Guid ID_AudioEnabled = new Guid("{0E8D4B52-7A61-4C0E-8B7F-5D2C9E3A6F22}");
    static readonly Guid ID_PixelWidth = new Guid("{A4C2F7D1-3B9E-4E85-9A06-7C1D8B2E4F33}");
    static readonly Guid ID_PixelHeight = new Guid("{5D7E1A93-C2B4-4F68-8E19-3A6B0C9D7E44}");
  }
}
