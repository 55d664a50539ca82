/*
 * Tests attach the media controls, the effect and preset components and the unlock dialog to real
 * objects, then drive them as a user would: button clicks, typed time codes, slider and number
 * values. Each check reads both what the control shows and what the shared MediaPropertyComponent
 * holds. xUnit makes a new test class instance for every test, so each test gets its own temp
 * folder and its own freshly written clip, and Dispose removes them afterwards. The clip is opened
 * through mService with mProperty already attached, so every test starts with the property online
 * at frame 0. The preset service tests need no media and run over a value tree only.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Krypton;
using melveLia.MedullaClr.MediaClr.KryptonEx;
using melveLia.UI.Controls;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pProject;
using Xunit;

using static ProdrenalinApplication.Tests.TestSetup;

namespace ProdrenalinApplication.Tests
{
  /// <summary>
  /// The media controls of the main window over a real clip (a 2 s, 25 fps, 64x48 video that
  /// ffmpeg writes for the test) and the preset service over a value tree.
  /// </summary>
  public class KryptonMediaControlTests : IDisposable
  {
    /// <summary>
    /// The folder name contains a new GUID, so tests running at the same time do not share files;
    /// Dispose deletes the folder and everything in it.
    /// </summary>
    private readonly string mDir;
    private readonly string mClipFile;
    /// <summary>
    /// mService holds the open clip; mProperty takes time, trimming and play state from it, and
    /// every control under test is given mProperty.
    /// </summary>
    private readonly MediaServiceComponent mService = new MediaServiceComponent();
    private readonly MediaPropertyComponent mProperty = new MediaPropertyComponent();

    public KryptonMediaControlTests()
    {
      mDir = Path.Combine(Path.GetTempPath(), "km-tests-" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(mDir);
      mClipFile = Path.Combine(mDir, "clip25.mp4");
      // At 25 fps for 2 s the clip has 50 frames, numbered 0 to 49; the frame numbers in the
      // tests, such as 30 and 49, rest on this. The exit code of ffmpeg is not checked, so a
      // failed run surfaces only as the Ready assertion below failing.
      using (Process p = Process.Start(new ProcessStartInfo("ffmpeg",
        "-v error -f lavfi -i testsrc=size=64x48:rate=25 -t 2 -pix_fmt yuv420p -y \"" + mClipFile + "\"")
        { UseShellExecute = false }))
        p.WaitForExit();
      // The property is linked before the clip opens, and Online then confirms that it shows the
      // opened clip.
      mProperty.MediaService = mService;
      Assert.Equal(MediaClip.StatusType.Ready, mService.OpenFromFileName(mClipFile));
      Assert.True(mProperty.Online);
    }

    public void Dispose()
    {
      // The clip is closed before its folder is deleted; an IOException from the delete is
      // swallowed so that cleanup cannot fail a test.
      mService.Close();
      try { Directory.Delete(mDir, true); } catch (IOException) { }
    }

    [Fact]
    public void TimeCodeEditShowsTheClipTimeTakesATypedOneAndRefusesOtherText()
    {
      using (TimeCodeEditControl edit = new TimeCodeEditControl())
      {
        edit.MediaProperty = mProperty;
        // Time codes read hours:minutes:seconds:frames, so the edit shows frame 0 until the
        // property moves.
        Assert.Equal("00:00:00:00", edit.TimeCodeText);

        mProperty.FrameForward();
        Assert.Equal("00:00:00:01", edit.TimeCodeText);

        // At 25 fps, "00:00:01:05" is 1 * 25 + 5 = frame 30, and the text the edit shows
        // round-trips unchanged.
        Assert.True(edit.EnterTimeCode("00:00:01:05"));
        Assert.Equal(30L, mProperty.MediaTimeCode.FrameNumber);
        Assert.Equal("00:00:01:05", edit.TimeCodeText);

        // Beyond the end of the clip the time code is clipped to its last frame (49 at 2 s).
        Assert.True(edit.EnterTimeCode("00:00:05:00"));
        Assert.Equal(49L, mProperty.MediaTimeCode.FrameNumber);

        // Text that is no time code, and the empty string, return false and leave the position
        // where it was.
        Assert.False(edit.EnterTimeCode("twelve"));
        Assert.False(edit.EnterTimeCode(""));
        Assert.Equal(49L, mProperty.MediaTimeCode.FrameNumber);
        // Frame 49 shows as 00:00:01:24, because 49 = 1 * 25 + 24.
        Assert.Equal("00:00:01:24", edit.TimeCodeText);
      }
    }

    [Fact]
    public void PlayControlPlaysStopsStepsAndJumps()
    {
      using (MediaPlaybackComponent playback = new MediaPlaybackComponent())
      using (PlayCtrlControl ctrl = new PlayCtrlControl())
      {
        playback.MediaPropertyService = mProperty;
        ctrl.MediaProperty = mProperty;
        ctrl.MediaPlaybackService = playback;

        // The play button toggles: the first click starts playback and the second stops it. Both
        // the playback component and the property report the state.
        Click(ctrl, "playButton");
        Assert.True(playback.Playing);
        Assert.True(mProperty.Playing);
        // This waits up to 5000 ms for at least three frames to play; the assertion after it fails
        // if playback never got that far.
        PumpUntil(() => mProperty.MediaTimeCode.FrameNumber >= 3, 5000);
        Assert.True(mProperty.MediaTimeCode.FrameNumber >= 3);

        Click(ctrl, "playButton");
        Assert.False(playback.Playing);
        long stoppedAt = mProperty.MediaTimeCode.FrameNumber;

        // A step while playing stops the playback first.
        Click(ctrl, "playButton");
        Click(ctrl, "frameForwardButton");
        Assert.False(playback.Playing);
        Assert.True(mProperty.MediaTimeCode.FrameNumber > stoppedAt);

        // End and start jump to the last and the first frame. Stepping back from frame 0 stays at
        // 0 instead of going below it.
        Click(ctrl, "endButton");
        Assert.Equal(49L, mProperty.MediaTimeCode.FrameNumber);
        Click(ctrl, "startButton");
        Assert.Equal(0L, mProperty.MediaTimeCode.FrameNumber);
        Click(ctrl, "frameBackwardButton");
        Assert.Equal(0L, mProperty.MediaTimeCode.FrameNumber);
      }
    }

    [Fact]
    public void TrimmingButtonShowsTheClipsTrimmingFromTheStartAndEachClickSwitchesIt()
    {
      // Once the button is assigned, it mirrors the property's current Trimming state, which is on
      // for the clip here. A click writes the switched state back to the property.
      using (RibbonMediaTranscodeUIGrearComponent gear = new RibbonMediaTranscodeUIGrearComponent())
      using (ComponentFactory.Krypton.Toolkit.KryptonCheckButton button = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton())
      {
        gear.MediaProperty = mProperty;
        gear.TrimmingCheckButton = button;
        Assert.True(mProperty.Trimming);
        Assert.True(button.Checked);

        button.PerformClick();
        Assert.False(mProperty.Trimming);
        Assert.False(button.Checked);
      }
    }

    [Fact]
    public void InfoTableListsTheShownClipsPropertiesAndEmptiesWhenItCloses()
    {
      using (MediaInfoTableControl table = new MediaInfoTableControl())
      {
        // The table fills its rows from the property as soon as it is attached. Duration, pixel
        // and rate rows are compared with the property's own texts, so only their sameness is
        // fixed here, plus that the duration is not empty.
        table.MediaProperty = mProperty;
        Assert.Equal("clip25.mp4", table.GetRowText(MediaInfoTableControl.InfoRow.File));
        Assert.StartsWith("64x48", table.GetRowText(MediaInfoTableControl.InfoRow.VideoFormat));
        Assert.Equal(mProperty.VideoPixelText, table.GetRowText(MediaInfoTableControl.InfoRow.VideoPixel));
        Assert.Equal(mProperty.VideoRateText, table.GetRowText(MediaInfoTableControl.InfoRow.VideoRate));
        Assert.Equal(mProperty.MediaDurationText, table.GetRowText(MediaInfoTableControl.InfoRow.Duration));
        Assert.NotEqual("", table.GetRowText(MediaInfoTableControl.InfoRow.Duration));

        // Closing the service empties the rows without any call on the table, so the table follows
        // the clip closing on its own.
        mService.Close();
        Assert.Equal("", table.GetRowText(MediaInfoTableControl.InfoRow.File));
        Assert.Equal("", table.GetRowText(MediaInfoTableControl.InfoRow.VideoFormat));
      }
    }

    [Fact]
    public void KeyframeSliderShowsTheEditedValueWritesItBackResetsAndSwitchesKeyframing()
    {
      using (MediaParameterSelectionEditor editor = new MediaParameterSelectionEditor())
      using (InstantKeyframeSliderControl slider = new InstantKeyframeSliderControl())
      {
        // Scale example: the editor holds 0.25, and ValueDisplayScale 100 turns that into 25 on
        // the track. Dragging the track to 50 gives 50 / 100 = 0.5 back in the editor. The ranges
        // are set between BeginInit and EndInit, before any service is attached.
        editor.SetFLOAT32(0.25f);
        slider.BeginInit();
        slider.NumericMinimum = 0;
        slider.NumericMaximum = 100;
        slider.SliderMinimum = 0;
        slider.SliderMaximum = 100;
        slider.ValueDisplayScale = 100;
        slider.EndInit();
        slider.MediaProperty = mProperty;
        slider.InstantEditorService = editor;
        // The test calls Update after every direct change to the editor, before it reads the
        // slider's inner controls.
        slider.Update();

        // Inner controls are looked up by their designer names, so renaming them breaks these
        // lookups.
        ValueSliderControl track = (ValueSliderControl)slider.Controls.Find("valueSlider", true)[0];
        Assert.Equal(25.0, track.Value, 3);

        // The user drags the slider: the editor takes the value back in its own scale.
        track.Value = 50;
        Assert.Equal(0.5f, editor.GetFLOAT32(), 4);

        // The keyframe switch beside it makes the value follow the time line, and back.
        editor.TimeInvariant = true;
        slider.Update();
        CheckBox keyframe = (CheckBox)slider.Controls.Find("keyframeCheck", true)[0];
        Assert.False(keyframe.Checked);
        keyframe.Checked = true;
        Assert.False(editor.TimeInvariant);

        // Reset brings everything back: the value goes to 0, the value stops following the time
        // line, and the track moves to 0.
        slider.Reset();
        Assert.Equal(0f, editor.GetFLOAT32());
        Assert.True(editor.TimeInvariant);
        Assert.Equal(0.0, track.Value, 3);
      }
    }

    // Mean green of a frame of a media at a time.
    private static double Green(ISuperMedia media, double seconds)
    {
      // The frame is closed as soon as its bitmap exists, and only the bitmap is read after that.
      // GetPixel sums the G channel over every pixel, giving a mean from 0 to 255; the 64x48 clip
      // has 3072 pixels.
      ISuperVidFrame frame = media.GetVideoFrame(seconds);
      using (Bitmap picture = frame.CreateBitmap(MedullaMedia.DeinterlaceModeType.None))
      {
        frame.Close();
        double sum = 0;
        for (int y = 0; y < picture.Height; y++)
          for (int x = 0; x < picture.Width; x++)
            sum += picture.GetPixel(x, y).G;
        return sum / (picture.Width * picture.Height);
      }
    }

    [Fact]
    public void AKeyframedEffectValueFollowsTheTimeInSliderAndFrameAndStaysInTheProject()
    {
      using (ProjectManagerComponent manager = new ProjectManagerComponent())
      using (MercalliProjectServiceComponent projects = new MercalliProjectServiceComponent())
      using (MercalliMediaServiceComponent mercalli = new MercalliMediaServiceComponent())
      using (EffectSettingsControl effects = new EffectSettingsControl())
      {
        // as FormProdrenalin's designer links them, with the project CreateDefaultProject opens
        mercalli.ProjectService = projects;
        projects.MercalliMediaService = mercalli;
        projects.ProjectManager = manager;
        manager.OpenProject(new MercalliProject());
        MediaClipCollection clips = new MediaClipCollection();
        clips.Add(new MediaClip(mClipFile, mService.MediaID));
        mercalli.SourceClips = clips;
        mercalli.MediaProperty = mProperty;
        mercalli.MediaService = mService;
        effects.BeginInit();
        effects.MediaProperty = mProperty;
        effects.MercalliMediaService = mercalli;
        effects.EndInit();
        // "exposerKeyframeSlider" is the designer name of the exposure slider in
        // EffectSettingsControl, and shown is the processed media that the effects apply to.
        InstantKeyframeSliderControl exposure = (InstantKeyframeSliderControl)effects.Controls.Find("exposerKeyframeSlider", true)[0];
        NumericUpDown number = (NumericUpDown)exposure.Controls.Find("numericUpDown", true)[0];
        ISuperMedia shown = mercalli.ObtainTargetMedia();

        // the keyframe switch on, 50 at 0 s and -50 at 1.6 s; lift: how much lighter the frame shown is than the source
        Func<double, double> lift = t => Green(shown, t) - Green(mService.Media, t);
        ((CheckBox)exposure.Controls.Find("keyframeCheck", true)[0]).Checked = true;
        // With keyframing on, each value typed into the number box is stored as a keyframe at the
        // current media time: 50 at 0 s, then -50 at 1.6 s.
        number.Value = 50;
        mProperty.MediaTime = 1.6;
        number.Value = -50;
        // 0.8 s lies halfway between the two keyframes, so the value shown is about (50 + -50) / 2
        // = 0, within ±0.5. Moving back to 0 s shows the keyframe's 50 again.
        mProperty.MediaTime = 0.8;
        Assert.InRange(number.Value, -0.5m, 0.5m);
        mProperty.MediaTime = 0;
        Assert.Equal(50m, number.Value);
        // The lift is the mean green of the processed frame minus that of the source. Exposure 50
        // lightens the frame (lift above 2), -50 darkens it (below -20), and the value near 0 at
        // 0.8 s leaves it unchanged to one decimal place.
        Assert.True(lift(0) > 2 && lift(1.6) < -20, lift(0) + ", " + lift(1.6));
        Assert.Equal(0, lift(0.8), 1);

        // projectManager_ActionSaveProject and ActionLoadProject keep them with the clip
        MedullaSerialization writer = MedullaSerialization.CreateBinaryWriter();
        // Serialising the bin clips writes the effect keyframes together with the clip. Reset then
        // clears them, which the zero lift at 1.6 s proves.
        mercalli.SerializeMediaBinClips(writer);
        writer.CommitFinished();
        ComObject saved = writer.SaveToObject();
        exposure.Reset();
        Assert.Equal(0, lift(1.6), 1);
        // The map from the stored GID to the same clip object lets the keyframes come back onto
        // that clip. Moving to 1.6 s refreshes the number box, which shows -50 again.
        mercalli.DeserializeMediaBinClips(MedullaSerialization.BinaryLoadFromObject(saved), new Dictionary<Guid, MediaClip> { { clips[0].GID, clips[0] } });
        mProperty.MediaTime = 1.6;
        Assert.Equal(-50m, number.Value);
        Assert.True(lift(1.6) < -20);
      }
    }

    [Fact]
    public void APresetKeepsTheEffectValuesOfTheGroupsItsFilterChooses()
    {
      using (MercalliMediaServiceComponent mercalli = new MercalliMediaServiceComponent())
      using (PresetFilterPropPage page = new PresetFilterPropPage())
      {
        mercalli.MediaService = mService;
        // the filter page as PerformPresetFilter shows it: Colour chosen, Layout not
        page.Setup();
        TreeView tree = (TreeView)page.Controls.Find("treeView", true)[0];
        foreach (TreeNode node in tree.Nodes)
          node.Checked = node.Text == Localize.ParamTitle_Color_54C504824DCE441AA9B90A0411635189;
        page.Apply();

        // Trace: the preset is made with exposure 0.6 and translate X 0.1. Both are then changed
        // to 0 and 0.2. Applying the preset restores exposure to 0.6, while translate, being
        // outside the filter, keeps 0.2.
        mercalli.ImageExposure_Editor.SetFLOAT32(0.6f);
        new Vector3D32f(0.1f, 0, 0).WriteTo(mercalli.ImageTranslate_Editor);
        ComObject preset = mercalli.CreatePreset(page.Filter);   // presetService_UpdatePresetData
        mercalli.ImageExposure_Editor.SetFLOAT32(0f);
        new Vector3D32f(0.2f, 0, 0).WriteTo(mercalli.ImageTranslate_Editor);
        mercalli.ApplyPreset(preset);                            // presetService_ApplyPresetData
        Assert.Equal(0.6f, mercalli.ImageExposure_Editor.GetFLOAT32());
        Vector3D32f translate = Vector3D32f.Null;
        translate.ReadFrom(mercalli.ImageTranslate_Editor);
        Assert.Equal(0.2f, translate.X);
      }
    }

    /// <summary>
    /// Controls.Find with true searches all nested children, and Assert.Single fails when no
    /// control, or more than one, has that name. The cast requires the control to implement
    /// IButtonControl.
    /// </summary>
    private static void Click(Control parent, string name)
    {
      Control[] found = parent.Controls.Find(name, true);
      Assert.Single(found);
      ((IButtonControl)found[0]).PerformClick();
    }
  }

  /// <summary>
  /// The unlock dialog hands keys to the activation service, which refuses them here: the
  /// program stays unregistered.
  /// </summary>
  public class FormUnlockTests
  {
    [Fact]
    public void UnlockRefusesEveryKeyAndOfflineActivationWhereNotOffered()
    {
      // OfflineSupported is static and so shared by every test in the process. It is saved here
      // and restored in finally, so other tests see its earlier value even when an assertion
      // fails.
      bool offline = FormUnlock.OfflineSupported;
      try
      {
        FormUnlock.OfflineSupported = false;
        using (FormUnlock dlg = new FormUnlock())
        {
          // A blank key fails at once. A key with a second argument fails with a "not offered"
          // status while offline activation is switched off. A key without one fails with the
          // unregistered status. The dialog never ends with OK.
          Assert.False(dlg.Activate("  ", null));
          Assert.False(dlg.Activate("ABCD-EFGH-IJKL", "1234"));
          Assert.Contains("not offered", dlg.StatusText);
          Assert.False(dlg.Activate("ABCD-EFGH-IJKL", null));
          Assert.Contains("stays unregistered", dlg.StatusText);
          Assert.NotEqual(DialogResult.OK, dlg.DialogResult);
        }
      }
      finally
      {
        FormUnlock.OfflineSupported = offline;
      }
    }
  }

  /// <summary>
  /// The preset service stores the owner's values as a preset and gives them back on apply; the
  /// owner here keeps one float setting and serialises it as the main form's service does.
  /// </summary>
  public class PresetValueTreeServiceTests
  {
    /// <summary>
    /// SettingKey names the single float in the serialised element set. PresetType marks presets
    /// that this owner wrote, and the apply handler checks it.
    /// </summary>
    private static readonly Guid SettingKey = new Guid("6a1e2c55-0b3f-4f0e-9a55-3d8d1c2f7e01");
    private static readonly Guid PresetType = new Guid("0f6e7d6c-5b4a-4a39-8281-7f6e5d4c3b2a");
    /// <summary>
    /// This field is the owner's whole state: the update handler reads it into a preset, and the
    /// apply handler writes it back from one.
    /// </summary>
    private float mSetting;

    /// <summary>
    /// The preset is made by serialising mSetting under SettingKey into a binary object and tagging
    /// it with PresetType. The service stores whatever e.Preset holds at the end of the handler.
    /// </summary>
    private void Owner_UpdatePresetData(object sender, PresetValueTreeService.PresetDataEventArgs e)
    {
      MedullaSerialization writer = MedullaSerialization.CreateBinaryWriter();
      writer.ObtainElements().SetFLOAT32(SettingKey, mSetting);
      writer.CommitFinished();
      e.Preset = writer.SaveToObject();
      e.DataType = PresetType;
    }

    private void Owner_ApplyPresetData(object sender, PresetValueTreeService.PresetDataEventArgs e)
    {
      // A preset of any other data type is refused through Cancel, and mSetting is left untouched.
      if (e.DataType != PresetType)
      {
        e.Cancel = true;
        return;
      }
      MedullaSerialization reader = MedullaSerialization.BinaryLoadFromObject(e.Preset);
      mSetting = reader.ObtainElements().GetFLOAT32(SettingKey);
    }

    [Fact]
    public void APresetAppliedThroughTheServiceSetsTheValuesItHolds()
    {
      string file = Path.Combine(Path.GetTempPath(), "km-presets-" + Guid.NewGuid().ToString("N") + ".xml");
      try
      {
        using (MedullaValueTreeComponentClr tree = new MedullaValueTreeComponentClr())
        using (PresetValueTreeService service = new PresetValueTreeService())
        {
          tree.FileID = Guid.NewGuid();
          service.Values = tree;
          service.UpdatePresetData += Owner_UpdatePresetData;
          service.ApplyPresetData += Owner_ApplyPresetData;

          mSetting = 0.25f;
          Guid folder = tree.AddFolder(Guid.Empty, "Looks");
          // NewPreset raises UpdatePresetData and stores the object the owner returns as an item
          // under the folder; HasItemData confirms the data is there.
          Guid preset = service.NewPreset(folder, "Quarter");
          Assert.True(tree.HasItemData(folder, preset));

          // Applying the preset overwrites the current 0.9 with the stored 0.25 by way of
          // ApplyPresetData.
          mSetting = 0.9f;
          Assert.True(service.ApplyPreset(preset));
          Assert.Equal(0.25f, mSetting);

          // Update replaces what the preset holds; the tree keeps it through its file.
          mSetting = 0.5f;
          // UpdatePreset replaces the stored 0.25 with 0.5. AutoSave writes the tree to
          // MasterPresetFileName, and Clear empties the tree in memory. AutoLoad reads it back,
          // and applying then yields 0.5, which shows that the updated data reached the file.
          Assert.True(service.UpdatePreset(preset));
          service.MasterPresetFileName = file;
          service.AutoSave();
          tree.Clear();
          Assert.False(tree.HasItemData(folder, preset));
          Assert.True(service.AutoLoad());
          mSetting = 0f;
          Assert.True(service.ApplyPreset(preset));
          Assert.Equal(0.5f, mSetting);

          // An owner that refuses leaves the values alone; a folder is no preset.
          service.UpdatePresetData -= Owner_UpdatePresetData;
          service.UpdatePresetData += (s, e) => e.Cancel = true;
          Assert.Equal(Guid.Empty, service.NewPreset(folder, "Refused"));
          Assert.False(service.ApplyPreset(folder));
        }
      }
      finally
      {
        // File.Delete does not throw when the file does not exist, so this also works when
        // AutoSave was never reached.
        File.Delete(file);
      }
    }
  }
}
