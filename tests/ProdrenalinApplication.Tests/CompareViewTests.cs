/*
 * Checks what the stabilisation service shows of an analysed clip. Each test makes a short shaking
 * clip with ffmpeg in its own temporary folder and analyses it through AnalysedService. It then
 * reads frames of the service's target media with Frame and measures them with Diff and Spread.
 * The view-mode test switches split-screen modes and a quarter-turn rotation, checking which
 * regions copy the source or the result exactly. The colour test drives the enhancer, a contrast
 * slider bound to the service's editor and the white point. The print-preview test wires plain
 * media components instead, catches the modal preview with a timer and inspects the copied page.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.KryptonEx;
using melveLia.MedullaClr.MediaClr.Service;
using Xunit;

using static ProdrenalinApplication.Tests.TestSetup;

namespace ProdrenalinApplication.Tests
{
  /// <summary>
  /// What the viewer shows of a clip after its analysis (the stabilisation service's target
  /// media, DeshakeViewFrameControl's media): source and result side by side, turned, and coloured
  /// by the colour enhancer and the effect sliders.
  /// </summary>
  public class CompareViewTests : IDisposable
  {
    /// <summary>
    /// The clip's pixel size as MakeClip crops it; Frame, Diff and Spread index packed byte arrays
    /// with these, so they must agree with the crop.
    /// </summary>
    const int Width = 160, Height = 120;
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own folder, and Dispose
    /// removes it.
    /// </summary>
    readonly string mFolder;

    public CompareViewTests()
    {
      // The "N" format gives 32 hex digits without dashes, so folders of concurrent runs do not
      // collide.
      mFolder = Path.Combine(Path.GetTempPath(), "CompareViewTests_" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(mFolder);
    }

    public void Dispose()
    {
      // Only IOException is swallowed, so a file still held open does not fail the test at
      // teardown; other exceptions still surface.
      try { Directory.Delete(mFolder, true); } catch (IOException) { }
    }

    // A dull, shaking clip: a grey texture (values about 90..160) with a dark bar at the top,
    // cropped at moving offsets.
    string MakeClip()
    {
      // Both tests that call MakeClip use this name, but each has its own folder.
      string clip = Path.Combine(mFolder, "dull.mp4");
      // The first run renders one 320x240 still, p.png. Noise and blur give the analysis texture
      // to track, and drawbox fills the top 90 rows.
      var psi = new ProcessStartInfo("ffmpeg", "-v error -nostdin -y -f lavfi -i \"color=c=0x7c7c7c:s=320x240,noise=alls=40:allf=u,gblur=sigma=2,"
        + "drawbox=x=0:y=0:w=320:h=90:color=0x5a5a5a:t=fill\" -frames:v 1 " + Path.Combine(mFolder, "p.png")) { UseShellExecute = false };
      // The exit code is asserted so that a missing or failing ffmpeg stops the test here rather
      // than at opening the media.
      using (var p = Process.Start(psi)) { p.WaitForExit(); Assert.Equal(0, p.ExitCode); }
      // The second run loops the still and crops a Width x Height window whose offset swings with
      // the frame number n. For n = 0, x is 60 and y is 40 + trunc(8 sin 1) = 46. The window stays
      // inside the still, since x + 160 is at most 230. The output is 20 frames at 25 fps with a
      // low crf.
      psi = new ProcessStartInfo("ffmpeg", "-v error -nostdin -y -loop 1 -framerate 25 -i " + Path.Combine(mFolder, "p.png")
        + " -vf \"crop=" + Width + ":" + Height + ":'60+trunc(10*sin(n*1.7))':'40+trunc(8*sin(n*2.3+1))',format=yuv420p\" -frames:v 20 -c:v libx264 -crf 8 " + clip) { UseShellExecute = false };
      using (var p = Process.Start(psi)) { p.WaitForExit(); Assert.Equal(0, p.ExitCode); }
      return clip;
    }

    /// <summary>
    /// Gives the service one clip both as its source collection and as opened media, turns camera
    /// smoothing on and analyses it, so that its target media differs from the source.
    /// </summary>
    static MercalliMediaServiceComponent AnalysedService(string path, out ISuperMedia source)
    {
      var service = new MercalliMediaServiceComponent();
      var clips = new MediaClipCollection();
      clips.Add(new MediaClip(path));
      service.SourceClips = clips;
      object media;
      // The assertion makes a clip that cannot be opened fail here instead of as a null later.
      Assert.True(MedullaMedia.TryOpenMedia(out media, path, Guid.Empty, null));
      // The source is handed back through out so that tests can compare the unstabilised frames
      // with what the service shows.
      source = SuperMedia.FromMedia(media);
      service.Media = source;
      service.SetCameraSmoothEnabled(true);              // the Stabilization switch on
      service.PerformAnalysis();
      return service;
    }

    // The BGRA bytes of frame n of a media.
    static byte[] Frame(ISuperMedia media, int n)
    {
      // At 25 fps the time n / 25.0 selects frame n; for example, n = 9 asks for 0.36 s.
      ISuperVidFrame frame = media.GetVideoFrame(n / 25.0);
      using (Bitmap picture = frame.CreateBitmap(MedullaMedia.DeinterlaceModeType.None))
      {
        frame.Close();
        // Locking as Format32bppArgb lays each pixel out as B, G, R, A in memory, so offset +1 is
        // green and +2 is red, as Diff, Spread and the white-balance check assume.
        BitmapData data = picture.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
        // Rows are copied one at a time because Stride may exceed Width * 4. The result is packed
        // with exactly Width * 4 bytes per row.
        var bytes = new byte[Width * Height * 4];
        for (int y = 0; y < Height; y++)
          System.Runtime.InteropServices.Marshal.Copy(data.Scan0 + y * data.Stride, bytes, y * Width * 4, Width * 4);
        picture.UnlockBits(data);
        return bytes;
      }
    }

    // Mean absolute difference of the green channel inside a rectangle of two frames.
    static double Diff(byte[] a, byte[] b, Rectangle r)
    {
      // Sums the green differences over the rectangle and divides by its area, so 0 means the
      // rectangle is identical in green.
      double sum = 0;
      for (int y = r.Top; y < r.Bottom; y++)
        for (int x = r.Left; x < r.Right; x++)
          sum += Math.Abs(a[(y * Width + x) * 4 + 1] - b[(y * Width + x) * 4 + 1]);
      return sum / (r.Width * r.Height);
    }

    // The range of the middle 90 % of green values, away from the border the stabilisation uncovers.
    static double Spread(byte[] f)
    {
      // Keeps pixels at least 25 columns and 20 rows from every edge, that is columns 25..134 and
      // rows 20..99. This gives 110 * 80 = 8800 sorted values.
      var g = Enumerable.Range(0, Width * Height).Where(i => i % Width >= 25 && i % Width < Width - 25 && i / Width >= 20 && i / Width < Height - 20)
        .Select(i => (double)f[i * 4 + 1]).OrderBy(v => v).ToArray();
      // The spread is the 95th percentile minus the 5th. With 8800 values these are indices 8360
      // and 440.
      return g[g.Length * 95 / 100] - g[g.Length * 5 / 100];
    }

    [Fact]
    public void TheViewModesShowSourceResultBothSplitAndTheTurnedResult()
    {
      ISuperMedia source;
      using (MercalliMediaServiceComponent service = AnalysedService(MakeClip(), out source))
      {
        // The target media is read again after each setting, because the service's settings change
        // what its frames show.
        ISuperMedia shown = service.ObtainTargetMedia();
        const int n = 9;
        // The result is taken before any split mode is set and serves as the reference for the
        // stabilised picture.
        byte[] src = Frame(source, n), result = Frame(shown, n);
        var all = new Rectangle(0, 0, Width, Height);
        // Unless the stabilised frame differs from the source, the region checks below could not
        // tell the two apart.
        Assert.True(Diff(src, result, all) > 3, "the result is moved against the source");

        // the view-mode buttons (splitscreenRibbonButton_Click) hand their Tag to the service
        service.SetSplitscreenMode(MediaParam.MediaSplitscreenValue_OnlySource);
        // Only-source mode must reproduce the source exactly in green.
        Assert.Equal(0, Diff(src, Frame(shown, n), all));

        service.SetSplitscreenMode(MediaParam.MediaSplitscreenValue_LeftToRight);
        byte[] split = Frame(shown, n);
        // Left-to-right split: columns 0..79 come from the source and columns 80..159 from the
        // result.
        Assert.Equal(0, Diff(src, split, new Rectangle(0, 0, Width / 2, Height)));
        Assert.Equal(0, Diff(result, split, new Rectangle(Width / 2, 0, Width / 2, Height)));

        service.SetSplitscreenMode(MediaParam.MediaSplitscreenValue_TopToBottom);
        split = Frame(shown, n);
        // Top-to-bottom split: rows 0..59 come from the source and rows 60..119 from the result.
        Assert.Equal(0, Diff(src, split, new Rectangle(0, 0, Width, Height / 2)));
        Assert.Equal(0, Diff(result, split, new Rectangle(0, Height / 2, Width, Height / 2)));

        // view90RotRight: the result turns a quarter clockwise about its centre, view90RotLeft turns it back
        service.SetSplitscreenMode(MediaParam.MediaSplitscreenValue_OnlyTarget);
        // The rotation is π/2 radians, applied in only-target mode so that the whole frame is the
        // turned result.
        service.AddZAxisRotationOffset((float)(Math.PI / 2), true);
        byte[] turned = Frame(shown, n);
        // Samples a middle square on a 7-pixel grid, x 50..106 and y 30..86, so every mapped
        // source point also lies inside the frame.
        for (int y = 30; y < 90; y += 7)
          for (int x = 50; x < 110; x += 7)
          {
            // target (x, y) shows the result at (cx + dy, cy - dx)
            int sx = (int)Math.Round(79.5 + (y - 59.5)), sy = (int)Math.Round(59.5 - (x - 79.5));
            // Exact equality is required, so the turned frame must carry the result's pixels over
            // one to one.
            Assert.Equal(result[(sy * Width + sx) * 4 + 1], turned[(y * Width + x) * 4 + 1]);
          }
        service.AddZAxisRotationOffset(-(float)(Math.PI / 2), true);
        // The opposite offset cancels the turn, and the whole frame matches the result again.
        Assert.Equal(0, Diff(result, Frame(shown, n), all));
      }
    }

    [Fact]
    public void TheColourEnhancerAndTheEffectSlidersColourTheResult()
    {
      ISuperMedia source;
      using (MercalliMediaServiceComponent service = AnalysedService(MakeClip(), out source))
      using (var slider = new InstantKeyframeSliderControl())
      {
        ISuperMedia shown = service.ObtainTargetMedia();
        const int n = 5;
        // The unenhanced frame, the baseline for every spread and colour comparison below.
        byte[] plain = Frame(shown, n);

        // enhancerStdRibbonGroupButton_Click: the dull picture is stretched; Deactivate becomes possible
        service.SetColorEnhancer(ColorEnhancerMode.Standard);
        // Run before ColorEnhancerEnabled is read, so the flag reflects the mode just set.
        service.TriggerPropertyChangedTimer();
        Assert.True(service.ColorEnhancerEnabled);
        double standard = Spread(Frame(shown, n));
        // Standard mode must widen the green spread by more than 40 %; the message reports both
        // values on failure.
        Assert.True(standard > Spread(plain) * 1.4, standard + " against " + Spread(plain));
        service.SetColorEnhancer(ColorEnhancerMode.Strong);
        Assert.True(Spread(Frame(shown, n)) > standard);
        service.SetColorEnhancer(ColorEnhancerMode.Disable);
        service.TriggerPropertyChangedTimer();
        Assert.False(service.ColorEnhancerEnabled);
        // After Disable, the frame must be identical in green to the baseline again.
        Assert.Equal(0, Diff(plain, Frame(shown, n), new Rectangle(0, 0, Width, Height)));

        // EffectSettingsControl binds its contrast slider to the service's editor; the user types 100
        slider.BeginInit();
        slider.NumericMinimum = -100;
        slider.NumericMaximum = 200;
        slider.EndInit();
        slider.InstantEditorService = service.ImageContrast_Editor;
        // The NumericUpDown is a private field of the slider, reached through TestSetup's Field;
        // setting its Value acts as typing.
        var number = Field<System.Windows.Forms.NumericUpDown>(slider, "numericUpDown");
        number.Value = 100;
        // The typed 100 reaches the editor as 1f, so the editor holds the slider value divided by
        // 100.
        Assert.Equal(1f, service.ImageContrast_Editor.GetFLOAT32());
        double contrasted = Spread(Frame(shown, n));
        // A contrast of 1 must roughly double the spread, to between 1.8 and 2.2 times the
        // baseline.
        Assert.True(contrasted > Spread(plain) * 1.8 && contrasted < Spread(plain) * 2.2, contrasted + " against " + Spread(plain));
        // The slider goes back to 0 before the white point is changed.
        number.Value = 0;

        // the white balance colour tone writes its colour: a reddish white point turns the grey picture blue-green
        new RGBA32f(1f, 0.8f, 0.8f, 1f).WriteTo(service.ImageWhitePoint_Editor);
        byte[] balanced = Frame(shown, n);
        // The byte offset of the centre pixel: (60 * 160 + 80) * 4 = 38720. Adding 2 reads red and
        // adding 1 reads green.
        int centre = (Height / 2 * Width + Width / 2) * 4;
        Assert.True(balanced[centre + 2] < plain[centre + 2] && balanced[centre + 1] > plain[centre + 1], "red " + balanced[centre + 2] + ", green " + balanced[centre + 1]);
      }
    }

    [Fact]
    public void ThePrintPreviewWithoutAPrinterShowsTheFrameUnderItsHeadLine()
    {
      string clip = Path.Combine(mFolder, "red.mp4");
      // A one-second, plain red clip of 160x120 for the print preview.
      var psi = new ProcessStartInfo("ffmpeg", "-v error -nostdin -y -f lavfi -i color=c=red:s=160x120:d=1 -pix_fmt yuv420p " + clip) { UseShellExecute = false };
      using (var p = Process.Start(psi)) { p.WaitForExit(); Assert.Equal(0, p.ExitCode); }
      using (var service = new MediaServiceComponent())
      using (var property = new MediaPropertyComponent())
      using (var bin = new MediaBinComponent())
      using (var print = new MediaPrintComponent())
      using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
      {
        // The property follows the service, and the bin opens media into that service through the
        // property; print reads its frame from both.
        property.MediaService = service;
        bin.CaretMediaService = service;
        bin.CaretMediaProperty = property;
        bin.AddMedia(clip);
        print.MediaProperty = property;
        print.MediaBin = bin;
        Bitmap page = null;
        // ShowPreviewDialog blocks in a modal loop. A WinForms timer ticks on that loop's
        // messages, so this handler is the only code that can act on the preview.
        timer.Tick += (s, e) =>
        {
          // the preview window: copy its page and close it
          var shown = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().LastOrDefault(f => f.Modal);
          // Until a modal form exists, the handler returns and the timer keeps ticking.
          if (shown == null)
            return;
          // Stopped first so that a later tick cannot close some other form.
          timer.Stop();
          var box = shown.Controls.OfType<System.Windows.Forms.PictureBox>().FirstOrDefault();
          if (box != null)
            page = new Bitmap(box.Image);
          // Closing ends the modal loop, so ShowPreviewDialog returns to the assertions.
          shown.Close();
        };
        timer.Start();
        print.ShowPreviewDialog();                       // printPreviewContextMenuItem_Click
        Assert.NotNull(page);
        using (page)
        {
          Assert.Equal(Color.White.ToArgb(), page.GetPixel(30, 30).ToArgb());   // the margin
          Color middle = page.GetPixel(page.Width / 2, 126 + 235);
          // The pixel below the head line must be strongly red, since it comes from the clip's
          // frame.
          Assert.True(middle.R > 200 && middle.G < 60 && middle.B < 60, middle.ToString());
          // the head line above the frame names the clip
          bool text = false;
          // Scans x 100..399 and y 100..119 for any pixel with red below 100, that is, dark text
          // on the white page. Both loops stop at the first hit.
          for (int x = 100; x < 400 && !text; x++)
            for (int y = 100; y < 120 && !text; y++)
              text = page.GetPixel(x, y).R < 100;
          Assert.True(text);
        }
      }
    }
  }
}
