/*
 * Drives the main window FormProdrenalin and its components, reached through private fields with
 * TestSetup's Field, against ffmpeg-made clips in a fresh temporary folder. Each export test
 * imports clips through the ribbon gear and checks some. It starts the export, pumps until the
 * transcode service leaves Processing, asserts the final status, inspects the written file with
 * ffprobe or SuperMedia and closes the exported-media windows. The constructor redirects Medulla's
 * static persistent settings file into the folder, and Dispose restores it. The Collection
 * attribute keeps the tests of that collection from running in parallel while the static value is
 * changed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Krypton;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MercalliUI;
using melveLia.pProject;
using Xunit;

using static ProdrenalinApplication.Tests.TestSetup;

namespace ProdrenalinApplication.Tests
{
  /// <summary>
  /// Jobs of the main window as it wires them (not shown): the combined export of the checked
  /// clips with the exported-media window, the message of a failed export, the modified state in the title, the tutorial list and
  /// the input device page without a device. Media are ffmpeg testsrc clips in a temp folder.
  /// </summary>
  [Collection("Medulla stored settings")]
  public class ExportAndProjectJobTests : IDisposable
  {
    readonly string mFolder;
    /// <summary>
    /// The settings file name found at construction, put back in Dispose because the property is
    /// static and outlives this instance.
    /// </summary>
    readonly string mOldEnvarc;

    public ExportAndProjectJobTests()
    {
      mFolder = Path.Combine(Path.GetTempPath(), "ExportAndProjectJobTests_" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(mFolder);
      mOldEnvarc = Medulla.PersistentEnvarcFileName;
      Medulla.PersistentEnvarcFileName = Path.Combine(mFolder, "Envarc.xml");
    }

    public void Dispose()
    {
      // Restored before the folder is deleted, so a failed delete still leaves the static name as
      // it was.
      Medulla.PersistentEnvarcFileName = mOldEnvarc;
      try { Directory.Delete(mFolder, true); } catch (IOException) { }
    }

    /// <summary>
    /// The source is an ffmpeg lavfi source such as testsrc or testsrc2. Each clip is 64x48 at 25
    /// fps for one second, giving 25 frames.
    /// </summary>
    string MakeVideo(string name, string source)
    {
      string path = Path.Combine(mFolder, name);
      var psi = new ProcessStartInfo("ffmpeg",
        "-v error -y -f lavfi -i " + source + "=size=64x48:rate=25:duration=1 -pix_fmt yuv420p \"" + path + "\"")
      { UseShellExecute = false };
      using (var p = Process.Start(psi))
      {
        p.WaitForExit();
        Assert.Equal(0, p.ExitCode);
      }
      return path;
    }

    string MakeVideoWithSound(string name, string size)
    {
      string path = Path.Combine(mFolder, name);
      // A sine source is added as a second input and encoded as AAC; -shortest ends the file with
      // the shorter stream.
      var psi = new ProcessStartInfo("ffmpeg", "-v error -y -f lavfi -i testsrc=size=" + size + ":rate=25:duration=1 "
        + "-f lavfi -i sine=duration=1 -pix_fmt yuv420p -c:a aac -shortest \"" + path + "\"")
      { UseShellExecute = false };
      using (var p = Process.Start(psi))
        p.WaitForExit();
      return path;
    }

    /// <summary>ffprobe's line for each stream of a file in the folder, with the given entries.</summary>
    string[] Probe(string name, string entries)
    {
      // -count_frames fills nb_read_frames, and csv=p=0 drops the section name, so each stream
      // prints as bare values such as "video,96,72".
      var probe = new ProcessStartInfo("ffprobe", "-v error -count_frames -show_entries stream=" + entries + " -of csv=p=0 \""
        + Path.Combine(mFolder, name) + "\"")
      { UseShellExecute = false, RedirectStandardOutput = true };
      using (var p = Process.Start(probe))
      {
        string[] streams = p.StandardOutput.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        p.WaitForExit();
        // Trimming removes carriage returns and trailing commas of fields a stream lacks, which
        // yields the bare "audio" line.
        return streams.Select(l => l.Trim().TrimEnd(',')).ToArray();
      }
    }

    [Fact]
    public void CombinedExportWritesOneTryoutFileOfTheCheckedClipsAndShowsTheExportedMedia()
    {
      string a = MakeVideo("a.mp4", "testsrc");
      string b = MakeVideo("b.mp4", "testsrc2");
      string unchecked_ = MakeVideo("c.mp4", "testsrc");
      using (var form = new FormProdrenalin())
      {
        MediaBinComponent source = Field<MediaBinComponent>(form, "sourceMediaBin");
        MediaBinComponent target = Field<MediaBinComponent>(form, "targetMediaBin");
        MediaTranscodeServiceComponent transcode = Field<MediaTranscodeServiceComponent>(form, "mediaTranscodeService");
        RibbonMediaTranscodeUIGrearComponent gear = Field<RibbonMediaTranscodeUIGrearComponent>(form, "ribbonMediaTranscodeUIGrear");
        ProjectManagerComponent projects = Field<ProjectManagerComponent>(form, "projectManager");

        // ImportMedia returns the clips in the given order, so a and b are checked and c stays
        // unchecked.
        MediaClip[] clips = gear.ImportMedia(new[] { a, b, unchecked_ });
        clips[0].Selected = true;
        clips[1].Selected = true;
        // the modified project shows in the title, and a save puts its file name there
        Assert.EndsWith("*", form.Text);
        string project = Path.Combine(mFolder, "trip.prodrenalin");
        projects.SaveProject(project);
        // After saving, the title is the project path followed by " -- " and the application's
        // public name.
        Assert.Equal(project + " -- " + gear.PublicAppName, form.Text);

        var combine = Field<ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox>(form, "exportCombineRibbonGroupCheckBox");
        combine.Checked = true;
        // StartExport returns true once the export has been started; the run itself goes on while
        // messages are pumped.
        Assert.True(gear.StartExport());
        // Waits while the service reports Processing; 300000 is the limit passed to PumpUntil.
        PumpUntil(() => transcode.CurrentStatus != MediaTranscodeServiceComponent.ProcessStatus.Processing, 300000);

        Assert.True(transcode.CurrentStatus == MediaTranscodeServiceComponent.ProcessStatus.Finished, transcode.ErrorText);
        // unregistered: one file of both checked clips, with the tryout extension
        Assert.Equal(new[] { "a_Prodrenalin.tryout.mp4" }, target.BinClips.Select(c => Path.GetFileName(c.FileName)).ToArray());
        // Apart from the settings file, the export writes nothing else into the folder.
        Assert.Equal(new[] { "a.mp4", "a_Prodrenalin.tryout.mp4", "b.mp4", "c.mp4", "trip.prodrenalin" },
          Directory.GetFiles(mFolder, "*.*").Select(Path.GetFileName).Where(n => n != "Envarc.xml").OrderBy(n => n).ToArray());
        using (SuperMedia combined = SuperMedia.FromPath(target.BinClips[0].FileName))
          Assert.Equal(50, combined.VideoStreamInf.Duration.FrameNumber);

        // Single asserts that exactly one exported-media window opened, and that it is owned by
        // the main window.
        FormExportedMedia shown = Application.OpenForms.OfType<FormExportedMedia>().Single();
        Assert.Same(form, shown.Owner);
        shown.Close();
        // its folder: there is no file manager here, which the program takes without a fault
        target.CaretClip = target.BinClips[0];
        // Opened for the caret clip; the call only has to return without throwing.
        gear.ShowExportedMediaWindow();
        combine.Checked = false;   // the program-wide setting goes back for the tests after this one
      }
    }

    [Fact]
    public void ExportOfACheckedClipFollowsTheExportSettingsAndKeepsItsAudio()
    {
      string path = MakeVideoWithSound("sound.mp4", "64x48");
      using (var form = new FormProdrenalin())
      {
        MediaTranscodeServiceComponent transcode = Field<MediaTranscodeServiceComponent>(form, "mediaTranscodeService");
        RibbonMediaTranscodeUIGrearComponent gear = Field<RibbonMediaTranscodeUIGrearComponent>(form, "ribbonMediaTranscodeUIGrear");
        gear.ImportMedia(new[] { path })[0].Selected = true;
        // The pixel size is set on the transcode settings before the export starts; the probe at
        // the end expects 96x72.
        transcode.Settings.PixelSize = new System.Drawing.Size(96, 72);
        Assert.True(gear.StartExport());
        PumpUntil(() => transcode.CurrentStatus != MediaTranscodeServiceComponent.ProcessStatus.Processing, 300000);
        Assert.True(transcode.CurrentStatus == MediaTranscodeServiceComponent.ProcessStatus.Finished, transcode.ErrorText);
        // OpenForms is copied with ToArray because closing a form changes the collection while it
        // is being enumerated.
        foreach (FormExportedMedia shown in Application.OpenForms.OfType<FormExportedMedia>().ToArray())
          shown.Close();
      }
      // Probed after the form is disposed; both the resized video and an audio stream must be
      // present.
      Assert.Equal(new[] { "video,96,72", "audio" }, Probe("sound_Prodrenalin.tryout.mp4", "codec_type,width,height"));
    }

    [Fact]
    public void CombinedExportOfTwoSizesHoldsEveryFrameAtTheFirstSizeWithTheSound()
    {
      string[] clips = { MakeVideoWithSound("a.mp4", "80x60"), MakeVideoWithSound("b.mp4", "64x48") };
      using (var form = new FormProdrenalin())
      {
        MediaTranscodeServiceComponent transcode = Field<MediaTranscodeServiceComponent>(form, "mediaTranscodeService");
        RibbonMediaTranscodeUIGrearComponent gear = Field<RibbonMediaTranscodeUIGrearComponent>(form, "ribbonMediaTranscodeUIGrear");
        var combine = Field<ComponentFactory.Krypton.Ribbon.KryptonRibbonGroupCheckBox>(form, "exportCombineRibbonGroupCheckBox");
        foreach (MediaClip clip in gear.ImportMedia(clips))
          clip.Selected = true;
        combine.Checked = true;
        Assert.True(gear.StartExport());
        PumpUntil(() => transcode.CurrentStatus != MediaTranscodeServiceComponent.ProcessStatus.Processing, 300000);
        // Reset before the status is asserted, so a failed export cannot leave the program-wide
        // setting on for later tests.
        combine.Checked = false;
        Assert.True(transcode.CurrentStatus == MediaTranscodeServiceComponent.ProcessStatus.Finished, transcode.ErrorText);
        foreach (FormExportedMedia shown in Application.OpenForms.OfType<FormExportedMedia>().ToArray())
          shown.Close();
      }
      // every frame of both clips, at the first one's size, and their sound
      string[] streams = Probe("a_Prodrenalin.tryout.mp4", "codec_type,width,height,nb_read_frames");
      // The first clip's 80x60 size, with 25 + 25 frames read.
      Assert.Equal("video,80,60,50", streams[0]);
      // Only the stream type of the audio line is checked.
      Assert.StartsWith("audio", streams[1]);
    }

    [Fact]
    public void AnExportRunThatFailsShowsItsError()
    {
      string clip = MakeVideo("a.mp4", "testsrc");
      // a folder in the way of the file to write
      Directory.CreateDirectory(Path.Combine(mFolder, "a_Prodrenalin.tryout.mp4"));
      using (var form = new FormProdrenalin())
      using (var timer = new Timer { Interval = 100 })
      {
        MediaTranscodeServiceComponent transcode = Field<MediaTranscodeServiceComponent>(form, "mediaTranscodeService");
        RibbonMediaTranscodeUIGrearComponent gear = Field<RibbonMediaTranscodeUIGrearComponent>(form, "ribbonMediaTranscodeUIGrear");
        gear.ImportMedia(new[] { clip })[0].Selected = true;
        string shown = null;
        // Any modal form is taken for the message box. Its text is read from the private field,
        // and closing it lets the run go on; shown stays null if no box appears.
        timer.Tick += (s, e) =>
        {
          Form message = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
          if (message != null)
          {
            shown = Field<string>(message, "msgbox_text");   // Mono's message box keeps its text here
            message.Close();
          }
        };
        timer.Start();
        Assert.True(gear.StartExport());
        PumpUntil(() => transcode.CurrentStatus != MediaTranscodeServiceComponent.ProcessStatus.Processing, 300000);
        Assert.Equal(MediaTranscodeServiceComponent.ProcessStatus.Error, transcode.CurrentStatus);
        // The text shown must equal the service's ErrorText exactly.
        Assert.Equal(transcode.ErrorText, shown);
      }
    }

    [Fact]
    public void TutorialListShowsTheFilesOfTheTutorialFolderByName()
    {
      string tutorials = Path.Combine(mFolder, RibbonMediaTranscodeUIGrearComponent.TutorialFolderName);
      using (var gear = new RibbonMediaTranscodeUIGrearComponent())
      {
        Assert.Null(gear.ShowTutorialList(tutorials));
        Directory.CreateDirectory(tutorials);
        Assert.Null(gear.ShowTutorialList(tutorials));
        // The files are written out of name order; the links must come out sorted by name, without
        // their extension.
        File.WriteAllText(Path.Combine(tutorials, "02 Export.mp4"), "");
        File.WriteAllText(Path.Combine(tutorials, "01 Import.mp4"), "");

        // A non-null result is the visible list window, disposed by the using block.
        using (Form list = gear.ShowTutorialList(tutorials))
        {
          Assert.IsType<FormTutorialList>(list);
          Assert.True(list.Visible);
          KryptonLinkLabel[] links = Descendants(list).OfType<KryptonLinkLabel>().ToArray();
          Assert.Equal(new[] { "01 Import", "02 Export" }, links.Select(l => l.Text).ToArray());
        }
      }
    }

    /// <summary>
    /// Walks the control tree depth first, yielding each parent before its children.
    /// </summary>
    static System.Collections.Generic.IEnumerable<Control> Descendants(Control control)
    {
      foreach (Control child in control.Controls)
      {
        yield return child;
        foreach (Control grandChild in Descendants(child))
          yield return grandChild;
      }
    }

    [Fact]
    public void InputDevicePageWithoutADeviceSaysSoAndRefusesToUseIt()
    {
      using (var device = new MediaInputDeviceComponent())
      using (var info = new JoystickDeviceMediaSpeedInfoControl())
      using (var page = new PropPageMediaCtrlDeviceCustomize())
      {
        info.MediaInputDevice = device;
        int setup = 0;
        info.Setup += (s, e) => setup++;
        // AutoStart must fail when no device is present.
        Assert.False(device.AutoStart());
        Assert.Contains("No input device", Descendants(info).OfType<Label>().Select(l => l.Text));
        LinkLabel link = Descendants(info).OfType<LinkLabel>().Single();
        // OnLinkClicked is protected, so reflection raises the click as a user's click would; that
        // must fire Setup exactly once.
        typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
          .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
        Assert.Equal(1, setup);

        page.MediaInputDevice = device;
        page.Setup();
        // Checking the page's only check box marks it modified, but applying must then throw and
        // leave the device unstarted.
        Descendants(page).OfType<KryptonCheckBox>().Single().Checked = true;
        Assert.True(page.Modified);
        Assert.Throws<InvalidOperationException>(() => page.Apply());
        Assert.False(device.Started);
      }
    }
  }
}
