/*
 * Checks stabilisation on a clip whose shake is known exactly. ffmpeg draws one noisy grey texture
 * with a 16x16 white marker, then crops a 320x240 window from it at offsets that change every
 * frame. The analysis is compared frame by frame with those offsets. The marker's centre is then
 * tracked through the source, the shown result and the exported file; jitter, measured from that
 * centre, must drop to under a third. Other tests check that the analysis is saved with the
 * project and read back onto a clip with a new ID, and that an undecodable file ends the analysis
 * with an error naming it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pProject;
using Xunit;

namespace ProdrenalinApplication.Tests
{
  /// <summary>
  /// The stabilisation service (MercalliServiceClr) over a clip made with ffmpeg: a still texture with a white
  /// marker, cropped at offsets that shake by known amounts from frame to frame.
  /// </summary>
  public class StabilisationTests : IDisposable
  {
    /// <summary>
    /// Frame count and crop size shared by the clip maker and the checks; the marker's top-left
    /// corner sits at (300, 220) in the 640x480 texture.
    /// </summary>
    const int Frames = 40, Width = 320, Height = 240, MarkerX = 300, MarkerY = 220;
    readonly string mFolder;

    public StabilisationTests()
    {
      mFolder = Path.Combine(Path.GetTempPath(), "StabilisationTests_" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(mFolder);
    }

    public void Dispose()
    {
      try { Directory.Delete(mFolder, true); } catch (IOException) { }
    }

    // The crop window of frame n (the same expressions ffmpeg evaluates).
    static int CropX(int n) { return 100 + (int)Math.Truncate(12 * Math.Sin(n * 1.7)); }
    /// <summary>
    /// Math.Truncate rounds toward zero like ffmpeg's trunc. For example, CropX(1) = 100 + trunc(12
    /// × sin 1.7 ≈ 11.9) = 111, while CropX(0) = 100.
    /// </summary>
    static int CropY(int n) { return 80 + (int)Math.Truncate(9 * Math.Sin(n * 2.3 + 1)); }

    static byte[] RunFfmpeg(string args)
    {
      // -nostdin stops ffmpeg from reading the console. Standard output is captured so raw frames
      // can be piped back.
      var psi = new ProcessStartInfo("ffmpeg", "-v error -nostdin -y " + args) { UseShellExecute = false, RedirectStandardOutput = true };
      using (var p = Process.Start(psi))
      using (var output = new MemoryStream())
      {
        // The output is read to the end before WaitForExit: otherwise ffmpeg could block on a full
        // pipe and both processes would wait forever.
        p.StandardOutput.BaseStream.CopyTo(output);
        p.WaitForExit();
        Assert.Equal(0, p.ExitCode);
        return output.ToArray();
      }
    }

    string MakeShakyClip()
    {
      string pattern = Path.Combine(mFolder, "pattern.png");
      // Blurred noise gives the analysis texture to track. The window moves at most 12 px in x and
      // 9 px in y around (100, 80), so the marker always stays inside the 320x240 crop.
      RunFfmpeg("-f lavfi -i \"color=c=gray:s=640x480,noise=alls=90:allf=u,gblur=sigma=2,drawbox=x=" + MarkerX + ":y=" + MarkerY
        + ":w=16:h=16:color=white:t=fill\" -frames:v 1 " + pattern);
      string clip = Path.Combine(mFolder, "shaky.mp4");
      // A single image looped at 25 fps is cropped into 40 shaking frames; CRF 8 keeps the encode
      // close to lossless so the marker stays above the brightness threshold.
      RunFfmpeg("-loop 1 -framerate 25 -i " + pattern + " -vf \"crop=" + Width + ":" + Height
        + ":'100+trunc(12*sin(n*1.7))':'80+trunc(9*sin(n*2.3+1))',format=yuv420p\" -frames:v " + Frames
        + " -c:v libx264 -crf 8 " + clip);
      return clip;
    }

    // Centre of the white marker in every frame of a file, from ffmpeg's grey frames.
    double[][] MarkerCentres(string file)
    {
      // Decodes to 8-bit grey with one byte per pixel, so each frame is Width × Height bytes and
      // the frame count is the byte count divided by that.
      byte[] grey = RunFfmpeg("-i " + file + " -f rawvideo -pix_fmt gray -");
      int size = Width * Height;
      return Enumerable.Range(0, grey.Length / size).Select(f =>
      {
        double sx = 0, sy = 0, n = 0;
        for (int i = 0; i < size; i++)
          if (grey[f * size + i] > 230) { sx += i % Width; sy += i / Width; n++; }
        return new[] { sx / n, sy / n };
      }).ToArray();
    }

    // Centre of the white marker in a frame the service hands out.
    static double[] MarkerCentre(ISuperMedia media, int n)
    {
      // Frames are fetched by time in seconds, so frame n at 25 fps is n / 25.0.
      ISuperVidFrame frame = media.GetVideoFrame(n / 25.0);
      using (Bitmap picture = frame.CreateBitmap(MedullaMedia.DeinterlaceModeType.None))
      {
        frame.Close();
        var rect = new Rectangle(0, 0, picture.Width, picture.Height);
        // The bits are locked as 32-bit ARGB, which GDI+ stores as B, G, R, A bytes; offset 1 in
        // each pixel is the green channel.
        BitmapData data = picture.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
        var bytes = new byte[data.Stride * data.Height];
        System.Runtime.InteropServices.Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
        picture.UnlockBits(data);
        double sx = 0, sy = 0, count = 0;
        for (int y = 0; y < picture.Height; y++)
          for (int x = 0; x < picture.Width; x++)
            if (bytes[y * data.Stride + x * 4 + 1] > 230) { sx += x; sy += y; count++; }
        return new[] { sx / count, sy / count };
      }
    }

    static double Jitter(double[][] centres)
    {
      // mean distance of each centre from the mean of its neighbours
      double sum = 0;
      for (int i = 1; i < centres.Length - 1; i++)
        for (int k = 0; k < 2; k++)
          sum += Math.Abs(centres[i][k] - (centres[i - 1][k] + centres[i + 1][k]) / 2);
      // Both axes are summed per frame and divided by the number of interior frames. For centres x
      // = 0, 2, 0 with fixed y, the middle frame adds |2 − 0| = 2, so the jitter is 2.
      return sum / (centres.Length - 2);
    }

    [Fact]
    public void AnalysisFollowsTheMotionAndTheShownResultAndExportAreSteadier()
    {
      string path = MakeShakyClip();
      using (var service = new MercalliMediaServiceComponent())
      {
        var clip = new MediaClip(path);
        var clips = new MediaClipCollection();
        clips.Add(clip);
        service.SourceClips = clips;
        object media;
        Assert.True(MedullaMedia.TryOpenMedia(out media, path, Guid.Empty, null));
        service.Media = SuperMedia.FromMedia(media);
        service.SetCameraSmoothEnabled(true);  // the Stabilization switch on
        // Runs the pending settings change at once, so AnalysisRequired is up to date without
        // waiting for the timer.
        service.TriggerPropertyChangedTimer(); // what the service's timer does on its next tick
        Assert.True(service.AnalysisRequired);

        // what FormAnalyze does when the Analyze button opens it
        float lastProgress = -1;
        bool progressRose = true;
        // The flag stays true only if every reported progress value is at least the one before.
        service.AnalyzingProgressChanged += (s, e) => { progressRose &= service.AnalyzingProgress >= lastProgress; lastProgress = service.AnalyzingProgress; };
        service.PerformAnalysis();

        Assert.True(progressRose);
        Assert.Equal(1f, service.AnalyzingProgress);
        Assert.False(service.AnalysisRequired);
        Assert.Equal(Frames, service.GetAnalyzedFieldCount());
        for (int n = 1; n < Frames; n++)
        {
          AnalyzeFrameInfo info = service.GetAnalyzedRawMotionFrameInfo(n);
          // the picture moves against the crop window
          Assert.InRange(info.XTranslate, -(CropX(n) - CropX(n - 1)) - 0.75, -(CropX(n) - CropX(n - 1)) + 0.75);
          Assert.InRange(info.YTranslate, -(CropY(n) - CropY(n - 1)) - 0.75, -(CropY(n) - CropY(n - 1)) + 0.75);
        }

        // the result the viewer shows beside the source (DeshakeViewFrameControl's media)
        double[][] source = MarkerCentres(path);
        ISuperMedia result = service.ObtainTargetMedia();
        double[][] shown = Enumerable.Range(0, Frames).Select(n => MarkerCentre(result, n)).ToArray();
        // The message carries both jitter values so a failure shows by how much the check missed.
        Assert.True(Jitter(shown) < Jitter(source) / 3, "viewer jitter " + Jitter(shown) + " against " + Jitter(source));

        // the export the transcode service runs for the clip (the main form's CreateClipTranscoder)
        string stabilised = Path.Combine(mFolder, "stabilised.mp4");
        using (var transcoder = new MercalliClipTranscoder(clip, new MediaClip(stabilised), new MediaEncodeSettings(), false, null, null, service.GetCommonDisplayAttributs(), service.MercalliUnit, null))
        {
          // Each MoveNext encodes further until the transcoder reports it is done.
          while (transcoder.MoveNext()) { }
          Assert.Equal(1f, transcoder.Progress);
        }

        double[][] steady = MarkerCentres(stabilised);
        Assert.Equal(Frames, steady.Length);
        // CropX(7) = 100 + trunc(12 × sin 11.9 ≈ −7.4) = 93, so the marker's left edge is at 300 −
        // 93 = 207. Its 16 px box centres 7.5 px further in, which checks that source frame 7
        // matches the crop formula.
        Assert.InRange(source[7][0], MarkerX - CropX(7) + 7, MarkerX - CropX(7) + 8.5);
        Assert.True(Jitter(steady) < Jitter(source) / 3, "jitter " + Jitter(steady) + " against " + Jitter(source));
      }
    }

    [Fact]
    public void TheProjectFileKeepsTheAnalysisOfItsClipsAndANewProjectStartsWithout()
    {
      string path = MakeShakyClip();
      using (var manager = new ProjectManagerComponent())
      using (var projects = new MercalliProjectServiceComponent())
      using (var service = new MercalliMediaServiceComponent())
      {
        // as the main form's designer links them, and its CreateDefaultProject opens the first project
        service.ProjectService = projects;
        // The service and project service point at each other and at the manager, so opening a
        // project in the manager also changes the project service's current project.
        projects.MercalliMediaService = service;
        projects.ProjectManager = manager;
        manager.OpenProject(new MercalliProject());
        var clip = new MediaClip(path);
        var clips = new MediaClipCollection();
        clips.Add(clip);
        service.SourceClips = clips;
        // The analyse action records its result in the unit the project service keeps for this
        // clip.
        using (var action = new MercalliClipTranscoderAnalyzeAction(clip, null, projects.MercalliUnitFor(clip), MercalliAnalyzeRangeMode.ClipRange))
          while (action.MoveNext()) { }
        Assert.False(projects.AnalysisRequired(clip, MercalliAnalyzeRangeMode.ClipRange));

        // projectManager_ActionSaveProject writes the service's part after the bin's clips
        string file = Path.Combine(mFolder, "shaky.project");
        MedullaSerialization writer = MedullaSerialization.CreateBinaryWriter();
        service.SerializeMediaBinClips(writer);
        writer.CommitFinished();
        writer.SaveFile(file);

        // After the project is deleted and a new one opened, the new project has no analysis for
        // the clip.
        manager.DeleteProject();
        manager.OpenProject(new MercalliProject());
        Assert.Same(manager.CurrentProject, projects.CurrentProject);
        Assert.True(projects.AnalysisRequired(clip, MercalliAnalyzeRangeMode.ClipRange));

        // projectManager_ActionLoadProject: the bin read the clip under a new ID
        var loaded = new MediaClip(path);
        // The map links the saved clip's GID to the newly loaded clip, so the stored analysis is
        // attached to the new clip's ID.
        service.DeserializeMediaBinClips(MedullaSerialization.LoadBinaryFile(file), new Dictionary<Guid, MediaClip> { { clip.GID, loaded } });
        Assert.False(projects.AnalysisRequired(loaded, MercalliAnalyzeRangeMode.ClipRange));
      }
    }

    [Fact]
    public void AClipThatCannotBeDecodedEndsTheAnalysisWithItsError()
    {
      string path = Path.Combine(mFolder, "broken.mp4");
      // 4096 generated bytes that no decoder accepts as media.
      File.WriteAllBytes(path, Enumerable.Range(0, 4096).Select(i => (byte)(i * 7)).ToArray());
      var clip = new MediaClip(path);
      object unit = MercalliMediaServiceComponent.NewUnit();
      try
      {
        // the analyse step the main form attaches before a clip's export
        using (var action = new MercalliClipTranscoderAnalyzeAction(clip, null, unit, MercalliAnalyzeRangeMode.ClipRange))
        {
          // Assert.Throws demands exactly System.Exception, and the message names the file that
          // failed.
          Exception error = Assert.Throws<Exception>(() => action.MoveNext());
          Assert.Equal("Could not analyze frame: " + clip.FileName, error.Message);
        }
      }
      finally
      {
        // The unit is released in finally, so it is freed even when an assertion fails.
        melveLia.MedullaClr.Medulla.DisposeObject(unit);
      }
    }
  }
}
