using System;
using System.Collections.Generic;
using melveLia.pSystemClr.ContainerClr;

namespace melveLia.MedullaClr.MediaClr.Service
{
  /// <summary>
  /// A read view of a list of clips (a bin's clips, its checked clips, the clips to export) with
  /// the change events of the collection behind it: ItemInserted for each new clip, Modifiled for
  /// any change of the list.
  /// </summary>
  public interface IMediaClipCollection : IEnumerable<MediaClip>
  {
    int Count { get; }

    MediaClip this[int index] { get; }

    event ContainerCollectionItemHandler<MediaClip> ItemInserted;

    event EventHandler Modifiled;
  }
}
