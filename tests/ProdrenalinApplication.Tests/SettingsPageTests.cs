/*
 * Drives the clip property page and the export settings entry as a user would, through their named
 * child controls. The constructor encodes a 2-second clip with ffmpeg and reads its stream info,
 * which the page needs to check cut ranges against the clip length. Some tests host the page in a
 * tabbed or item dialog and press OK or Cancel; others call Setup and Apply directly. They check
 * that edits reach the clip only on a valid apply, that a page over several clips shows only the
 * values they share and writes only the changed fields, and that choices in the export control
 * reach the transcode service's settings and profile at once.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Krypton;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pSystemClr.ContainerClr;
using Xunit;

namespace ProdrenalinApplication.Tests
{
  /// <summary>
  /// Clip properties (PropPageMediaClipBasics in the property dialogs) over a real clip (2 s,
  /// 25 fps, written by ffmpeg), and the export settings menu entry over a transcode service.
  /// </summary>
  public class SettingsPageTests : IDisposable
  {
    /// <summary>
    /// Per-test temp folder, deleted in Dispose.
    /// </summary>
    private readonly string mDir;
    /// <summary>
    /// The 2-second clip most tests edit; each test gets a fresh instance because xUnit constructs
    /// the class once per test.
    /// </summary>
    private readonly MediaClip mClip;

    public SettingsPageTests()
    {
      mDir = Path.Combine(Path.GetTempPath(), "pp-tests-" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(mDir);
      string file = Path.Combine(mDir, "clip25.mp4");
      // At 25 fps a 2-second clip has 50 frames (0 to 49), the bound the cut range is checked
      // against.
      using (Process p = Process.Start(new ProcessStartInfo("ffmpeg",
        "-v error -f lavfi -i testsrc=size=64x48:rate=25 -t 2 -pix_fmt yuv420p -y \"" + file + "\"")
        { UseShellExecute = false }))
        p.WaitForExit();
      // Without stream info the clip has no length, so the range check at Apply could not reject a
      // cut past its end.
      mClip = new MediaClip(file);
      // as the main window does before it shows the clip pages
      Assert.True(MediaBinComponent.PerformUpdateClipStreamInfo(mClip));
    }

    public void Dispose()
    {
      try { Directory.Delete(mDir, true); } catch (IOException) { }
    }

    /// <summary>
    /// Searches all nested controls by name and takes the first match; a missing name throws
    /// IndexOutOfRangeException, which fails the test where the name is used.
    /// </summary>
    static T Find<T>(Control parent, string name) where T : Control
    {
      return (T)parent.Controls.Find(name, true)[0];
    }

    /// <summary>
    /// All three edit switches are on, so the cut, title and description boxes can all take input.
    /// </summary>
    static PropPageMediaClipBasics ClipPage(params MediaClip[] clips)
    {
      PropPageMediaClipBasics page = new PropPageMediaClipBasics();
      page.Clips = clips;
      page.EditCutRange = true;
      page.EditTitle = true;
      page.EditDescription = true;
      return page;
    }

    [Fact]
    public void ClipPageInTheDialogWritesTheEditedCutRangeAndTitleBackOnOk()
    {
      using (PropPageMediaClipBasics page = ClipPage(mClip))
      using (FormTabProperties dlg = new FormTabProperties())
      {
        page.Text = "Media file";
        dlg.Pages.Add(page);
        // Showing the dialog sets up its pages, and the dialog takes its caption from the page's
        // Text.
        dlg.Show();
        Assert.Equal("Media file", dlg.Text);
        // An empty cut box means the clip has no cut yet.
        Assert.Equal("", Find<TextBox>(page, "cutInTextBox").Text);
        Assert.False(page.Modified);

        // The touch count before the edit; a rise after OK shows the clip reported the change.
        int touched = mClip.TouchCount;
        Find<TextBox>(page, "cutInTextBox").Text = "00:00:00:10";
        Find<TextBox>(page, "cutOutTextBox").Text = "00:00:01:15";
        Find<TextBox>(page, "titleTextBox").Text = "Downhill";
        Assert.True(page.Modified);
        Find<Button>(dlg, "okButton").PerformClick();

        // At 25 fps, "00:00:00:10" is frame 10 and "00:00:01:15" is 1 × 25 + 15 = 40.
        Assert.Equal(10L, mClip.CutInTimeCode.FrameNumber);
        Assert.Equal(40L, mClip.CutOutTimeCode.FrameNumber);
        Assert.Equal("Downhill", mClip.Properties[MediaParam.ID_Title]);
        Assert.True(mClip.TouchCount > touched);
        Assert.Equal(DialogResult.OK, dlg.DialogResult);
        // the caller disposes its page after the dialog: the dialog leaves it alone
        Assert.False(page.IsDisposed);
      }
    }

    [Fact]
    public void ClipPageRefusesABadCutAndWritesNothingThenCancelLeavesTheClip()
    {
      using (PropPageMediaClipBasics page = ClipPage(mClip))
      {
        // Setup fills the boxes from the clip without any dialog; Apply must then be called by
        // hand.
        page.Setup();
        Find<TextBox>(page, "titleTextBox").Text = "Kept out";
        Find<TextBox>(page, "cutInTextBox").Text = "00:00:01:00";
        Find<TextBox>(page, "cutOutTextBox").Text = "00:00:00:12";
        // A cut-in at frame 25 after a cut-out at frame 12 is rejected. Apply checks before it
        // writes, so the title typed above is not stored either.
        Assert.Throws<ArgumentException>(() => page.Apply());
        Find<TextBox>(page, "cutOutTextBox").Text = "00:00:05:00"; // past the 2 s clip
        Assert.Throws<ArgumentOutOfRangeException>(() => page.Apply());
        Find<TextBox>(page, "cutOutTextBox").Text = "1:2:3:4:5";
        // A time code with five fields cannot be parsed.
        Assert.Throws<FormatException>(() => page.Apply());
        // After three refused applies the clip still has no cut and no title.
        Assert.True(TimeCode.IsDisabledOrInvalid(mClip.CutInTimeCode));
        Assert.False(mClip.Properties.ContainsKey(MediaParam.ID_Title));
      }

      using (PropPageMediaClipBasics page = ClipPage(mClip))
      using (FormTabProperties dlg = new FormTabProperties())
      {
        dlg.Pages.Add(page);
        dlg.Show();
        Find<TextBox>(page, "titleTextBox").Text = "Dropped";
        // Cancel discards the typed title; nothing is applied to the clip.
        Find<Button>(dlg, "cancelButton").PerformClick();
        Assert.False(mClip.Properties.ContainsKey(MediaParam.ID_Title));
      }
    }

    [Fact]
    public void ClipPageOverSeveralClipsShowsSharedValuesAndWritesOnlyTheChangedRow()
    {
      // A second clip of the same file, so both have the same length and differ only in the
      // properties set below.
      MediaClip other = new MediaClip(mClip.FileName);
      mClip.Properties[MediaParam.ID_Title] = "One";
      other.Properties[MediaParam.ID_Title] = "Two";
      mClip.Properties[MediaParam.ID_Description] = "Same";
      other.Properties[MediaParam.ID_Description] = "Same";
      using (PropPageMediaClipBasics page = ClipPage(mClip, other))
      {
        page.Setup();
        // The titles differ, so the title box is left empty; the descriptions match, so the shared
        // value is shown.
        Assert.Equal("", Find<TextBox>(page, "titleTextBox").Text);
        Assert.Equal("Same", Find<TextBox>(page, "descriptionTextBox").Text);
        Assert.False(Find<TextBox>(page, "cutInTextBox").Enabled); // a cut belongs to one clip

        Find<TextBox>(page, "descriptionTextBox").Text = "Both";
        // Only the description box was edited, so the empty title box is not written over the two
        // different titles.
        page.Apply();
      }
      Assert.Equal("Both", other.Properties[MediaParam.ID_Description]);
      Assert.Equal("Both", mClip.Properties[MediaParam.ID_Description]);
      Assert.Equal("One", mClip.Properties[MediaParam.ID_Title]);
      Assert.Equal("Two", other.Properties[MediaParam.ID_Title]);
    }

    [Fact]
    public void ItemDialogSetsUpOnlyTheShownPageAndAppliesIt()
    {
      MediaClip other = new MediaClip(mClip.FileName);
      using (PropPageMediaClipBasics first = ClipPage(mClip))
      using (PropPageMediaClipBasics second = ClipPage(other))
      using (FormCommonItemProperties dlg = new FormCommonItemProperties())
      {
        CommonItem itemFirst = new CommonItem("First");
        // The dialog finds each item's page under the GUID of IPropertryPage in the item's
        // properties.
        itemFirst.Properties.Add(typeof(IPropertryPage).GUID, first);
        CommonItem itemSecond = new CommonItem("Second");
        itemSecond.Properties.Add(typeof(IPropertryPage).GUID, second);
        dlg.Items.Add(itemFirst);
        dlg.Items.Add(itemSecond);
        dlg.SelectItem(itemSecond);
        dlg.Show();
        // Only the selected item's page is placed in the host; the other page has no parent and is
        // not set up.
        Assert.Same(second.Parent, dlg.Controls.Find("pageHost", true)[0]);
        Assert.Null(first.Parent);

        Find<TextBox>(second, "titleTextBox").Text = "Second clip";
        Find<Button>(dlg, "okButton").PerformClick();
        Assert.Equal("Second clip", other.Properties[MediaParam.ID_Title]);
        // The first item's page was never shown, so OK applies nothing to its clip.
        Assert.False(mClip.Properties.ContainsKey(MediaParam.ID_Title));
      }
    }

    [Fact]
    public void ExportSettingsEntryChangesTheTranscodeServiceSettings()
    {
      using (MediaTranscodeServiceComponent service = new MediaTranscodeServiceComponent())
      using (EncodeSettingsToolStripItem item = new EncodeSettingsToolStripItem())
      {
        // as the main window sets it up
        item.TranscodeService = service;
        item.ConfigTypeA();
        item.Control.VideoFormatType = EncodeFormatCombobox.FormatType.VideoOrImage;
        item.Control.AudioFormatType = EncodeFormatCombobox.FormatType.AudioOrNone;
        item.Control.PixelDepthVisible = true;
        item.Control.QualityVisible = true;
        item.Control.KeepPixelSizeAspect = true;
        item.Control.PixelSizeVisible = true;

        EncodeFormatCombobox video = Find<EncodeFormatCombobox>(item.Control, "videoComboBox");
        EncodeFormatCombobox audio = Find<EncodeFormatCombobox>(item.Control, "audioComboBox");
        // The starting selections show the control reads the service's current settings.
        Assert.Equal("MP4 - H.264", video.Text);
        Assert.Equal("AAC", audio.Text);

        // AVI holds no AAC: the audio moves to the first codec AVI takes
        video.SelectedIndex = video.FindStringExact("AVI - Motion JPEG");
        // Choosing a container updates the service settings straight away: AVI with Motion JPEG,
        // and audio falls back to 16-bit little-endian PCM.
        Assert.Equal(MediaParam.MediaContainerType_AVI, service.Settings.ContainerType);
        Assert.Equal(MediaParam.MediaCodec_MJPEG, service.Settings.VideoCodec);
        Assert.Equal(MediaParam.MediaCodec_PCM16LE, service.Settings.AudioCodec);
        Assert.Equal(-1, audio.FindStringExact("AAC"));
        // The pixel depth label follows the chosen video codec.
        Assert.Equal("8 bit YUV 4:2:2", Find<Label>(item.Control, "pixelDepthValueLabel").Text);

        audio.SelectedIndex = audio.FindStringExact("No audio");
        Assert.False(service.Settings.AudioEnabled);

        ComboBox quality = Find<ComboBox>(item.Control, "qualityComboBox");
        // The quality list is indexed from 0, and entry 2 maps to the NormalHigh encode profile.
        quality.SelectedIndex = 2;
        Assert.Equal(MediaParam.MediaObjectValue_EncodeProfile_NormalHigh, service.Profile);

        // a custom frame size keeps its aspect when one side is edited
        ComboBox size = Find<ComboBox>(item.Control, "pixelSizeComboBox");
        size.SelectedIndex = size.FindStringExact("1920 x 1080");
        Assert.Equal(new Size(1920, 1080), service.Settings.PixelSize);
        Find<NumericUpDown>(item.Control, "widthUpDown").Value = 1280;
        // With the aspect kept, width 1280 from 1920 x 1080 gives a height of 1280 × 1080 / 1920 =
        // 720, and the size no longer matches a preset, so the list shows Custom.
        Assert.Equal(new Size(1280, 720), service.Settings.PixelSize);
        Assert.Equal("Custom", size.Text);

        // a still image writes no audio: the audio list is closed
        video.SelectedIndex = video.FindStringExact("JPEG image");
        // The service reports an image container for JPEG, and the control disables the audio
        // list.
        Assert.True(service.Settings.IsImageContainer);
        Assert.False(audio.Enabled);
      }
    }
  }
}
