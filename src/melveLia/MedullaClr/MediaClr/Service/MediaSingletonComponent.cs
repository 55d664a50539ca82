using System;
using System.ComponentModel;
using System.IO;
using melveLia.MedullaClr;

namespace melveLia.MedullaClr.MediaClr.Service
{
  /// <summary>
  /// Program-wide media settings that every view reads (time code format, mouse wheel direction)
  /// and that a project stores. There is one instance, created on first use.
  /// </summary>
  [ToolboxItem(false)]
  public class MediaSingletonComponent : Component
  {
    public MediaSingletonComponent()
    {
    }

    public static MediaSingletonComponent Singleton
    {
      get
      {
        if (mSingleton == null)
          mSingleton = new MediaSingletonComponent();
        return mSingleton;
      }
    }

    public TimeCodeFormatType TimeCodeFormat
    {
      get
      {
        return this.mTimeCodeFormat;
      }
      set
      {
        this.mTimeCodeFormat = value;
      }
    }

    /// <summary>
    /// True: turning the wheel forward moves forward in time (and zooms in).
    /// </summary>
    public bool MouseWheelForward
    {
      get
      {
        return this.mMouseWheelForward;
      }
      set
      {
        this.mMouseWheelForward = value;
      }
    }

    /// <summary>
    /// A relative media path is taken from the current folder; an empty one stays empty.
    /// </summary>
    public static string SolveMediaPath(string path)
    {
      if (string.IsNullOrEmpty(path))
        return "";
      try
      {
        return Path.GetFullPath(path);
      }
      catch (Exception ex)
      {
        Medulla.VerboseWriteLine("SolveMediaPath: " + path + " " + ex.Message);
        return path;
      }
    }

    /// <summary>
    /// There is no codec pack to fetch: media import goes through the media engine's own
    /// decoders. This asks the engine again whether they are there, so a view can retry an open.
    /// </summary>
    public bool PerformInstallRecommendedCodecs()
    {
      return MedullaMedia.HasInstalledMediaFileImportService();
    }

    /// <summary>
    /// Writes the settings as one entry of the enumeration ID_MediaSingleton.
    /// </summary>
    public void Serialize(MedullaSerialization writer)
    {
      using (MedullaSerialization settings = new MedullaSerialization())
      {
        settings.CreateEnum(writer, MediaParam.ID_MediaSingleton);
        ValueSetObject elements = settings.ObtainElements();
        elements.SetSINT32(MediaParam.ID_TimecodeFormatType, (int)this.mTimeCodeFormat);
        elements.SetBool(MediaParam.ID_MouseWheelForward, this.mMouseWheelForward);
        settings.CommitFinished();
      }
    }

    /// <summary>
    /// A reader without the enumeration, or without a value, keeps the current setting.
    /// </summary>
    public void Deserialize(MedullaSerialization reader)
    {
      using (MedullaSerialization settings = new MedullaSerialization())
      {
        if (settings.OpenIfExist(reader, MediaParam.ID_MediaSingleton) && settings.GetCount() > 0)
        {
          settings.Select(0);
          ValueSetObject elements = settings.ObtainElements();
          if (elements.ContainsSINT32(MediaParam.ID_TimecodeFormatType))
            this.mTimeCodeFormat = (TimeCodeFormatType)elements.GetSINT32(MediaParam.ID_TimecodeFormatType);
          if (elements.ContainsBool(MediaParam.ID_MouseWheelForward))
            this.mMouseWheelForward = elements.GetBool(MediaParam.ID_MouseWheelForward);
        }
      }
    }

    static MediaSingletonComponent mSingleton;
    TimeCodeFormatType mTimeCodeFormat = TimeCodeFormatType.Unspecified;
    bool mMouseWheelForward = true;
  }
}
