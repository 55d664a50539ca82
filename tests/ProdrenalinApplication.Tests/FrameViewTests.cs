/*
 * Builds FormControls views over media components with short ffmpeg testsrc clips in a per-test
 * temporary folder. The frame test compares the view's bitmap with ffmpeg's own decode at two
 * times, telling frames apart by a ratio of Difference values rather than by exact match. The zoom
 * test drives scale limits and the wheel editor without any media. The drop test feeds drag events
 * through DropView. The bin-list test checks the list's items, check boxes, selection, thumbnails
 * and tool buttons against the bin. Tests that depend on asynchronous work show a form and wait
 * with PumpUntil.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.FormControls;
using melveLia.MedullaClr.MediaClr.Service;
using Xunit;

using static ProdrenalinApplication.Tests.TestSetup;

namespace ProdrenalinApplication.Tests
{
  /// <summary>
  /// The frame view and the bin list (FormControls) over real media: short videos made with ffmpeg's
  /// testsrc in a temp folder, opened through the media engine stand-in.
  /// </summary>
  public class FrameViewTests : IDisposable
  {
    readonly string mFolder;

    public FrameViewTests()
    {
      // The "N" Guid format keeps the folders of concurrent runs apart.
      mFolder = Path.Combine(Path.GetTempPath(), "FrameViewTests_" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(mFolder);
    }

    public void Dispose()
    {
      // Only IOException is ignored, so a file still held open does not fail teardown.
      try { Directory.Delete(mFolder, true); } catch (IOException) { }
    }

    static void RunFfmpeg(string args)
    {
      // -v error prints only errors, and -y overwrites without asking, so no prompt can block the
      // process.
      var psi = new ProcessStartInfo("ffmpeg", "-v error -y " + args) { UseShellExecute = false };
      using (var p = Process.Start(psi))
      {
        p.WaitForExit();
        Assert.Equal(0, p.ExitCode);
      }
    }

    string MakeVideo(string name, int width, int height, double seconds)
    {
      string path = Path.Combine(mFolder, name);
      // InvariantCulture keeps the decimal point in durations; in a German culture, 1.2 would
      // otherwise format as "1,2", which ffmpeg rejects.
      RunFfmpeg(string.Format(System.Globalization.CultureInfo.InvariantCulture,
        "-f lavfi -i testsrc=size={0}x{1}:rate=25:duration={2} -pix_fmt yuv420p \"{3}\"", width, height, seconds, path));
      return path;
    }

    /// <summary>The frame ffmpeg itself decodes at the time, as the reference.</summary>
    Bitmap ReferenceFrame(string video, double time)
    {
      // A fresh file name for each call, so two reference frames of one clip do not overwrite each
      // other.
      string png = Path.Combine(mFolder, "ref_" + Guid.NewGuid().ToString("N") + ".png");
      RunFfmpeg(string.Format(System.Globalization.CultureInfo.InvariantCulture,
        "-ss {0} -i \"{1}\" -frames:v 1 \"{2}\"", time, video, png));
      // The copy is returned because a Bitmap loaded from a file keeps that file open; the loaded
      // one is disposed at once.
      using (var b = new Bitmap(png))
        return new Bitmap(b);
    }

    /// <summary>Mean absolute difference of the colour channels on a 32x24 grid of samples.</summary>
    static double Difference(Bitmap a, Bitmap b)
    {
      // Samples a 32x24 grid scaled to each bitmap's size, so bitmaps of different sizes are
      // comparable. That is 768 points and n = 2304 channel values, and the mean lies in 0..255.
      double sum = 0;
      int n = 0;
      for (int y = 0; y < 24; y++)
        for (int x = 0; x < 32; x++)
        {
          Color ca = a.GetPixel(x * a.Width / 32, y * a.Height / 24);
          Color cb = b.GetPixel(x * b.Width / 32, y * b.Height / 24);
          sum += Math.Abs(ca.R - cb.R) + Math.Abs(ca.G - cb.G) + Math.Abs(ca.B - cb.B);
          n += 3;
        }
      return sum / n;
    }

    /// <summary>A frame view that takes drag events from the test as WinForms would deliver them.</summary>
    class DropView : FrameViewControl
    {
      /// <summary>
      /// OnDragDrop and OnDragOver are protected; these wrappers let the test deliver drag events
      /// directly.
      /// </summary>
      public void Drop(DragEventArgs e) { OnDragDrop(e); }
      public void Over(DragEventArgs e) { OnDragOver(e); }
    }

    /// <summary>
    /// A file-drop DataObject of the kind a file manager drags.
    /// </summary>
    static DataObject FileDrop(params string[] files)
    {
      var data = new DataObject();
      var list = new StringCollection();
      list.AddRange(files);
      data.SetFileDropList(list);
      return data;
    }

    [Fact]
    public void ViewShowsTheDecodedFrameOfTheMediaTimeAndFollowsItsChange()
    {
      string video = MakeVideo("clip.mp4", 160, 120, 2);
      using (Bitmap ref0 = ReferenceFrame(video, 0))
      using (Bitmap ref1 = ReferenceFrame(video, 1.2))
      using (var service = new MediaServiceComponent())
      using (var property = new MediaPropertyComponent())
      using (var bin = new MediaBinComponent())
      using (var form = new Form { ClientSize = new Size(320, 240) })
      using (var view = new FrameViewControl { Dock = DockStyle.Fill })
      {
        property.MediaService = service;
        bin.CaretMediaService = service;
        bin.CaretMediaProperty = property;
        view.MediaProperty = property;
        int shown = 0;
        view.DisplayFrameChanged += (s, e) => shown++;
        form.Controls.Add(view);
        form.Show();

        bin.AddMedia(video);
        // Adding the media to the bin opens it into the service, and the view follows the property
        // to the same media.
        Assert.Same(service.Media, view.Media);
        // The frame is decoded asynchronously, so messages are pumped until a bitmap appears, for
        // at most 30000.
        PumpUntil(() => view.FrameBitmap != null, 30000);
        Assert.NotNull(view.FrameBitmap);
        Assert.Equal(new Size(160, 120), view.FrameBitmap.Size);
        // The shown frame must be over three times closer to the frame at 0 s than to the one at
        // 1.2 s; a ratio tolerates small decoder differences.
        Assert.True(Difference(view.FrameBitmap, ref0) < Difference(view.FrameBitmap, ref1) / 3);
        Assert.True(shown > 0);

        Bitmap before = view.FrameBitmap;
        property.MediaTime = 1.2;
        // Waits for a new bitmap object, because the old one stays non-null until the new frame
        // arrives.
        PumpUntil(() => view.FrameBitmap != before && view.FrameBitmap != null, 30000);
        Assert.True(Difference(view.FrameBitmap, ref1) < Difference(view.FrameBitmap, ref0) / 3);
        // The saveable bitmap is disposed by the test, and it must show the same 1.2 s frame.
        using (Bitmap saved = view.GetCurrentSaveableBitmap())
          Assert.True(Difference(saved, ref1) < Difference(saved, ref0) / 3);

        // without media the view drops the frame
        service.Close();
        PumpUntil(() => view.FrameBitmap == null, 5000);
        Assert.Null(view.Media);
        Assert.Null(view.FrameBitmap);
      }
    }

    [Fact]
    public void ZoomIsClampedEnlargesTheScrollAreaAndTheWheelSnapsToOne()
    {
      using (var view = new FrameViewControl())
      {
        int changed = 0;
        view.DisplayScaleChanged += (s, e) => changed++;

        // A zoom of 20 is clamped to 10 and 0.01 to 0.1. The enlargement goes to 200 and back to
        // 0, and each clamp counts as one change.
        view.SetDisplayZoomWithEnlargement(20f, Point.Empty);
        Assert.Equal(10f, view.DisplayScale);
        Assert.Equal(200, view.ScrollEnlargement.Left);
        view.SetDisplayZoomWithEnlargement(0.01f, Point.Empty);
        Assert.Equal(0.1f, view.DisplayScale);
        Assert.Equal(0, view.ScrollEnlargement.Left);
        Assert.Equal(2, changed);

        // the default editor zooms by 1.125 a wheel notch and snaps near 1 to exactly 1
        MediaSingletonComponent.Singleton.MouseWheelForward = true;
        view.DisplayScale = 1f;
        view.Editors.Add(new FrameViewControl.DefaultEditor());
        // One notch is a delta of 120 and multiplies the scale by 1.125.
        Assert.True(view.EditorMouseWheel(new MouseEventArgs(MouseButtons.None, 0, 10, 10, 120)));
        Assert.Equal(1.125f, view.DisplayScale, 4);
        view.EditorMouseWheel(new MouseEventArgs(MouseButtons.None, 0, 10, 10, -120));
        // 1.125 / 1.125 lands near 1 and snaps to exactly 1, so the assertion uses no tolerance.
        Assert.Equal(1f, view.DisplayScale);
        view.EditorMouseWheel(new MouseEventArgs(MouseButtons.None, 0, 10, 10, -120));
        // A further notch down gives 1 / 1.125 ≈ 0.8889, far enough from 1 not to snap.
        Assert.Equal(1f / 1.125f, view.DisplayScale, 4);

        // page up / down of the app keys zoom by 1.2
        view.AddDisplayZoom();
        // AddDisplayZoom multiplies by 1.2: 0.8889 * 1.2 ≈ 1.0667.
        Assert.Equal(1.2f / 1.125f, view.DisplayScale, 4);
      }
    }

    [Fact]
    public void DroppedMediaGoesIntoTheBinUnlessAHandlerTakesItAndValueSetsGoToExtraDragDrop()
    {
      string video = MakeVideo("drop.mp4", 64, 48, 1);
      string second = MakeVideo("second.mp4", 64, 48, 1);
      string notes = Path.Combine(mFolder, "notes.txt");
      File.WriteAllText(notes, "no media");
      using (var bin = new MediaBinComponent())
      using (var view = new DropView { MediaBinService = bin })
      {
        var over = new DragEventArgs(FileDrop(notes), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
        view.Over(over);
        // A drag of only non-media files is refused with no effect.
        Assert.Equal(DragDropEffects.None, over.Effect);

        view.Drop(new DragEventArgs(FileDrop(video, notes), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
        // In a mixed drop, only the video enters the bin and the text file is skipped.
        Assert.Equal(new[] { video }, bin.BinClips.Select(c => c.FileName).ToArray());

        string[] taken = null;
        // A handler that sets Handled takes the files, so the bin stays at one clip.
        view.AddMedia += (s, e) => { taken = e.FileNames; e.Handled = true; };
        view.Drop(new DragEventArgs(FileDrop(second), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
        Assert.Equal(new[] { second }, taken);
        Assert.Single(bin.BinClips);

        var dragged = new DragValueSetData(new[] { Guid.NewGuid() }, null);
        FrameViewControl.DragValueEventArgs got = null;
        view.ExtraDragDrop += (s, e) => { got = e; e.Effect = DragDropEffects.Link; };
        // The value-set data has no file drop, so it goes to ExtraDragDrop. The x and y of 5 and 6
        // arrive as its Location, and the handler's Effect is copied back to the drag arguments.
        var drop = new DragEventArgs(dragged.ToDataObject(), 0, 5, 6, DragDropEffects.All, DragDropEffects.Copy);
        view.Drop(drop);
        Assert.Equal(dragged.Types, got.Data.Types);
        Assert.Equal(new Point(5, 6), got.Location);
        Assert.Equal(DragDropEffects.Link, drop.Effect);
      }
    }

    [Fact]
    public void BinListShowsTheClipsWithChecksThumbnailsAndTheBinsOrder()
    {
      string a = MakeVideo("a.mp4", 160, 120, 1);
      string b = MakeVideo("b.mp4", 96, 64, 1);
      using (var bin = new MediaBinComponent())
      using (var form = new Form { ClientSize = new Size(400, 300) })
      using (var list = new MediaBinListViewControl { Dock = DockStyle.Fill, Selecting = MediaBinListViewSelecting.Multiple })
      using (var tools = new MediaBinTools { Dock = DockStyle.Top, ShowMoveUpDown = true, ShowProperty = true })
      {
        list.MediaBinService = bin;
        tools.MediaClipBin = bin;
        tools.ListView = list;
        form.Controls.Add(list);
        form.Controls.Add(tools);
        form.Show();

        MediaClip[] clips = bin.AddMediaRange(new[] { a, b });
        Assert.Equal(new[] { "a.mp4", "b.mp4" }, list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
        // Sub-item 4 is the size column, written as width " x " height.
        Assert.Equal("96 x 64", list.Items[1].SubItems[4].Text);

        // the check box is the clip's Selected flag, both ways
        list.Items[1].Checked = true;
        Assert.Equal(new[] { clips[1] }, bin.SelectedClips.ToArray());
        clips[0].Selected = true;
        Assert.True(list.Items[0].Checked);

        // the selected item becomes the caret clip; the caret clip is selected in the list
        list.Items[0].Selected = false;
        list.Items[1].Selected = true;
        // Selecting and focusing item 1 makes its clip the caret. Setting the caret back then
        // selects item 0 in the list.
        list.Items[1].Focused = true;
        Assert.Same(clips[1], bin.CaretClip);
        bin.CaretClip = clips[0];
        Assert.True(list.Items[0].Selected);

        // each clip gets a thumbnail of its first frame
        PumpUntil(() => list.LargeImageList.Images.Count == 2, 30000);
        Assert.Equal(2, list.LargeImageList.Images.Count);

        // "Move Down" moves the selected clip in the bin, and the list follows
        ToolStrip strip = tools.Controls.OfType<ToolStrip>().Single();
        // The Move Down button is found by its localised text and moves the caret clip, a, below
        // b; the list reorders with the bin.
        strip.Items.Cast<ToolStripItem>().Single(i => i.Text == melveLia.MedullaClr.MediaClr.FormControls.Localize.Txt_Button_MoveDown_824FC97166964660891CA1E713D2B43D).PerformClick();
        Assert.Equal(new[] { clips[1], clips[0] }, bin.BinClips.ToArray());
        Assert.Equal(new[] { "b.mp4", "a.mp4" }, list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());

        MediaClip[] edited = null;
        tools.EditProperties += (s, e) => edited = e.Clips;
        // After the move, Properties reports the selected clip, a, in EditProperties.
        strip.Items.Cast<ToolStripItem>().Single(i => i.Text == melveLia.MedullaClr.MediaClr.FormControls.Localize.Txt_Button_Properties_2271A02442BB41B3A42E7A0F15269FF3).PerformClick();
        Assert.Equal(new[] { clips[0] }, edited);
      }
    }
  }
}
