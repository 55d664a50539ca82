/*
 * Each test fills its own temp folder with files from ffmpeg and checks what MedullaMedia and
 * SuperMedia report. Video and still images must open with the expected size, frame rate, duration
 * and decoded pixels; the pixels are compared with ffmpeg's own PNG of the same frame. Missing
 * files and text files must fail to open. The simple transcoder must write its cut range at the
 * requested size, read back through SuperMedia.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using melveLia.MedullaClr.MediaClr;
using Xunit;

namespace ProdrenalinApplication.Tests
{
  /// <summary>Media made by ffmpeg's test source in a temp folder, read and written through MedullaMedia.</summary>
  public class MediaEngineTests : IDisposable
  {
    /// <summary>
    /// A new GUID in the folder name keeps parallel test classes apart; Dispose ignores an
    /// IOException while deleting it.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "mediaengine-" + Guid.NewGuid().ToString("N"));

    public MediaEngineTests() { Directory.CreateDirectory(dir); }

    public void Dispose() { try { Directory.Delete(dir, true); } catch (IOException) { } }

    /// <summary>
    /// args is placed right after "-i", so it holds the lavfi source and any output options, and
    /// the quoted path comes last. Standard error is read to its end before WaitForExit so that a
    /// full pipe cannot stall ffmpeg, and its text becomes the assertion message on a nonzero exit.
    /// </summary>
    string Make(string name, string args)
    {
      string path = Path.Combine(dir, name);
      var p = Process.Start(new ProcessStartInfo("ffmpeg", "-v error -nostdin -y -f lavfi -i " + args + " \"" + path + "\"") { UseShellExecute = false, RedirectStandardError = true });
      string err = p.StandardError.ReadToEnd();
      p.WaitForExit();
      Assert.True(p.ExitCode == 0, err);
      return path;
    }

    /// <summary>
    /// Only every 7th row and every 5th column are compared. The 0xFFFFFF mask drops alpha, so only
    /// RGB must match exactly, which is why the video is stored with the lossless png codec.
    /// </summary>
    static void AssertSamePixels(Bitmap expected, Bitmap actual)
    {
      Assert.Equal(expected.Size, actual.Size);
      for (int y = 0; y < expected.Height; y += 7)
        for (int x = 0; x < expected.Width; x += 5)
          Assert.Equal(expected.GetPixel(x, y).ToArgb() & 0xFFFFFF, actual.GetPixel(x, y).ToArgb() & 0xFFFFFF);
    }

    [Fact]
    public void VideoAndStillOpenWithTheirSizeRateDurationAndPixels()
    {
      // 2 s at 25 fps, stored losslessly; the reference is the test source's frame 10 itself.
      string video = Make("clip.mov", "testsrc=size=160x120:rate=25:duration=2 -c:v png");
      string frame10 = Make("frame10.png", "testsrc=size=160x120:rate=25:duration=2 -vf trim=start_frame=10 -frames:v 1");
      string still = Make("still.png", "testsrc=size=64x48 -frames:v 1");

      object obj;
      Assert.True(MedullaMedia.TryOpenMedia(out obj, video));
      using (SuperMedia media = SuperMedia.FromMedia(obj))
      {
        VideoStreamInfo vsi = media.VideoStreamInf;
        Assert.Equal(new Size(160, 120), vsi.Size);
        Assert.Equal(25.0, vsi.FrameRate.Rate, 6);
        Assert.Equal(50, vsi.Duration.FrameNumber);
        Assert.Equal(2.0, vsi.Duration.Time, 6);
        Assert.Null(media.AudioStream);
        using (var frame = (SuperVidFrame)media.GetVideoFrame(TimeCode.From(10, 1, 25), MediaParam.MediaFormat_BGRA_UNIT8))
        using (Bitmap got = frame.CreateBitmap(MedullaMedia.DeinterlaceModeType.None))
        using (var expected = new Bitmap(frame10))
        {
          Assert.Equal(10, frame.VideoFrameInf.TimeCode.FrameNumber);
          AssertSamePixels(expected, got);
        }
        // past the last frame there is none
        Assert.Null(media.GetVideoFrame(TimeCode.From(50, 1, 25), MediaParam.MediaFormat_BGR_UNIT8));
      }

      using (SuperMedia media = SuperMedia.FromPath(still))
      using (var frame = (SuperVidFrame)media.GetVideoFrame(0.0))
      using (Bitmap got = frame.CreateBitmap(MedullaMedia.DeinterlaceModeType.None))
      using (var expected = new Bitmap(still))
      {
        Assert.Equal(new Size(64, 48), media.VideoStreamInf.Size);
        // A single PNG opens as a video stream one frame long, with the image's size.
        Assert.Equal(1, media.VideoStreamInf.Duration.FrameNumber);
        AssertSamePixels(expected, got);
      }
    }

    [Fact]
    public void MissingOrUnreadableFilesDoNotOpen()
    {
      // Both a missing path and a file with a media extension but text content fail to open, and
      // TryOpenMedia leaves its out value null.
      string text = Path.Combine(dir, "notes.mp4");
      File.WriteAllText(text, "no media in here");
      object media;
      Assert.False(MedullaMedia.TryOpenMedia(out media, Path.Combine(dir, "missing.mp4")));
      Assert.Null(media);
      Assert.False(MedullaMedia.TryOpenMedia(out media, text));
      Assert.Null(SuperMedia.FromPath(text));
    }

    [Fact]
    public void SimpleTranscoderWritesTheCutInTheGivenSize()
    {
      string source = Make("source.mp4", "testsrc=size=160x120:rate=25:duration=2 -pix_fmt yuv420p");
      string target = Path.Combine(dir, "target.mp4");
      using (var transcoder = new MediaSimpleTranscoderClr())
      {
        transcoder.SourceFileName = source;
        transcoder.TargetFileName = target;
        // The cut runs from frame 5 to frame 17, and the file written holds 17 - 5 = 12 frames, so
        // the frame at the cut out is not written. Transcode returns 0 on success.
        transcoder.CutIn = TimeCode.From(5, 1, 25);
        transcoder.CutOut = TimeCode.From(17, 1, 25);
        transcoder.PixelSize = new Size(80, 60);
        Assert.Equal(0, transcoder.Transcode());
      }
      using (SuperMedia media = SuperMedia.FromPath(target))
      {
        Assert.Equal(new Size(80, 60), media.VideoStreamInf.Size);
        Assert.Equal(12, media.VideoStreamInf.Duration.FrameNumber);
      }
    }
  }
}
