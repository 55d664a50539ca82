using System;

namespace melveLia.MedullaClr.MediaClr.Service
{
  /// <summary>
  /// A receiver of the application-wide key codes that AppKeysComponent turns key messages into.
  /// Handlers are asked in the order of registration; the first one that sets Handled ends the walk.
  /// </summary>
  public interface IAppKeyCodeHandler
  {
    void OnKeyCode(AppKeyCodeEventArgs e);
  }
}
