// The upload server is a plain stand-in here: no online service is reached. The server address
// comes from a setting (ServerAddress, by default this machine); with no upload service behind
// it, an upload is refused with an error text, and nothing leaves the machine.

using System;
using System.ComponentModel;

namespace melveLia.MedullaClr.MediaClr.Service
{
  /// <summary>
  /// Uploads exported clips of MediaBin to a video service.
  /// </summary>
  [Description("Media-Clip-Upload")]
  [ToolboxItem(true)]
  public class MediaClipUploadComponent : Component, ISupportInitialize
  {
    public MediaClipUploadComponent()
    {
      InitializeComponent();
    }

    public MediaClipUploadComponent(IContainer container)
    {
      container.Add(this);
      InitializeComponent();
    }

    private void InitializeComponent()
    {
      this.components = new Container();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    public void BeginInit()
    {
    }

    public void EndInit()
    {
    }

    [Category("Linking")]
    [DefaultValue(null)]
    public MediaBinComponent MediaBin { get; set; }

    [Category("Behavior")]
    [DefaultValue("http://127.0.0.1/upload")]
    public string ServerAddress
    {
      get
      {
        return this.mServerAddress;
      }
      set
      {
        this.mServerAddress = value;
      }
    }

    /// <summary>
    /// Why the last upload did not take place; empty after a successful one.
    /// </summary>
    [Browsable(false)]
    public string ErrorText
    {
      get
      {
        return this.mErrorText;
      }
    }

    /// <summary>
    /// Uploads the clips; false (with ErrorText) when they cannot be uploaded, which with the
    /// stand-in server is always.
    /// </summary>
    public bool Upload(MediaClip[] clips)
    {
      if (clips == null || clips.Length == 0)
      {
        this.mErrorText = "No clip to upload";
        return false;
      }
      this.mErrorText = "No upload service at " + this.mServerAddress;
      return false;
    }

    private IContainer components;
    private string mServerAddress = "http://127.0.0.1/upload";
    private string mErrorText = "";
  }
}
