using System;
using System.Collections.Generic;
using melveLia.MedullaClr;

namespace melveLia.MedullaClr.MediaClr.Service
{
  /// <summary>
  /// One file of a clip. A clip always has its main part (index 0, the clip's own FileName); further
  /// parts are files opened together with it. The properties are handed to the media engine when
  /// the part is opened.
  /// </summary>
  [System.Diagnostics.DebuggerDisplay("FileName: {FileName}")]
  public class MediaClipPart
  {
    public MediaClipPart()
    {
    }

    public MediaClipPart(string fileName)
    {
      this.mFileName = fileName;
    }

    public string FileName
    {
      get
      {
        return this.mFileName;
      }
      set
      {
        this.mFileName = value;
      }
    }

    /// <summary>
    /// Created lazily, like MediaClip.Properties.
    /// </summary>
    public Dictionary<Guid, object> Properties
    {
      get
      {
        if (this.mProperties == null)
          this.mProperties = new Dictionary<Guid, object>();
        return this.mProperties;
      }
    }

    public ValueItem[] PropertiesToArray()
    {
      ValueItem[] result = new ValueItem[this.Properties.Count];
      int index = 0;
      foreach (Guid gid in this.Properties.Keys)
      {
        result[index] = new ValueItem(gid, this.Properties[gid]);
        index++;
      }
      return result;
    }

    /// <summary>
    /// The copy gets its own property dictionary; the values are shared by reference.
    /// </summary>
    public MediaClipPart Clone()
    {
      MediaClipPart part = new MediaClipPart(this.mFileName);
      if (this.mProperties != null)
        part.mProperties = new Dictionary<Guid, object>(this.mProperties);
      return part;
    }

    public void SerializeValue(ValueSet elements)
    {
      elements.SetString(MediaParam.ID_FileName, this.mFileName ?? "");
    }

    /// <summary>
    /// A missing file name leaves the current one as it is.
    /// </summary>
    public void DeserializeValue(ValueSet elements)
    {
      if (elements.ContainsString(MediaParam.ID_FileName))
        this.mFileName = elements.GetString(MediaParam.ID_FileName);
    }

    public void SerializeValue(MedullaSerialization writer)
    {
      ValueSetObject elements = writer.ObtainElements();
      SerializeValue((ValueSet)elements);
    }

    public void DeserializeValue(MedullaSerialization reader)
    {
      ValueSetObject elements = reader.ObtainElements();
      DeserializeValue((ValueSet)elements);
    }

    string mFileName;
    Dictionary<Guid, object> mProperties;
  }
}
