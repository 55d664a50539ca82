using System;
using System.Windows.Forms;

namespace melveLia.MedullaClr.MediaClr.Service
{
  /// <summary>
  /// One key code as AppKeysComponent reports it: the code key, the group key of a two-step chord
  /// (Keys.None outside a chord), whether Ctrl was held and whether the key is an auto-repeat. A
  /// handler sets Handled to stop the walk and to swallow the key message.
  /// </summary>
  public class AppKeyCodeEventArgs : EventArgs
  {
    public AppKeyCodeEventArgs()
    {
      this.SuperGroup = Keys.None;
      this.Code = Keys.None;
    }

    public Keys SuperGroup { get; set; }

    public Keys Code { get; set; }

    public bool Control { get; set; }

    public bool Repeat { get; set; }

    public bool Handled { get; set; }
  }
}
