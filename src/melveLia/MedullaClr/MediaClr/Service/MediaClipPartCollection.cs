using System;
using System.Collections.Generic;
using melveLia.MedullaClr;
using melveLia.pSystemClr.ContainerClr;

namespace melveLia.MedullaClr.MediaClr.Service
{
  /// <summary>
  /// The files of a clip. The collection is never empty: it starts with the main part, which a
  /// clip reads and writes as its FileName, and loading only adds or updates parts.
  /// </summary>
  public class MediaClipPartCollection : ContainerCollection<MediaClipPart>
  {
    public MediaClipPartCollection()
      : this(true)
    {
    }

    MediaClipPartCollection(bool withMain)
    {
      if (withMain)
        Add(new MediaClipPart());
    }

    public MediaClipPart Main
    {
      get
      {
        return this[0];
      }
    }

    public MediaClipPartCollection Clone()
    {
      MediaClipPartCollection ret = new MediaClipPartCollection(false);
      foreach (MediaClipPart part in this)
        ret.Add(part.Clone());
      return ret;
    }

    /// <summary>
    /// Part i is stored under PartKey(i), so the order, and with it which part is the main part,
    /// survives the value set's own key order.
    /// </summary>
    public void SerializeValue(ValueSet elements)
    {
      for (int i = 0; i < Count; i++)
      {
        using (ValueSetObject subArea = new ValueSetObject())
        {
          subArea.Create();
          this[i].SerializeValue((ValueSet)subArea);
          elements.SetValueSet(PartKey(i), (ValueSet)subArea);
        }
      }
    }

    /// <summary>
    /// Stored part i updates the part at index i; missing parts are appended, keys that are no part
    /// key are skipped.
    /// </summary>
    public void DeserializeValue(ValueSet elements)
    {
      List<Guid> keys = new List<Guid>();
      using (var reader = elements.GetEnumeratorGuid())
      {
        while (reader.MoveNext())
          keys.Add(reader.Current);
      }
      foreach (Guid key in keys)
      {
        int index = PartIndex(key);
        if (index < 0)
          continue;
        using (ValueSet subArea = elements.GetValueSet(key))
        {
          PartAt(index).DeserializeValue(subArea);
        }
      }
    }

    /// <summary>
    /// One enumeration entry a part; the caller creates the enumeration and finishes it.
    /// </summary>
    public void SerializeValue(MedullaSerialization writer)
    {
      foreach (MediaClipPart part in this)
      {
        part.SerializeValue(writer);
        writer.CommitContinue();
      }
    }

    public void DeserializeValue(MedullaSerialization reader)
    {
      int size = reader.GetCount();
      for (int i = 0; i < size; i++)
      {
        reader.Select(i);
        PartAt(i).DeserializeValue(reader);
      }
    }

    MediaClipPart PartAt(int index)
    {
      while (index >= Count)
        Add(new MediaClipPart());
      return this[index];
    }

    /// <summary>
    /// The part key is MediaObjectValue_MediaClipPart with the index in its first four bytes.
    /// </summary>
    static Guid PartKey(int index)
    {
      byte[] bytes = MediaParam.MediaObjectValue_MediaClipPart.ToByteArray();
      BitConverter.GetBytes(index).CopyTo(bytes, 0);
      return new Guid(bytes);
    }

    static int PartIndex(Guid key)
    {
      byte[] bytes = key.ToByteArray();
      byte[] pattern = MediaParam.MediaObjectValue_MediaClipPart.ToByteArray();
      for (int i = 4; i < 16; i++)
      {
        if (bytes[i] != pattern[i])
          return -1;
      }
      int index = BitConverter.ToInt32(bytes, 0);
      return index >= 0 ? index : -1;
    }
  }
}
