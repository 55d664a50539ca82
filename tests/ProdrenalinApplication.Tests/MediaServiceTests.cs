/*
 * Tests run the media service components over short ffmpeg testsrc videos written to a fresh temp
 * folder. They cover bins adding, removing and selecting clips, folders of images turning into
 * sequences, playback inside a cut range, and bin clips saved to and loaded from a project file.
 * Exports through MediaTranscodeServiceComponent are run to completion and also stopped partway.
 * Exports and playback run asynchronously, so the tests wait with PumpUntil and then check status,
 * event counts and the files written.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using Xunit;

using static ProdrenalinApplication.Tests.TestSetup;

namespace ProdrenalinApplication.Tests
{
  /// <summary>
  /// The media service components over real media: short videos made with ffmpeg's testsrc in a
  /// temp folder, opened through the media engine stand-in.
  /// </summary>
  public class MediaServiceTests : IDisposable
  {
    readonly string mFolder;

    public MediaServiceTests()
    {
      mFolder = Path.Combine(Path.GetTempPath(), "MediaServiceTests_" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(mFolder);
    }

    public void Dispose()
    {
      try { Directory.Delete(mFolder, true); } catch (IOException) { }
    }

    string MakeVideo(string name, int width, int height, int rate, double seconds)
    {
      string path = Path.Combine(mFolder, name);
      // InvariantCulture keeps the duration formatted with a '.' decimal point whatever the
      // machine culture is. A nonzero ffmpeg exit fails the test before any component sees the
      // file.
      var psi = new ProcessStartInfo("ffmpeg",
        string.Format(System.Globalization.CultureInfo.InvariantCulture,
          "-v error -y -f lavfi -i testsrc=size={0}x{1}:rate={2}:duration={3} -pix_fmt yuv420p \"{4}\"",
          width, height, rate, seconds, path))
      { UseShellExecute = false };
      using (var p = Process.Start(psi))
      {
        p.WaitForExit();
        Assert.Equal(0, p.ExitCode);
      }
      return path;
    }

    [Fact]
    public void BinTakesClipsFromTwoFilesAndRefusesAFileThatIsNoMedia()
    {
      string a = MakeVideo("a.mp4", 160, 120, 25, 1);
      string b = MakeVideo("b.mp4", 96, 64, 30, 1);
      string notMedia = Path.Combine(mFolder, "notes.mp4");
      File.WriteAllText(notMedia, "this is no video");

      using (var bin = new MediaBinComponent())
      {
        int binChanged = 0, touched = 0;
        bin.BinClipsChanged += (s, e) => binChanged++;
        bin.TouchCountChanged += (s, e) => touched++;

        // The text file is skipped, so two clips come back in the given order. The whole range
        // raises BinClipsChanged only once, and the first clip added becomes the caret clip.
        MediaClip[] added = bin.AddMediaRange(new[] { a, notMedia, b });

        Assert.Equal(2, added.Length);
        Assert.Equal(new[] { a, b }, bin.BinClips.Select(c => c.FileName).ToArray());
        Assert.Equal(1, binChanged);
        Assert.True(touched > 0);
        Assert.Equal(new System.Drawing.Size(160, 120), added[0].VideoSize);
        Assert.Equal(new System.Drawing.Size(96, 64), added[1].VideoSize);
        Assert.Equal(MediaClip.StatusType.Ready, added[1].Status);
        Assert.Same(added[0], bin.CaretClip);

        // the same file again is the clip already there; checking a clip lists it as selected
        Assert.Same(added[1], bin.AddMedia(b));
        Assert.Equal(2, bin.BinClips.Count);
        added[1].Selected = true;
        Assert.Equal(new[] { added[1] }, bin.SelectedClips.ToArray());

        // Removing the caret clip moves the caret to the clip that remains and raises
        // BinClipsChanged a second time.
        Assert.True(bin.RemoveClip(added[0]));
        Assert.Same(added[1], bin.CaretClip);
        Assert.Equal(2, binChanged);
      }
    }

    [Fact]
    public void ImagesPickedFromAFullerFolderStaySingleFilesWhileTheWholeFolderBecomesOneSequence()
    {
      // Thirty empty files named frame00 to frame29 are enough, since the conversion looks only at
      // names. Ten picked files stay ten single files, while the full set of thirty comes back as
      // its one folder.
      string[] all = Enumerable.Range(0, 30).Select(i => Path.Combine(mFolder, "frame" + i.ToString("D2") + ".png")).ToArray();
      foreach (string name in all)
        File.WriteAllBytes(name, new byte[0]);

      string[] picked = all.Take(10).ToArray();
      Assert.Equal(picked, MediaServiceComponent.ConvertImageSequenceFileNames(picked, false));
      Assert.Equal(new[] { mFolder }, MediaServiceComponent.ConvertImageSequenceFileNames(all, false));
    }

    [Fact]
    public void StopEndsAnExportAsAbortedAndLeavesNoFileBehind()
    {
      string a = MakeVideo("stop.mp4", 160, 120, 25, 2);
      string outFolder = Path.Combine(mFolder, "stopped");
      using (var source = new MediaBinComponent())
      using (var target = new MediaBinComponent())
      using (var exportBin = new MediaExportBinServiceComponent())
      using (var transcode = new MediaTranscodeServiceComponent())
      {
        exportBin.SourceMediaBin = source;
        exportBin.TargetMediaBin = target;
        transcode.ExportBinService = exportBin;
        transcode.TargetFolder = outFolder;
        int end = 0;
        bool? succeeded = null;
        transcode.EndTranscoding += (s, e) => end++;
        transcode.FinishedClipTranscoder += (s, e) => succeeded = e.Succeeded;
        source.AddMedia(a).Selected = true;

        // Start returns true once the checked clip is queued. The target folder appearing is taken
        // as the sign that the conversion is running before Stop is called.
        Assert.True(transcode.Start());
        // the transcoder made the target folder: the conversion is under way
        PumpUntil(() => Directory.Exists(outFolder), 120000);
        transcode.Stop();
        PumpUntil(() => transcode.CurrentStatus != MediaTranscodeServiceComponent.ProcessStatus.Processing, 120000);

        // An aborted export raises EndTranscoding once, reports the clip as not succeeded, adds
        // nothing to the target bin, and leaves the clip still due for export.
        Assert.Equal(MediaTranscodeServiceComponent.ProcessStatus.Aborted, transcode.CurrentStatus);
        Assert.Equal(1, end);
        Assert.False(succeeded);
        Assert.Empty(target.BinClips);
        Assert.Equal(1, transcode.TranscodeRequiredClipCount);
        // The partial file is waited for because it may be removed after the status has already
        // changed; the final assertion fails if it never goes.
        PumpUntil(() => Directory.GetFiles(outFolder).Length == 0, 120000);
        Assert.Empty(Directory.GetFiles(outFolder));
      }
    }

    [Fact]
    public void BinClipsGoThroughAProjectFileAndComeBackWithCaretChecksAndRanges()
    {
      string a = MakeVideo("p1.mp4", 64, 48, 25, 1);
      string b = MakeVideo("p2.mp4", 64, 48, 25, 1);
      string projectFile = Path.Combine(mFolder, "test.prodrenalin");
      using (var bin = new MediaBinComponent())
      {
        MediaClip[] clips = bin.AddMediaRange(new[] { a, b });
        clips[0].Selected = true;
        // The cut is frames 5 to 20 at 25 fps, the caret is on the second clip and only the first
        // clip is checked, so all three states are distinct in the saved file.
        clips[1].SetCutInOut(TimeCode.From(5L, 1, 25), TimeCode.From(20L, 1, 25));
        bin.CaretClip = clips[1];
        melveLia.MedullaClr.MedullaSerialization writer = melveLia.MedullaClr.MedullaSerialization.CreateBinaryWriter();
        bin.SerializeBinClips(writer);
        writer.CommitFinished();
        writer.SaveFile(projectFile);

        using (var loaded = new MediaBinComponent())
        {
          // SetCaretClip makes the load restore the stored caret clip, and the loaded clips keep
          // their stored GIDs because the bin was empty.
          var info = new ImportMediaClipCollectionInfo { SetCaretClip = true };
          loaded.DeserializeBinClips(melveLia.MedullaClr.MedullaSerialization.LoadBinaryFile(projectFile), info);
          Assert.Equal(new[] { a, b }, loaded.BinClips.Select(c => c.FileName).ToArray());
          Assert.Equal(new[] { clips[0].GID, clips[1].GID }, loaded.BinClips.Select(c => c.GID).ToArray());
          Assert.Same(loaded.BinClips[1], loaded.CaretClip);
          Assert.Equal(new[] { loaded.BinClips[0] }, loaded.SelectedClips.ToArray());
          Assert.Equal(5, loaded.BinClips[1].CutInTimeCode.FrameNumber);
          Assert.Equal(20, loaded.BinClips[1].CutOutTimeCode.FrameNumber);
          Assert.Equal(MediaClip.StatusType.Ready, loaded.BinClips[0].Status);

          // loaded a second time into the same bin (an import), the clips get new IDs and
          // ClipInfos tells which stored ID became which clip
          var again = new ImportMediaClipCollectionInfo();
          loaded.DeserializeBinClips(melveLia.MedullaClr.MedullaSerialization.LoadBinaryFile(projectFile), again);
          Assert.Equal(4, loaded.BinClips.Count);
          Assert.Same(loaded.BinClips[3], again.ClipInfos[clips[1].GID]);
          Assert.NotEqual(clips[1].GID, loaded.BinClips[3].GID);
        }
      }
    }

    [Fact]
    public void PlaybackMovesTheMediaTimeOfTheClipAndStopsAtItsEnd()
    {
      string a = MakeVideo("play.mp4", 64, 48, 25, 2);
      using (var service = new MediaServiceComponent())
      using (var property = new MediaPropertyComponent())
      using (var bin = new MediaBinComponent())
      using (var playback = new MediaPlaybackComponent())
      {
        property.MediaService = service;
        property.MediaBin = bin;
        bin.CaretMediaService = service;
        bin.CaretMediaProperty = property;
        playback.MediaPropertyService = property;
        int playingChanged = 0;
        playback.PlayingChanged += (s, e) => playingChanged++;

        bin.AddMedia(a);
        Assert.True(property.Online);
        Assert.Equal(0.0, property.MediaTime, 6);

        playback.Play();
        Assert.True(playback.Playing);
        Assert.True(property.Playing);
        // Playback moves MediaTime while the message loop runs. Stop is called once 0.4 s is
        // reached, and the stopped time must lie before the clip's end at 2 s. Play and Stop each
        // raise PlayingChanged once.
        PumpUntil(() => property.MediaTime >= 0.4, 5000);
        playback.Stop();
        double stoppedAt = property.MediaTime;
        Assert.InRange(stoppedAt, 0.4, 1.9);
        Assert.False(property.Playing);
        Assert.Equal(2, playingChanged);

        // outside trimming, the clip's cut range bounds playing: it ends on the last frame before
        // the cut out
        property.Trimming = false;
        // Without trimming, the cut range bounds playback: 0.2 s is frame 5 and 1.0 s is frame 25
        // at 25 fps. Playing at 4x speed stops on frame 24, the last frame before the cut out.
        bin.CaretClip.SetCutInOut(TimeCode.FromRoundSeconds(0.2, property.FrameDuration), TimeCode.FromRoundSeconds(1.0, property.FrameDuration));
        playback.PlaybackSpeed = 4;
        playback.Play();
        PumpUntil(() => !playback.Playing, 5000);
        Assert.False(playback.Playing);
        Assert.Equal(24, property.MediaTimeCode.FrameNumber);
      }
    }

    [Fact]
    public void TranscodeServiceExportsTwoClipsOfABinIntoFilesThatOpenAgain()
    {
      string a = MakeVideo("first.mp4", 160, 120, 25, 2);
      string b = MakeVideo("second.mp4", 128, 96, 25, 1);
      string outFolder = Path.Combine(mFolder, "out");
      using (var source = new MediaBinComponent())
      using (var target = new MediaBinComponent())
      using (var exportBin = new MediaExportBinServiceComponent())
      using (var transcode = new MediaTranscodeServiceComponent())
      {
        exportBin.SourceMediaBin = source;
        exportBin.TargetMediaBin = target;
        transcode.ExportBinService = exportBin;
        // The extension string becomes part of each exported file name.
        transcode.NewFileNameExtension = "Prodrenalin";
        transcode.TargetFolder = outFolder;
        int begin = 0, end = 0, finished = 0;
        transcode.BeginTranscoding += (s, e) => begin++;
        transcode.EndTranscoding += (s, e) => end++;
        transcode.FinishedClipTranscoder += (s, e) => { if (e.Succeeded) finished++; };

        MediaClip[] clips = source.AddMediaRange(new[] { a, b });
        // Start refuses while no clip is checked and returns false.
        Assert.False(transcode.Start());          // nothing checked yet
        foreach (MediaClip clip in clips)
          clip.Selected = true;
        // The first clip is cut to frames 10 to 30, so its export should hold 30 - 10 = 20 frames,
        // while the second clip exports whole at 25 frames.
        clips[0].SetCutInOut(TimeCode.From(10L, 1, 25), TimeCode.From(30L, 1, 25));
        Assert.Equal(2, transcode.TranscodeRequiredClipCount);

        Assert.True(transcode.Start());
        Assert.Equal(MediaTranscodeServiceComponent.ProcessStatus.Processing, transcode.CurrentStatus);
        PumpUntil(() => transcode.CurrentStatus != MediaTranscodeServiceComponent.ProcessStatus.Processing, 240000);

        Assert.True(transcode.CurrentStatus == MediaTranscodeServiceComponent.ProcessStatus.Finished, transcode.ErrorText);
        Assert.Equal(1, begin);
        Assert.Equal(1, end);
        Assert.Equal(2, finished);
        // unregistered: the exported files carry the tryout extension
        Assert.Equal(new[] { "first_Prodrenalin.tryout.mp4", "second_Prodrenalin.tryout.mp4" },
          target.BinClips.Select(c => Path.GetFileName(c.FileName)).ToArray());
        Assert.Equal(0, transcode.TranscodeRequiredClipCount);

        using (SuperMedia first = SuperMedia.FromPath(target.BinClips[0].FileName))
        using (SuperMedia second = SuperMedia.FromPath(target.BinClips[1].FileName))
        {
          Assert.Equal(new System.Drawing.Size(160, 120), first.VideoStreamInf.Size);
          Assert.Equal(20, first.VideoStreamInf.Duration.FrameNumber);   // the cut 10..30
          Assert.Equal(new System.Drawing.Size(128, 96), second.VideoStreamInf.Size);
          Assert.Equal(25, second.VideoStreamInf.Duration.FrameNumber);
        }

        // an edit of an exported clip makes its export due again
        clips[1].SetCutInOut(TimeCode.From(5L, 1, 25), TimeCode.Disabled);
        Assert.Equal(1, transcode.TranscodeRequiredClipCount);
      }
    }
  }
}
