using System;

namespace melveLia.MedullaClr.MediaClr.Service
{
  /// <summary>
  /// One control of an input device that a view listens to (e.g. a wheel that scrolls or zooms).
  /// The device component reports each movement as Delta, in steps of the control, and raises
  /// Changed.
  /// </summary>
  [System.Diagnostics.DebuggerDisplay("Name: {Name} ID: {ID}")]
  public class MediaInputDeviceEventItem
  {
    internal MediaInputDeviceEventItem(Guid id)
    {
      this.ID = id;
      this.Name = "";
    }

    public event EventHandler Changed;

    public Guid ID { get; private set; }

    public string Name { get; set; }

    /// <summary>
    /// Steps of the last movement; negative backwards.
    /// </summary>
    public int Delta { get; private set; }

    internal void Report(int delta)
    {
      this.Delta = delta;
      if (this.Changed != null)
        this.Changed(this, EventArgs.Empty);
    }
  }
}
