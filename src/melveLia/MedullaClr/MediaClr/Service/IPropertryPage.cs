using System;

namespace melveLia.MedullaClr.MediaClr.Service
{
  /// <summary>
  /// A page of a properties dialog. The dialog calls Setup when the page is shown, Apply when the
  /// user confirms (for pages that report Modified) and Undo when the user cancels a page whose
  /// changes took effect at once (UndoAble).
  /// </summary>
  public interface IPropertryPage
  {
    bool Modified { get; }

    bool UndoAble { get; }

    void Setup();

    void Undo();

    void Apply();
  }
}
