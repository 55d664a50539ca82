/*
 * Holds one media clip: its main source file and optional output file name, cut, mark and offset
 * timecodes, selection and status, video stream info, time slices, clip parts and a Guid-keyed
 * property bag. Every property setter first compares old and new values, and only on a real change
 * raises the matching event and then calls Touch, which raises TouchCount and fires
 * TouchCountChanged; callers can watch that counter to notice any edit. FileName lives on the main
 * entry of the parts collection, and CryptType and CryptKey live in the property bag. Persistence
 * goes through ValueSet or MedullaSerialization: plain fields and selected properties go into one
 * element set, while time slices and parts go into child sets. Deserialization reads the same keys
 * back and fills in defaults for any that are missing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using melveLia.MedullaClr;

namespace melveLia.MedullaClr.MediaClr.Service
{
  /// <summary>
  /// Clip model whose setters raise change events and bump TouchCount; the field initializers at
  /// the end set every timecode to Disabled, so a new clip has no cut, mark or offset range.
  /// </summary>
  [DebuggerDisplay("FileName: {FileName} Output: {OutputFileName} Video: {VideoSize} Status: {Status}")]
  public class MediaClip
  {
    /// <summary>
    /// Runtime state only; Status is XmlIgnore and neither serializer below writes it, so a
    /// reloaded clip starts at Unknown.
    /// </summary>
    public enum StatusType
    {
      Unknown,
      Pending,
      Ready,
      Offline,
      Error,
    }

    /// <summary>
    /// Keeps a caller-supplied identity, for example when restoring a known clip; mOutputFileName
    /// stays null, so OutputFileName falls back to FileName.
    /// </summary>
    public MediaClip(string fileName, Guid gid)
    {
      // Must run before MainPart is touched: the mParts field initializer leaves null, and
      // MainPart reads mParts.Main.
      Initialize();
      this.GID = gid;
      if (!string.IsNullOrEmpty(fileName))
        this.MainPart.FileName = fileName;
    }

    /// <summary>
    /// Every other constructor chains here, so clips built through them get a fresh GID from
    /// Guid.NewGuid.
    /// </summary>
    public MediaClip(string fileName, string outputFileName)
    {
      Initialize();
      this.mOutputFileName = outputFileName;
      this.GID = Guid.NewGuid();
      if (!string.IsNullOrEmpty(fileName))
        this.MainPart.FileName = fileName;
    }

    public MediaClip(string fileName)
      : this (fileName, "")
    { }

    public MediaClip() : this("")
    { }

    /// <summary>
    /// The copy gets a new GID through the parameterless constructor, and Selected and TouchCount
    /// keep the defaults of a new clip. Fields are assigned directly, so no change events fire on
    /// either clip. The video stream info is shared by reference, while slices and parts go through
    /// their own Clone.
    /// </summary>
    public MediaClip Clone()
    {
      MediaClip clip = new MediaClip();
      clip.mVideoStreamInf = this.mVideoStreamInf;
      // Reads the getter, not the field: an empty output name on the source becomes an explicit
      // copy of FileName on the clone.
      clip.mOutputFileName = this.OutputFileName;
      clip.mStatus = this.mStatus;
      clip.mTimeSlices = this.TimeSlices.Clone();
      clip.mSelectedSlice = this.SelectedSlice;
      clip.mParts = this.Parts.Clone();
      this.CopyTimeValuesTo(clip);
      this.CopyPropertiesTo(clip);
      return clip;
    }

    /// <summary>
    /// The FileName and OutputFileName setters both raise this event; handlers must reread both to
    /// tell which one changed.
    /// </summary>
    [Description("Zeigte eine Veränderung der Eigenschaft 'FileName' oder 'OutputFileName' an")]
    public event EventHandler FileNameChanged;
    [Description("Zeigte eine Veränderung der Eigenschaft 'VideoStreamInf', 'HasVideoStream', 'VideoDurationTimeCode' oder 'VideoSize' an")]
    public event EventHandler VideoStreamChanged;
    [Description("Zeigte eine Veränderung der Eigenschaft 'CutInTimeCode' bzw. 'CutOutTimeCode' an")]
    public event EventHandler TimeRangeChanged;
    [Description("Zeigte eine Veränderung der Eigenschaft 'MarkInTimeCode' bzw. 'MarkOutTimeCode' an")]
    public event EventHandler MarkRangeChanged;
    [Description("Zeigte eine Veränderung der Eigenschaft 'Selected' an")]
    public event EventHandler SelectedChanged;
    [Description("Zeigte eine Veränderung der Eigenschaft 'Status' an")]
    public event EventHandler StatusChanged;
    [Description("Veränderungszähler 'TouchCount' wurde erhöht")]
    public event EventHandler TouchCountChanged;
    [Description("Zeigte eine Veränderung der Eigenschaft 'OffsetTimeCode' an")]
    public event EventHandler OffsetTimeCodeChanged;
    [Description("Zeigte eine Veränderung der Eigenschaften 'CryptType' oder 'CryptKey' an")]
    public event EventHandler CryptChanged;
    [Description("Zeigte eine Veränderung der Eigenschaften 'Properties' an")]
    public event EventHandler PropertiesChanged;
    [Description("Elemente 'Parts' oder dernen Properties wurden verändert")]
    public event EventHandler PartsChanged;

    /// <summary>
    /// The On* methods all raise their event only when at least one handler is attached, passing
    /// this clip as the sender.
    /// </summary>
    public void OnStatusChanged(EventArgs e)
    {
      if (this.StatusChanged != null)
        this.StatusChanged(this, e);
    }

    public void OnSelectedChanged(EventArgs e)
    {
      if (this.SelectedChanged != null)
        this.SelectedChanged(this, e);
    }

    public void OnTimeRangeChanged(EventArgs e)
    {
      if (this.TimeRangeChanged != null)
        this.TimeRangeChanged(this, e);
    }

    public void OnMarkRangeChanged(EventArgs e)
    {
      if (this.MarkRangeChanged != null)
        this.MarkRangeChanged(this, e);
    }

    public void OnVideoStreamChanged(EventArgs e)
    {
      if (this.VideoStreamChanged != null)
        this.VideoStreamChanged(this, e);
    }

    public void OnFileNameChanged(EventArgs e)
    {
      if (this.FileNameChanged != null)
        this.FileNameChanged(this, e);
    }

    public void OnOffsetTimeCodeChanged(EventArgs e)
    {
      if (this.OffsetTimeCodeChanged != null)
        this.OffsetTimeCodeChanged(this, e);
    }

    public void OnTouchCountChanged(EventArgs e)
    {
      if (this.TouchCountChanged != null)
        this.TouchCountChanged(this, e);
    }

    public void OnCryptChanged(EventArgs e)
    {
      if (this.CryptChanged != null)
        this.CryptChanged(this, e);
    }

    public void OnPropertiesChanged(EventArgs e)
    {
      if (this.PropertiesChanged != null)
        this.PropertiesChanged(this, e);
    }

    public void OnPartsChanged(EventArgs e)
    {
      if (this.PartsChanged != null)
        this.PartsChanged(this, e);
    }

    /// <summary>
    /// Reads and writes MainPart, which is the Main entry of Parts, so replacing or reloading Parts
    /// changes the value returned here.
    /// </summary>
    public string FileName
    {
      get
      {
        return this.MainPart.FileName;
      }
      set
      {
        // Fires FileNameChanged before Touch, so handlers still see the old TouchCount.
        if (this.MainPart.FileName != value)
        {
          this.MainPart.FileName = value;
          this.OnFileNameChanged(EventArgs.Empty);
          this.Touch();
        }
      }
    }

    /// <summary>
    /// An empty or null stored value makes this return FileName. Example: FileName "a.mp4" with no
    /// output name reads back as "a.mp4", while the field stays empty.
    /// </summary>
    public string OutputFileName
    {
      get
      {
        if (string.IsNullOrEmpty(this.mOutputFileName))
          return this.FileName;
        return this.mOutputFileName;
      }
      set
      {
        // Compares against the raw field, so setting the current FileName explicitly still counts
        // as a change when the field was empty.
        if (this.mOutputFileName != value)
        {
          this.mOutputFileName = value;
          this.OnFileNameChanged(EventArgs.Empty);
          this.Touch();
        }
      }
    }

    /// <summary>
    /// The setter is internal; XML serialization goes through the public XmlGID wrapper below.
    /// </summary>
    public Guid GID { get; internal set; }

    public bool Selected
    {
      get
      {
        return this.mSelected;
      }
      set
      {
        if (this.mSelected != value)
        {
          this.mSelected = value;
          this.OnSelectedChanged(EventArgs.Empty);
          this.Touch();
        }
      }
    }

    [XmlIgnore]
    public StatusType Status
    {
      get
      {
        return this.mStatus;
      }
      set
      {
        if (this.mStatus != value)
        {
          this.mStatus = value;
          this.OnStatusChanged(EventArgs.Empty);
          this.Touch();
        }
      }
    }

    /// <summary>
    /// The cut and mark setters each fire and Touch once per value; SetCutInOut and SetMarkInOut
    /// update a pair with a single event.
    /// </summary>
    public TimeCode CutInTimeCode
    {
      get
      {
        return this.mCutInTimeCode;
      }
      set
      {
        if (this.mCutInTimeCode != value)
        {
          this.mCutInTimeCode = value;
          this.OnTimeRangeChanged(EventArgs.Empty);
          this.Touch();
        }
      }
    }

    public TimeCode CutOutTimeCode
    {
      get
      {
        return this.mCutOutTimeCode;
      }
      set
      {
        if (this.mCutOutTimeCode != value)
        {
          this.mCutOutTimeCode = value;
          this.OnTimeRangeChanged(EventArgs.Empty);
          this.Touch();
        }
      }
    }

    public TimeCode MarkInTimeCode
    {
      get
      {
        return this.mMarkInTimeCode;
      }
      set
      {
        if (this.mMarkInTimeCode != value)
        {
          this.mMarkInTimeCode = value;
          this.OnMarkRangeChanged(EventArgs.Empty);
          this.Touch();
        }
      }
    }

    public TimeCode MarkOutTimeCode
    {
      get
      {
        return this.mMarkOutTimeCode;
      }
      set
      {
        if (this.mMarkOutTimeCode != value)
        {
          this.mMarkOutTimeCode = value;
          this.OnMarkRangeChanged(EventArgs.Empty);
          this.Touch();
        }
      }
    }

    public TimeCode OffsetTimeCode
    {
      get
      {
        return this.mOffsetTimeCode;
      }
      set
      {
        if (this.mOffsetTimeCode != value)
        {
          this.mOffsetTimeCode = value;
          this.OnOffsetTimeCodeChanged(EventArgs.Empty);
          this.Touch();
        }
      }
    }

    /// <summary>
    /// Compared by reference, so assigning a different object with equal contents still fires
    /// VideoStreamChanged. Unlike the other setters this one does not call Touch, and the info is
    /// not part of either serialized form.
    /// </summary>
    public VideoStreamInfo VideoStreamInf
    {
      get
      {
        return this.mVideoStreamInf;
      }
      set
      {
        if ((object) this.mVideoStreamInf != (object) value)
        {
          this.mVideoStreamInf = value;
          this.OnVideoStreamChanged(EventArgs.Empty);
        }
      }
    }

    [XmlIgnore]
    public bool HasVideoStream
    {
      get
      {
        return (this.VideoStreamInf != null);
      }
    }

    /// <summary>
    /// Reports TimeCode.Zero when no stream info is attached; VideoSize below likewise reports
    /// Size.Empty.
    /// </summary>
    [XmlIgnore]
    public TimeCode VideoDurationTimeCode
    {
      get
      {
        if ((this.VideoStreamInf == null))
          return TimeCode.Zero;
        else
          return this.VideoStreamInf.Duration;
      }
    }

    [XmlIgnore]
    public Size VideoSize
    {
      get
      {
        if ((this.VideoStreamInf == null))
          return Size.Empty;
        else
          return this.VideoStreamInf.Size;
      }
    }

    /// <summary>
    /// Lets XmlSerializer write GID as an element named "GID" despite its internal setter; it is
    /// hidden from designers and IntelliSense.
    /// </summary>
    [XmlElement("GID")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public Guid XmlGID
    {
      get
      {
        return this.GID;
      }
      set
      {
        GID = value;
      }
    }

    public int TouchCount
    {
      get
      {
        return this.mTouchCount;
      }
      // Private so the counter only moves through Touch; it only ever grows by one per tracked
      // change.
      private set
      {
        if (this.mTouchCount != value)
        {
          this.mTouchCount = value;
          this.OnTouchCountChanged(EventArgs.Empty);
        }
      }
    }

    [XmlIgnore]
    public object Tag { get; set; }

    /// <summary>
    /// Stored in Properties under MediaCryptType. An absent key reads as Guid.Empty, and a stored
    /// value of another type makes the cast throw.
    /// </summary>
    public Guid CryptType
    {
      get
      {
        var props = this.Properties;
        if (!props.ContainsKey(MediaParam.MediaCryptType))
          return Guid.Empty;
        return (Guid)props[MediaParam.MediaCryptType];
      }
      set
      {
        // Compares through the getter, so assigning Guid.Empty while the key is absent adds
        // nothing and raises no event.
        if (this.CryptType != value)
        {
          this.Properties[MediaParam.MediaCryptType] = value;
          this.OnCryptChanged(EventArgs.Empty);
          this.Touch();
        }
      }
    }

    /// <summary>
    /// Absent key reads as an empty string; assigning "" to a clip without a key therefore does
    /// nothing.
    /// </summary>
    public string CryptKey
    {
      get
      {
        var props = this.Properties;
        if (!props.ContainsKey(MediaParam.MediaCryptKey))
          return "";
        return (string)props[MediaParam.MediaCryptKey];
      }
      set
      {
        if (this.CryptKey != value)
        {
          this.Properties[MediaParam.MediaCryptKey] = value;
          this.OnCryptChanged(EventArgs.Empty);
          this.Touch();
        }
      }
    }

    public MediaTimeSliceCollection TimeSlices
    {
      get
      {
        return this.mTimeSlices;
      }
    }

    /// <summary>
    /// Plain field without an event or Touch; serialization writes it only when it is not
    /// Guid.Empty.
    /// </summary>
    public Guid SelectedSlice
    {
      get
      {
        return this.mSelectedSlice;
      }
      set
      {
        this.mSelectedSlice = value;
      }
    }

    public MediaClipPartCollection Parts
    {
      get
      {
        return this.mParts;
      }
    }

    public MediaClipPart MainPart
    {
      get
      {
        return this.mParts.Main;
      }
    }

    /// <summary>
    /// Created on first read, so callers never see null; internal code that reads mProperties
    /// directly must still check for null.
    /// </summary>
    [XmlIgnore]
    public Dictionary<Guid, object> Properties
    {
      get
      {
        if (this.mProperties == null)
          this.mProperties = new Dictionary<Guid, object>();
        return this.mProperties;
      }
    }

    /// <summary>
    /// Returns false with Guid.Empty when the camera type key is missing. A stored non-Guid value
    /// makes the cast throw instead of returning false.
    /// </summary>
    public bool TryGetCameraType(out Guid value)
    {
      if (!this.Properties.ContainsKey(MediaParam.ValueType_CameraTypeProperty))
      {
        value = Guid.Empty;
        return false;
      }
      value = (Guid)this.Properties[MediaParam.ValueType_CameraTypeProperty];
      return true;
    }

    public bool TryGetFramePacking(out Guid value)
    {
      if (!this.Properties.ContainsKey(MediaParam.ValueType_FramePackingProperty))
      {
        value = Guid.Empty;
        return false;
      }
      value = (Guid)this.Properties[MediaParam.ValueType_FramePackingProperty];
      return true;
    }

    /// <summary>
    /// Uses Dictionary.Add, so a key already present in the target throws ArgumentException and
    /// stops the copy partway, leaving earlier keys copied. Values are copied by reference.
    /// </summary>
    private static void CopyProperties(Dictionary<Guid, object> from, Dictionary<Guid, object> to)
    {
      foreach (Guid gid in from.Keys)
      {
        to.Add(gid, from[gid]);
      }
    }

    /// <summary>
    /// All tracked setters call this after raising their own event. TouchCountChanged fires on each
    /// call because the value always differs by one.
    /// </summary>
    public void Touch()
    {
      this.TouchCount += 1;
    }

    /// <summary>
    /// Parts has no change hook into this clip, so code that edits parts or their properties calls
    /// this to notify listeners; it does not Touch.
    /// </summary>
    public void FirePartsChangedEvent()
    {
      this.OnPartsChanged(EventArgs.Empty);
    }

    public string GetFullFileName()
    {
      return MediaSingletonComponent.SolveMediaPath(FileName);
    }

    /// <summary>
    /// Does nothing when this clip has no property bag yet or target is null. Duplicate keys in
    /// target throw, as in CopyProperties.
    /// </summary>
    public void CopyPropertiesTo(Dictionary<Guid, object> target)
    {
      if (mProperties != null && target != null)
      {
        CopyProperties(mProperties, target);
      }
    }

    public void CopyPropertiesTo(MediaClip target)
    {
      // The this != target guard skips copying a clip into itself, where every key would already
      // exist and Add would throw.
      if (target != null && mProperties != null && (this != target))
      {
        // Copy properties
        if (target.mProperties == null)
          target.mProperties = new Dictionary<Guid, object>();
        CopyProperties(mProperties, target.mProperties);
      }
    }

    public void CopyTimeValuesTo(MediaClip target)
    {
      // Writes the fields directly, so the target raises no range events and its TouchCount stays
      // unchanged.
      if (target != null && (this != target))
      {
        // Copy time values
        target.mMarkInTimeCode = this.mMarkInTimeCode;
        target.mMarkOutTimeCode = this.mMarkOutTimeCode;
        target.mCutInTimeCode = this.mCutInTimeCode;
        target.mCutOutTimeCode = this.mCutOutTimeCode;
        target.mOffsetTimeCode = this.mOffsetTimeCode;
      }
    }

    /// <summary>
    /// Pads Parts with new empty parts until index is valid. Example: with Count 1 and index 3,
    /// three parts are added and the last is returned.
    /// </summary>
    public MediaClipPart GetPartAt(int index, bool create)
    {
      while (index >= this.mParts.Count)
      {
        this.mParts.Add(new MediaClipPart());
      }
      return this.mParts[index];
    }

    /// <summary>
    /// Array order follows the dictionary's enumeration order and is not sorted by key.
    /// </summary>
    public ValueItem[] PropertiesToArray()
    {
      ValueItem[] result;
      result = new ValueItem[this.Properties.Count];
      int index = 0;
      foreach (Guid gid in this.Properties.Keys)
      {
        result[index] = new ValueItem(gid, this.Properties[gid]);
        index++;
      }
      return result;
    }

    public void SetCutInOut(TimeCode cutIn, TimeCode cutOut)
    {
      var changed = false;
      // Both values are replaced together, so the caller gets one TimeRangeChanged and one Touch
      // instead of two from the separate setters.
      if (this.mCutInTimeCode != cutIn || this.mCutOutTimeCode != cutOut)
      {
        changed = true;
        this.mCutInTimeCode = cutIn;
        this.mCutOutTimeCode = cutOut;
      }
      if (changed)
      {
        this.OnTimeRangeChanged(EventArgs.Empty);
        this.Touch();
      }
    }

    public void SetMarkInOut(TimeCode markIn, TimeCode markOut)
    {
      var changed = false;
      // Same single-event pattern as SetCutInOut, for the mark range.
      if (this.mMarkInTimeCode != markIn || this.mMarkOutTimeCode != markOut)
      {
        changed = true;
        this.mMarkInTimeCode = markIn;
        this.mMarkOutTimeCode = markOut;
      }
      if (changed)
      {
        this.OnMarkRangeChanged(EventArgs.Empty);
        this.Touch();
      }
    }

    /// <summary>
    /// Packs two 15-bit values into one int: a in bits 0 to 14, b in bits 16 to 30. Example: a 7500
    /// and b 1250 give 7500 + 1250 * 65536 = 81927500. Values outside 0 to 32767 keep only their
    /// low 15 bits, so -1 becomes 32767.
    /// </summary>
    private static int SerPackI32(int a, int b)
    {
      return ((a & 0x7fff) | ((b & 0x7fff) << 16));
    }

    /// <summary>
    /// Reverses SerPackI32; both outputs are always between 0 and 32767.
    /// </summary>
    private static void SerUnPackI32(int v, out int a, out int b)
    {
      a = v & 0x7fff;
      b = (v >> 16) & 0x7fff;
    }

    private void SerializeTimeSlices(ValueSet elements)
    {
      // Writes nothing for an empty collection; on load the missing child set leaves TimeSlices as
      // it was.
      if (TimeSlices.Count > 0)
      {
        // The child set is disposed after SetValueSet, so SetValueSet must have stored its content
        // by then.
        using (ValueSetObject childElems = new ValueSetObject())
        {
          childElems.Create();
          this.TimeSlices.SerializeValue(childElems);
          elements.SetValueSet(MediaParam.MediaObjectValue_TimeSliceCollection, childElems);
        }
      }
    }

    private void DeserializeTimeSlices(ValueSet elements)
    {
      if (elements.ContainsGuid(MediaParam.MediaObjectValue_TimeSliceCollection))
      {
        using (ValueSet childElems = elements.GetValueSet(MediaParam.MediaObjectValue_TimeSliceCollection))
        {
          this.TimeSlices.DeserializeValue(childElems);
        }
      }
    }

    private void SerializeClipParts(ValueSet elements)
    {
      if (this.Parts.Count > 0)
      {
        using (ValueSetObject childElems = new ValueSetObject())
        {
          childElems.Create();
          this.Parts.SerializeValue(childElems);
          elements.SetValueSet(MediaParam.MediaObjectValue_MediaClipPartCollection, childElems);
        }
      }
    }

    private void DeserializeClipParts(ValueSet elements)
    {
      // Only reads when the child set exists; otherwise the parts already held, including the main
      // part, stay in place.
      if (elements.ContainsGuid(MediaParam.MediaObjectValue_MediaClipPartCollection))
      {
        using (ValueSet childElems = elements.GetValueSet(MediaParam.MediaObjectValue_MediaClipPartCollection))
        {
          this.Parts.DeserializeValue(childElems);
        }
      }
    }

    /// <summary>
    /// Writes the clip's own fields and known properties into one element set; time slices and
    /// parts are written by the callers.
    /// </summary>
    private void SerializeValue(ValueSet elements, ExportMediaClipCollectionInfo info)
    {
      // Looks up a per-export override for this clip's GID; a null info, a null override map or no
      // entry for the GID all give null.
      ExportMediaClipInfo overwrite = (info == null || info.ClipOverwrite == null) ? null : (info.ClipOverwrite.ContainsKey(this.GID) ? info.ClipOverwrite[this.GID] : null);
      // Einstellungen der Clips
      var fileName = this.FileName;
      // Takes the raw field, so an empty output name is saved empty and still falls back to
      // FileName after loading.
      var outFile = this.mOutputFileName;
      if (overwrite != null)
      {
        if (!string.IsNullOrEmpty(overwrite.FileName))
          fileName = overwrite.FileName;
        if (!string.IsNullOrEmpty(overwrite.OutFileName))
          outFile = overwrite.OutFileName;
      }

      elements.SetBool(MediaParam.ID_Selected, this.Selected);
      elements.SetGuid(MediaParam.ID_ClipID, this.GID);
      elements.SetGuid(Medulla.ValueKey_DataType, MediaParam.MediaObjectValue_Clip);
      elements.SetString(MediaParam.ID_FileName, fileName);
      elements.SetString(MediaParam.ID_OutFileName, outFile);
      // The display name always comes from this clip's OutputFileName and ignores any override.
      // Example: output "C:\out\clip.mp4" gives "clip.mp4".
      elements.SetString(Medulla.ValueKey_Name, Path.GetFileName(OutputFileName));
      MedullaMedia.SetTimeCode(elements, MediaParam.ID_CutInTime, this.mCutInTimeCode);
      MedullaMedia.SetTimeCode(elements, MediaParam.ID_CutOutTime, this.mCutOutTimeCode);
      MedullaMedia.SetTimeCode(elements, MediaParam.ID_MarkInTime, this.mMarkInTimeCode);
      MedullaMedia.SetTimeCode(elements, MediaParam.ID_MarkOutTime, this.mMarkOutTimeCode);
      // A disabled or invalid offset is not written at all; DeserializeValue turns its absence
      // back into TimeCode.Disabled.
      if (!TimeCode.IsDisabledOrInvalid(this.mOffsetTimeCode))
      {
        // Do not save disabled or invalid timecodes
        MedullaMedia.SetTimeCode(elements, MediaParam.ID_OffsetTimeCode, this.mOffsetTimeCode);
      }
      // Only these listed keys are written, each with a typed setter; other keys in the bag are
      // not saved, and a value of the wrong type makes its cast throw.
      if (this.mProperties != null)
      {
        if (mProperties.ContainsKey(MediaParam.ID_Title))
          elements.SetString(MediaParam.ID_Title, (string)mProperties[MediaParam.ID_Title]);
        if (mProperties.ContainsKey(MediaParam.ID_Description))
          elements.SetString(MediaParam.ID_Description, (string)mProperties[MediaParam.ID_Description]);
        if (mProperties.ContainsKey(MediaParam.ID_Privacy))
          elements.SetSINT32(MediaParam.ID_Privacy, (int)mProperties[MediaParam.ID_Privacy]);
        if (mProperties.ContainsKey(MediaParam.MediaCryptType))
          elements.SetGuid(MediaParam.MediaCryptType, (Guid)mProperties[MediaParam.MediaCryptType]);
        if (mProperties.ContainsKey(MediaParam.MediaCryptKey))
          elements.SetString(MediaParam.MediaCryptKey, (string)mProperties[MediaParam.MediaCryptKey]);
        if (mProperties.ContainsKey(MediaParam.MediaFrameRotation))
          elements.SetGuid(MediaParam.MediaFrameRotation, (Guid)mProperties[MediaParam.MediaFrameRotation]);
        if (mProperties.ContainsKey(MediaParam.MediaFrameFlip))
          elements.SetGuid(MediaParam.MediaFrameFlip, (Guid)mProperties[MediaParam.MediaFrameFlip]);
        if (mProperties.ContainsKey(MediaParam.ValueType_CameraTypeProperty))
          elements.SetGuid(MediaParam.ValueType_CameraTypeProperty, (Guid)mProperties[MediaParam.ValueType_CameraTypeProperty]);
        if (mProperties.ContainsKey(MediaParam.ValueType_FramePackingProperty))
          elements.SetGuid(MediaParam.ValueType_FramePackingProperty, (Guid)mProperties[MediaParam.ValueType_FramePackingProperty]);
        if (mProperties.ContainsKey(MediaParam.ValueType_InterpupillaryDistanceProperty))
          elements.SetFLOAT32(MediaParam.ValueType_InterpupillaryDistanceProperty, (float)mProperties[MediaParam.ValueType_InterpupillaryDistanceProperty]);
        if (mProperties.ContainsKey(MediaParam.ValueType_SphericalVideoCaptureMetricProperty))
        {
          SphericalVideoCaptureMetric scm = (SphericalVideoCaptureMetric)mProperties[MediaParam.ValueType_SphericalVideoCaptureMetricProperty];
          // Scales both angles by 5000 and truncates them to ints before packing. Example:
          // longitude 1.5 and latitude 0.25 give 7500 and 1250. Only angles from 0 to about 6.5534
          // survive the round trip.
          elements.SetSINT32(MediaParam.ValueType_SphericalVideoCaptureMetricProperty, SerPackI32((int)(scm.Longitude * 5000), (int)(scm.Latitude * 5000)));
        }
      }
      if (this.SelectedSlice != Guid.Empty)
        elements.SetGuid(MediaParam.ID_SelectedTimeSlice, this.SelectedSlice);
      // Override crypt values are written after the clip's own crypt values, using the same keys.
      if (overwrite != null)
      {
        if (!string.IsNullOrEmpty(overwrite.CryptKey))
          elements.SetString(MediaParam.MediaCryptKey, overwrite.CryptKey);
        if (overwrite.CryptType != Guid.Empty)
          elements.SetGuid(MediaParam.MediaCryptType, overwrite.CryptType);
      }
    }

    /// <summary>
    /// Fills this clip from one element set, then loads parts and time slices from its child sets.
    /// Selected goes through its setter and may raise SelectedChanged and Touch, while file names
    /// and timecodes are assigned to fields without events.
    /// </summary>
    public void DeserializeValue(ValueSet elements)
    {
      Selected = elements.GetBool(MediaParam.ID_Selected);
      MainPart.FileName = elements.GetString(MediaParam.ID_FileName);
      // A missing or empty value leaves OutputFileName falling back to FileName.
      mOutputFileName = elements.GetString(MediaParam.ID_OutFileName);
      // Keeps the current GID when the set has no clip id.
      if (elements.ContainsGuid(MediaParam.ID_ClipID))
        this.GID = elements.GetGuid(MediaParam.ID_ClipID);
      this.mCutInTimeCode = MedullaMedia.GetTimeCode(elements, MediaParam.ID_CutInTime);
      this.mCutOutTimeCode = MedullaMedia.GetTimeCode(elements, MediaParam.ID_CutOutTime);
      this.mMarkInTimeCode = MedullaMedia.GetTimeCode(elements, MediaParam.ID_MarkInTime);
      this.mMarkOutTimeCode = MedullaMedia.GetTimeCode(elements, MediaParam.ID_MarkOutTime);
      if (MedullaMedia.ContainsTimeCode(elements, MediaParam.ID_OffsetTimeCode))
      {
        this.mOffsetTimeCode = MedullaMedia.GetTimeCode(elements, MediaParam.ID_OffsetTimeCode);
      }
      else
      {
        mOffsetTimeCode = TimeCode.Disabled;
      }
      // Read keys overwrite existing bag entries through the indexer; keys absent from the set
      // leave any earlier values untouched.
      if (elements.ContainsGuid(MediaParam.ID_Title))
        Properties[MediaParam.ID_Title] = elements.GetString(MediaParam.ID_Title);
      if (elements.ContainsGuid(MediaParam.ID_Description))
        Properties[MediaParam.ID_Description] = elements.GetString(MediaParam.ID_Description);
      if (elements.ContainsGuid(MediaParam.ID_Privacy))
        Properties[MediaParam.ID_Privacy] = elements.GetSINT32(MediaParam.ID_Privacy);
      if (elements.ContainsGuid(MediaParam.MediaCryptType))
        Properties[MediaParam.MediaCryptType] = elements.GetGuid(MediaParam.MediaCryptType);
      if (elements.ContainsString(MediaParam.MediaCryptKey))
        Properties[MediaParam.MediaCryptKey] = elements.GetString(MediaParam.MediaCryptKey);
      if (elements.ContainsGuid(MediaParam.MediaFrameRotation))
        Properties[MediaParam.MediaFrameRotation] = elements.GetGuid(MediaParam.MediaFrameRotation);
      if (elements.ContainsGuid(MediaParam.MediaFrameFlip))
        Properties[MediaParam.MediaFrameFlip] = elements.GetGuid(MediaParam.MediaFrameFlip);
      if (elements.ContainsGuid(MediaParam.ValueType_CameraTypeProperty))
        Properties[MediaParam.ValueType_CameraTypeProperty] = elements.GetGuid(MediaParam.ValueType_CameraTypeProperty);
      if (elements.ContainsGuid(MediaParam.ValueType_FramePackingProperty))
        Properties[MediaParam.ValueType_FramePackingProperty] = elements.GetGuid(MediaParam.ValueType_FramePackingProperty);
      if (elements.ContainsFLOAT32(MediaParam.ValueType_InterpupillaryDistanceProperty))
        Properties[MediaParam.ValueType_InterpupillaryDistanceProperty] = elements.GetFLOAT32(MediaParam.ValueType_InterpupillaryDistanceProperty);
      if (elements.ContainsSINT32(MediaParam.ValueType_SphericalVideoCaptureMetricProperty))
      {
        // Reverses the packing in SerializeValue. Example: 81927500 unpacks to 7500 and 1250,
        // which become longitude 1.5 and latitude 0.25.
        SphericalVideoCaptureMetric scm = default(SphericalVideoCaptureMetric);
        int i32 = elements.GetSINT32(MediaParam.ValueType_SphericalVideoCaptureMetricProperty);
        int lon_i, lat_i;
        SerUnPackI32(i32, out lon_i, out lat_i);
        scm.Longitude = (float)(lon_i / 5000.0);
        scm.Latitude = (float)(lat_i / 5000.0);
        Properties[MediaParam.ValueType_SphericalVideoCaptureMetricProperty] = scm;
      }
      if (elements.ContainsGuid(MediaParam.ID_SelectedTimeSlice))
        SelectedSlice = elements.GetGuid(MediaParam.ID_SelectedTimeSlice);
      // Parts are read after the fields, so a saved part collection can replace the main part
      // whose FileName was just set.
      this.DeserializeClipParts(elements);
      this.DeserializeTimeSlices(elements);
    }

    /// <summary>
    /// Returns a new top-level set that the caller owns and must dispose. Fields, time slices and
    /// parts all end up in this one set.
    /// </summary>
    public ValueSet CreateAsValueSet(ExportMediaClipCollectionInfo info)
    {
      // Elements
      ValueSetObject elements = new ValueSetObject();
      elements.Create();
      this.SerializeValue(elements, info);
      this.SerializeTimeSlices(elements);
      this.SerializeClipParts(elements);
      return elements;
    }

    /// <summary>
    /// Same content as CreateAsValueSet, but slices and parts become child enumerations of the
    /// writer. Each child is committed before it is disposed, and is only created when its
    /// collection is non-empty.
    /// </summary>
    public void SerializeValue(MedullaSerialization writer, ExportMediaClipCollectionInfo info)
    {
      var elements = writer.ObtainElements();
      this.SerializeValue(elements, info);
      if (TimeSlices.Count > 0)
      {
        using (var slices = new MedullaSerialization())
        {
          slices.CreateEnum(writer, MediaParam.MediaObjectValue_TimeSliceCollection);
          TimeSlices.SerializeValue(slices);
          slices.CommitFinished();
        }
      }
      if (Parts.Count > 0)
      {
        using (var parts = new MedullaSerialization())
        {
          parts.CreateEnum(writer, MediaParam.MediaObjectValue_MediaClipPartCollection);
          Parts.SerializeValue(parts);
          parts.CommitFinished();
        }
      }
    }

    /// <summary>
    /// Mirror of the writer overload: fields first, then the slice and part children, each read
    /// only if present.
    /// </summary>
    public void DeserializeValue(MedullaSerialization reader)
    {
      var elements = reader.ObtainElements();
      this.DeserializeValue(elements);
      using (var slices = new MedullaSerialization())
      {
        if (slices.OpenIfExist(reader, MediaParam.MediaObjectValue_TimeSliceCollection))
        {
          TimeSlices.DeserializeValue(slices);
        }
      }
      using (var parts = new MedullaSerialization())
      {
        if (parts.OpenIfExist(reader, MediaParam.MediaObjectValue_MediaClipPartCollection))
        {
          Parts.DeserializeValue(parts);
        }
      }
    }

    public override string ToString()
    {
      // Example: FileName "in.mov" with no output name gives "MediaClip[in.mov <- in.mov] ".
      return string.Format("MediaClip[{0} <- {1}] ", this.OutputFileName, this.FileName);
    }

    /// <summary>
    /// Called by both base constructors so that every clip has a parts collection before MainPart
    /// is used.
    /// </summary>
    private void Initialize()
    {
      this.mParts = new MediaClipPartCollection();
    }

    // Fields
    string mOutputFileName = null;
    bool mSelected;
    StatusType mStatus = StatusType.Unknown;
    TimeCode mCutInTimeCode = TimeCode.Disabled;
    TimeCode mCutOutTimeCode = TimeCode.Disabled;
    TimeCode mMarkInTimeCode = TimeCode.Disabled;
    TimeCode mMarkOutTimeCode = TimeCode.Disabled;
    /// <summary>
    /// Disabled here and after loading without a saved offset; SerializeValue skips disabled
    /// offsets.
    /// </summary>
    TimeCode mOffsetTimeCode = TimeCode.Disabled;
    VideoStreamInfo mVideoStreamInf = null;
    int mTouchCount;
    MediaTimeSliceCollection mTimeSlices = new MediaTimeSliceCollection();
    Guid mSelectedSlice;
    /// <summary>
    /// Null only until Initialize runs; Clone swaps it for a cloned collection.
    /// </summary>
    MediaClipPartCollection mParts = null;
    Dictionary<Guid, object> mProperties = null;
  }
}
