// The input device (a joystick or jog/shuttle controller) is a plain stand-in here: no device
// driver is reached, so the component always reports that no device is connected and never
// reports a movement. The event items and the linking work as they do with a device.

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace melveLia.MedullaClr.MediaClr.Service
{
  /// <summary>
  /// Connects an input device to the program: views create event items for the controls they
  /// listen to, and the device's movements reach them through those items; the device's shuttle
  /// moves the media time of MediaProperty.
  /// </summary>
  [Description("Media-Input-Device")]
  [ToolboxItem(true)]
  public class MediaInputDeviceComponent : Component, ISupportInitialize
  {
    public MediaInputDeviceComponent()
    {
      InitializeComponent();
    }

    public MediaInputDeviceComponent(IContainer container)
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
      if (disposing)
      {
        Stop();
        this.mItems.Clear();
        if (this.components != null)
          this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    public void BeginInit()
    {
    }

    public void EndInit()
    {
    }

    [Description("Property 'Started' or 'DeviceName' modified")]
    public event EventHandler DeviceChanged;

    public virtual void OnDeviceChanged(EventArgs e)
    {
      if (this.DeviceChanged != null)
        this.DeviceChanged(this, e);
    }

    /// <summary>
    /// The window whose input the device follows.
    /// </summary>
    [Category("Linking")]
    [DefaultValue(null)]
    public Form MainForm { get; set; }

    [Category("Linking")]
    [DefaultValue(null)]
    public MediaPropertyComponent MediaProperty { get; set; }

    /// <summary>
    /// The connected device's name; empty without a device.
    /// </summary>
    [Browsable(false)]
    public string DeviceName
    {
      get
      {
        return this.mDeviceName;
      }
    }

    [Browsable(false)]
    public bool Started
    {
      get
      {
        return this.mStarted;
      }
    }

    /// <summary>
    /// Looks for a device and starts reading it; false when there is none (always, see the top of
    /// this file).
    /// </summary>
    public bool AutoStart()
    {
      if (this.mStarted)
        return true;
      this.mDeviceName = "";
      return false;
    }

    public void Stop()
    {
      if (this.mStarted)
      {
        this.mStarted = false;
        this.mDeviceName = "";
        OnDeviceChanged(EventArgs.Empty);
      }
    }

    /// <summary>
    /// A new item for the control with the ID; each call gives its own item.
    /// </summary>
    public MediaInputDeviceEventItem CreateEventItem(Guid id)
    {
      MediaInputDeviceEventItem item = new MediaInputDeviceEventItem(id);
      this.mItems.Add(item);
      return item;
    }

    public void RemoveEventItem(MediaInputDeviceEventItem item)
    {
      this.mItems.Remove(item);
    }

    private IContainer components;
    private readonly List<MediaInputDeviceEventItem> mItems = new List<MediaInputDeviceEventItem>();
    private bool mStarted = false;
    private string mDeviceName = "";
  }
}
