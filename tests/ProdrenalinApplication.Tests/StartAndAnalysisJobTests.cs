/*
 * Drives the application end to end through reflection and its message loop: each test builds the
 * main window or one of its service components, reaches private fields through TestSetup.Field,
 * and checks what a user would see or get. Clips come from ffmpeg's lavfi testsrc generator and
 * are written into a fresh temp folder per test. The constructor also points the stored settings
 * file into that folder, and Dispose restores the earlier file name and deletes the folder. The
 * analysis of all clips and the export run on the components' timers, so those tests pump the
 * message loop with PumpUntil until the job's status leaves Processing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Ribbon;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Krypton;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MercalliUI;
using Xunit;

using static ProdrenalinApplication.Tests.TestSetup;

namespace ProdrenalinApplication.Tests
{
  /// <summary>
  /// The program's start (Program.Main into the main window and out again, and the forensic
  /// build's names), the analysis window's frames, the analysis of the shown and of all checked
  /// clips, the Stabilization switch and the border mode of the stabilisation options. Media are
  /// ffmpeg testsrc clips in a temp folder.
  /// </summary>
  [Collection("Medulla stored settings")]
  public class StartAndAnalysisJobTests : IDisposable
  {
    /// <summary>
    /// Fresh folder for this test's clips, projects and settings file. xUnit builds a new instance
    /// for each test, so no two tests share it.
    /// </summary>
    readonly string mFolder;
    /// <summary>
    /// Settings file name in force before the test. Dispose puts it back so that later tests see it
    /// unchanged.
    /// </summary>
    readonly string mOldEnvarc;

    public StartAndAnalysisJobTests()
    {
      // The "N" format gives 32 hex digits without dashes, which yields a unique folder name that
      // is safe to use in a path.
      mFolder = Path.Combine(Path.GetTempPath(), "StartAndAnalysisJobTests_" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(mFolder);
      mOldEnvarc = Medulla.PersistentEnvarcFileName;
      // Set before any component is built, so whatever the test saves lands in the temp folder and
      // is deleted with it.
      Medulla.PersistentEnvarcFileName = Path.Combine(mFolder, "Envarc.xml");
    }

    public void Dispose()
    {
      Medulla.PersistentEnvarcFileName = mOldEnvarc;
      // A folder that cannot be deleted is left behind instead of failing the test.
      try { Directory.Delete(mFolder, true); } catch (IOException) { }
    }

    static Type ProgramType
    {
      // Program is looked up by name in the application's assembly. Both the test on Main and the
      // test on ForensicMode go through this property.
      get { return typeof(FormProdrenalin).Assembly.GetType("ProdrenalinApplication.Program"); }
    }

    [Fact]
    public void TheProgramStartsIntoItsMainWindowAndSavesItsSettingsWhenItCloses()
    {
      // Names of the parts found on the main window, in the order the checks below add them. The
      // whole sequence is compared at the end, so order matters.
      var seen = new List<string>();
      var messages = new List<string>();
      string title = null;
      // Runs each time the message loop goes idle while Main runs. Main does not return until the
      // window is closed, so this handler is where the test looks at the window and closes it.
      EventHandler idle = (s, e) =>
      {
        Form[] open = Application.OpenForms.Cast<Form>().ToArray();
        // Message boxes shown during start are answered No, and their captions are collected so
        // the count can be checked afterwards.
        foreach (Form f in open.Where(o => o.Modal && o.Visible))
        {
          messages.Add(f.Text);
          f.DialogResult = DialogResult.No;              // the user answers the message
        }
        Form main = open.FirstOrDefault(o => o is FormProdrenalin && o.Visible);
        // title == null makes the inspection and the close happen only once. Waiting until no
        // modal form is open keeps the window from being closed under an open message.
        if (main != null && title == null && !open.Any(o => o.Modal))
        {
          title = main.Text;
          KryptonRibbon ribbon = Field<KryptonRibbon>(main, "kryptonRibbon");
          seen.AddRange(ribbon.RibbonTabs.Cast<KryptonRibbonTab>().Select(t => "tab " + t.Text));
          Control viewer = Field<Control>(main, "frameView");
          if (viewer.Visible && viewer.Width > 0 && viewer.Height > 0)
            seen.Add("viewer");
          foreach (string page in new[] { "sourceMediaBinPage", "targetMediaBinPage", "settingsMediaPage", "infoMediaPage", "kryptonPage8" })
          {
            KryptonPage p = Field<KryptonPage>(main, page);
            // A page counts as shown when it is docked somewhere, that is, when it has a parent
            // control.
            if (p.Parent != null)
              seen.Add("page " + p.Text);
          }
          if (Field<Control>(main, "timeRuler").Visible)
            seen.Add("time line");
          // BeginInvoke runs Close only after this idle handler has returned. Closing the main
          // window lets Main return.
          main.BeginInvoke(new Action(main.Close));      // the user closes the main window
        }
      };
      Application.Idle += idle;
      try
      {
        // Main is found among the non-public statics and is invoked with no target and no
        // arguments.
        ProgramType.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
      }
      finally
      {
        // Removed in finally, so a failing start does not leave the handler attached for later
        // tests.
        Application.Idle -= idle;
      }

      // a new project, unmodified; the one message is the engine's no-GPU notice
      Assert.Equal(FormAbout.AssemblyProduct, title);
      Assert.Equal(1, messages.Count);
      // the texts of the culture the test runs in (the marked table without a language)
      Assert.Equal(new[] { "tab " + Localize.Ribbon_Start_32A47C07C8954B778F499E331D8CC44B, "tab " + Localize.Ribbon_Export_EE10F5E582424723B7394877C93C7366, "viewer",
        "page " + Localize.Standard_SourceMedia_C29D1A5AACA34F088AAAE66367DCFD30, "page " + Localize.Standard_TargetMedia_3A3537D76BD54BD591614CBB0B7617F8,
        "page " + Localize.Standard_Effects_AD78B756754F41FEAAAF8EDBECBE3ADC, "page " + Localize.Standard_Information_48E4A228109549079B216C24235CDBCB,
        "page " + Localize.Standard_Presets_F8BF455BCDED4B7A925DF6C37B4186E7, "time line" }, seen);
      // Program.Main's save and cleanup wrote the stored settings, with the export's among them
      Assert.Contains("8b1e0a61-7c2d-4e59-9d0c-3a52b8f1c401", File.ReadAllText(Medulla.PersistentEnvarcFileName).ToLowerInvariant());
    }

    [Fact]
    public void TheForensicBuildNamesItsWindowProjectsAndTryoutExports()
    {
      // A static field of Program. It is set before the form is constructed so that the form reads
      // the forensic value when it builds its names.
      FieldInfo forensic = ProgramType.GetField("ForensicMode");
      string title = FormAbout.AssemblyTitle, product = FormAbout.AssemblyProduct;
      try
      {
        forensic.SetValue(null, true);
        using (var form = new FormProdrenalin())
        {
          Assert.Equal("Fabrikam Forensic", Field<string>(form, "AppTitle"));
          Assert.Equal("forensic", Field<MediaTranscodeServiceComponent>(form, "mediaAnalyseTranscodeService").TryoutFileNameExtension);
          Assert.EndsWith("|*.forensic", Field<melveLia.pProject.ProjectManagerComponent>(form, "projectManager").ProjectFileDialogFilter);
        }
      }
      finally
      {
        // Restores the flag and the about-box title and product, which the forensic form may have
        // changed, so later tests see the normal build.
        forensic.SetValue(null, false);
        FormAbout.AssemblyTitle = title;
        FormAbout.AssemblyProduct = product;
      }
    }

    [Fact]
    public void TheAnalyseWindowShowsTheFramesTheAnalysisReachesAndLetsThemGoAfterwards()
    {
      string path = Path.Combine(mFolder, "clip.mp4");
      // A one-second 160x120 clip at 25 fps, which is 25 frames. 160x120 is 4:3, and the preview
      // check below relies on that. -y overwrites any existing file and -v error keeps ffmpeg
      // quiet.
      var psi = new ProcessStartInfo("ffmpeg", "-v error -y -f lavfi -i testsrc=size=160x120:rate=25:duration=1 -pix_fmt yuv420p \"" + path + "\"") { UseShellExecute = false };
      using (var p = Process.Start(psi))
        p.WaitForExit();
      using (var service = new MercalliMediaServiceComponent())
      {
        var clips = new MediaClipCollection();
        clips.Add(new MediaClip(path));
        service.SourceClips = clips;
        object media;
        // The clip must open; otherwise the service has no media to analyse.
        Assert.True(MedullaMedia.TryOpenMedia(out media, path, Guid.Empty, null));
        service.Media = SuperMedia.FromMedia(media);
        service.TriggerPropertyChangedTimer();

        // what FormAnalyze's preview and CMOS map views (AnalyzeViewFrameControl) read on the events
        var preview = new List<System.Drawing.Size>();
        int maps = 0;
        service.AnalyzingPreviewFrameChanged += (s, e) =>
        {
          // The requested 300x200 box is 3:2. A stretched picture would give a ratio of 1.5, while
          // a picture that keeps the clip's shape gives 1.33, for example 266x200.
          ISuperVidFrame frame = service.GetAnalyzingPreviewFrame(new System.Drawing.Size(300, 200));
          if (frame != null)
            using (var picture = frame.CreateBitmap(MedullaMedia.DeinterlaceModeType.None))
              preview.Add(picture.Size);
        };
        // Counts the info maps that were available when their event fired. The count is expected
        // to match the previews one for one.
        service.AnalyzingInfoFrameChanged += (s, e) => { if (service.GetAnalyzingInfoFrame(new System.Drawing.Size(300, 200)) != null) maps++; };
        // The events fire and both lists fill before this call returns, because the asserts follow
        // right after it with no pumping.
        service.PerformAnalysis();

        Assert.NotEmpty(preview);
        Assert.All(preview, size => Assert.Equal(4.0 / 3, (double)size.Width / size.Height, 2));
        Assert.Equal(preview.Count, maps);
        // Once the analysis is over, both getters return null because the frames are released.
        Assert.Null(service.GetAnalyzingPreviewFrame(new System.Drawing.Size(300, 200)));
        Assert.Null(service.GetAnalyzingInfoFrame(new System.Drawing.Size(300, 200)));
      }
    }

    // A shaking 400x300 clip (testsrc cropped at offsets that jump from frame to frame) and a calm 320x240 one.
    string[] MakeShakingAndCalmClips()
    {
      string[] paths = { Path.Combine(mFolder, "shaking.mp4"), Path.Combine(mFolder, "calm.mp4") };
      // The crop window moves every frame. x = 40+trunc(12·sin(1.7n)) stays in 28..52 and y =
      // 30+trunc(9·sin(2.3n+1)) stays in 21..39, so the 400x300 crop always fits inside 480x360.
      // Frame 0 is cropped at (40,37) and frame 1 at (51,29).
      string[] args = { "testsrc=size=480x360:rate=25:duration=1 -vf \"crop=400:300:'40+trunc(12*sin(n*1.7))':'30+trunc(9*sin(n*2.3+1))'\"",
        "testsrc=size=320x240:rate=25:duration=1" };
      // Both clips are one second long at 25 fps, in yuv420p.
      for (int i = 0; i < 2; i++)
        using (var p = Process.Start(new ProcessStartInfo("ffmpeg", "-v error -y -f lavfi -i " + args[i] + " -pix_fmt yuv420p \"" + paths[i] + "\"") { UseShellExecute = false }))
          p.WaitForExit();
      return paths;
    }

    // Every fourth pixel of every fourth row of a media's frame.
    static string Picture(ISuperMedia media, double seconds)
    {
      // Callers pass 0.4 s, which at 25 fps is frame 10.
      ISuperVidFrame frame = media.GetVideoFrame(seconds);
      using (System.Drawing.Bitmap picture = frame.CreateBitmap(MedullaMedia.DeinterlaceModeType.None))
      {
        frame.Close();
        var pixels = new System.Text.StringBuilder();
        // Sampling every fourth pixel of every fourth row keeps the string small: a 400x300 frame
        // gives 100×75 = 7500 values. A picture shifted by a few pixels still changes many of
        // them.
        for (int y = 0; y < picture.Height; y += 4)
          for (int x = 0; x < picture.Width; x += 4)
            pixels.Append(picture.GetPixel(x, y).ToArgb()).Append(' ');
        return pixels.ToString();
      }
    }

    // The main window with both clips imported, showing the shaking one, analysed as FormAnalyze
    // does it ("Click here to analyze the video").
    FormProdrenalin FormShowingTheAnalysedShakingClip()
    {
      var form = new FormProdrenalin();
      // Imports both clips. The bin's caret is left on the shaking clip, which the callers treat
      // as the clip being shown.
      Field<RibbonMediaTranscodeUIGrearComponent>(form, "ribbonMediaTranscodeUIGrear").ImportMedia(MakeShakingAndCalmClips());
      // Analyses the clip that is shown, which is the shaking one.
      Field<MercalliMediaServiceComponent>(form, "mercalliMediaService").PerformAnalysis();
      return form;
    }

    [Fact]
    public void AnAnalysedClipComesBackAnalysedWhenTheUserShowsItAgain()
    {
      using (FormProdrenalin form = FormShowingTheAnalysedShakingClip())
      {
        var service = Field<MercalliMediaServiceComponent>(form, "mercalliMediaService");
        MediaBinComponent bin = Field<MediaBinComponent>(form, "sourceMediaBin");
        // Kept so the test can show the analysed clip again later.
        MediaClip shaking = bin.CaretClip;
        bin.CaretClip = bin.BinClips[1];                // the user clicks the calm clip in the bin
        // UpdateProperties follows each caret change so the service takes up the clip now shown.
        // The calm clip was never analysed, so it needs analysis.
        service.UpdateProperties();
        Assert.True(service.AnalysisRequired);

        bin.CaretClip = shaking;                        // and the shaking one again
        service.UpdateProperties();
        Assert.False(service.AnalysisRequired);
        // The service holds the very unit the project keeps for the shaking clip, so the earlier
        // analysis is reused.
        Assert.Same(Field<MercalliProjectServiceComponent>(form, "mercalliProjectService").MercalliUnitFor(shaking), service.MercalliUnit);
      }
    }

    [Fact]
    public void TheProjectKeepsTheAnalysisOfAClipThatIsNotChecked()
    {
      using (FormProdrenalin form = FormShowingTheAnalysedShakingClip())
      {
        var manager = Field<melveLia.pProject.ProjectManagerComponent>(form, "projectManager");
        MediaBinComponent bin = Field<MediaBinComponent>(form, "sourceMediaBin");
        // The shown clip is not checked, so this test proves that saving keeps the analysis of
        // unchecked clips too.
        Assert.False(bin.CaretClip.Selected);
        string file = Path.Combine(mFolder, "analysed.prodrenalin");
        manager.SaveProject(file);
        manager.CloseProject();
        // Saving, closing and loading again makes the result come from the project file rather
        // than from memory.
        manager.LoadProject(file, true);

        var projects = Field<MercalliProjectServiceComponent>(form, "mercalliProjectService");
        // BinClips[0] is the analysed shaking clip and BinClips[1] is the calm clip, which was
        // never analysed.
        Assert.False(projects.AnalysisRequired(bin.BinClips[0], MercalliAnalyzeRangeMode.ClipRange));
        Assert.True(projects.AnalysisRequired(bin.BinClips[1], MercalliAnalyzeRangeMode.ClipRange));
      }
    }

    [Fact]
    public void AnalyzeAllMediaAnalysesTheCheckedClipsWithoutAnError()
    {
      string[] paths = MakeShakingAndCalmClips();
      using (var form = new FormProdrenalin())
      {
        var analyse = Field<MediaTranscodeServiceComponent>(form, "mediaAnalyseTranscodeService");
        var projects = Field<MercalliProjectServiceComponent>(form, "mercalliProjectService");
        MediaClip[] clips = Field<RibbonMediaTranscodeUIGrearComponent>(form, "ribbonMediaTranscodeUIGrear").ImportMedia(paths);
        // Checking a clip in the bin sets Selected.
        foreach (MediaClip clip in clips)
          clip.Selected = true;
        // Calls the ribbon button's private click handler the way a click would, with a null
        // sender.
        form.GetType().GetMethod("analyseAllRibbonGroupButton_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
        // Pumps the message loop for up to two minutes until the analysis job leaves Processing.
        PumpUntil(() => analyse.CurrentStatus != MediaTranscodeServiceComponent.ProcessStatus.Processing, 120000);

        // If the job ended in any other state, ErrorText becomes the failure message.
        Assert.True(analyse.CurrentStatus == MediaTranscodeServiceComponent.ProcessStatus.Finished, analyse.ErrorText);
        Assert.All(clips, clip => Assert.False(projects.AnalysisRequired(clip, MercalliAnalyzeRangeMode.ClipRange)));
        // The clip being shown needs no analysis afterwards either.
        Assert.False(Field<MercalliMediaServiceComponent>(form, "mercalliMediaService").AnalysisRequired);
      }
    }

    [Fact]
    public void TheStabilizationSwitchShowsTheFrameUnmovedWhenOffAndStabilisedWhenOn()
    {
      using (FormProdrenalin form = FormShowingTheAnalysedShakingClip())
      {
        var service = Field<MercalliMediaServiceComponent>(form, "mercalliMediaService");
        Assert.False(service.CameraSmoothEnabled);     // the switch as the main window starts
        // With the switch off, the target's samples at 0.4 s equal the source's exactly.
        Assert.Equal(Picture(service.Media, 0.4), Picture(service.ObtainTargetMedia(), 0.4));

        service.SetCameraSmoothEnabled(true);           // what the switch does when clicked
        // With the switch on, the analysed motion moves the picture, so the samples differ.
        Assert.NotEqual(Picture(service.Media, 0.4), Picture(service.ObtainTargetMedia(), 0.4));
      }
    }

    [Fact]
    public void TheExportStabilisesEveryCheckedClipWhileTheSwitchIsOnNotOnlyTheShownOne()
    {
      string[] paths = MakeShakingAndCalmClips();
      // A second copy of the shaking clip. Both exports then need stabilising, and both can be
      // compared with the same source frames.
      string copy = Path.Combine(mFolder, "shaking2.mp4");
      File.Copy(paths[0], copy);
      using (var form = new FormProdrenalin())
      {
        var service = Field<MercalliMediaServiceComponent>(form, "mercalliMediaService");
        var transcode = Field<MediaTranscodeServiceComponent>(form, "mediaTranscodeService");
        var gear = Field<RibbonMediaTranscodeUIGrearComponent>(form, "ribbonMediaTranscodeUIGrear");
        MediaBinComponent bin = Field<MediaBinComponent>(form, "sourceMediaBin");
        MediaClip[] clips = gear.ImportMedia(new[] { paths[0], copy });
        foreach (MediaClip clip in clips)
        {
          clip.Selected = true;
          bin.CaretClip = clip;                         // the user shows the first clip, then the second
          // Each clip is shown once, and the service takes it up before the next one is shown.
          service.UpdateProperties();
        }
        // Switched on only after the second clip is shown, so the first clip is not the shown one.
        // The export must still stabilise it.
        service.SetCameraSmoothEnabled(true);
        Assert.True(gear.StartExport());
        // Pumps the message loop for up to five minutes until the export leaves Processing.
        PumpUntil(() => transcode.CurrentStatus != MediaTranscodeServiceComponent.ProcessStatus.Processing, 300000);
        Assert.True(transcode.CurrentStatus == MediaTranscodeServiceComponent.ProcessStatus.Finished, transcode.ErrorText);
        // Closes the windows the export opened, so they do not stay open into later tests.
        foreach (FormExportedMedia shown in Application.OpenForms.OfType<FormExportedMedia>().ToArray())
          shown.Close();
      }
      // both exports are moved away from the source frames (a re-encoded unmoved frame stays above 30 dB)
      Assert.All(new[] { "shaking", "shaking2" }, name => Assert.InRange(Psnr(paths[0], Path.Combine(mFolder, name + "_Prodrenalin.tryout.mp4")), 0, 25));
    }

    // ffmpeg's mean PSNR of a video against another of the same size.
    static double Psnr(string source, string result)
    {
      // -lavfi psnr compares the two inputs frame by frame and -f null - throws the output away.
      // The summary is written to stderr at info level, which is why the test uses -v info and
      // redirects stderr.
      var psi = new ProcessStartInfo("ffmpeg", "-v info -i \"" + source + "\" -i \"" + result + "\" -lavfi psnr -f null -")
      { UseShellExecute = false, RedirectStandardError = true };
      using (var p = Process.Start(psi))
      {
        // Stderr is read to the end before WaitForExit, so ffmpeg cannot stall on a full pipe
        // while the test waits.
        string log = p.StandardError.ReadToEnd();
        p.WaitForExit();
        // Takes the text after the last "average:" (8 characters long) up to the next space. For
        // example, "average:27.31 min:…" gives 27.31.
        string average = log.Substring(log.LastIndexOf("average:") + 8).Split(' ')[0];
        // Invariant culture, because ffmpeg writes a dot as the decimal separator.
        return double.Parse(average, System.Globalization.CultureInfo.InvariantCulture);
      }
    }

    [Fact]
    public void TheBorderModeButtonShowsTheModeANewClipInheritsAndTheOneSetLater()
    {
      using (var service = new MercalliMediaServiceComponent())
      using (var group = new GroupOptionBorderModeControl())
      {
        group.Service = service;                         // refreshes its border mode button
        // The drop button is a private field inside the border mode control. Its ExtraText shows
        // the name of the current mode.
        var button = Field<ComponentFactory.Krypton.Toolkit.KryptonDropButton>(Field<OptionMenuButtonControl>(group, "borderModeButton"), "button");
        // A new service starts with Suppress, the mode a new clip inherits.
        Assert.Equal(BorderMode.Suppress, service.Border);
        Assert.Equal(melveLia.MercalliUI.Localize.Combobox_Suppress_74EC8FFB5F6F41C394043E6B3886E714, button.Values.ExtraText);

        // Setting Raw through the service updates the button without assigning Service again. Raw
        // is shown under the forensic-view text.
        service.SetBorder(BorderMode.Raw);
        Assert.Equal(melveLia.MercalliUI.Localize.Combobox_ForensicView_3FAA28C44B574B5595422CEE228F65D5, button.Values.ExtraText);
      }
    }
  }
}
