/*
 * Exercises the project manager end to end with real clips. The constructor gives each test its
 * own temp folder, points the stored settings file into it, wires the manager's new, save and load
 * actions to the bin, and wires the bin's touch event back to the manager. The tests then drive
 * new, save, close, load and append, and check the modified flag, the file name, the bin's clips
 * and the recent names. Dispose restores the settings file name and deletes the folder. Clips are
 * made by starting ffmpeg, so it must be reachable on the PATH.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pProject;
using Xunit;

namespace ProdrenalinApplication.Tests
{
  /// <summary>
  /// The project manager with the project the program opens (MercalliProject) and a source bin,
  /// wired as the main window wires them: the bin's clips are the project's data, written and
  /// read in ActionSaveProject/ActionLoadProject, cleared in ActionNewProject, and every edit of
  /// the bin touches the project. The stored settings (recent names) go to a temp file.
  /// </summary>
  [Collection("Medulla stored settings")]
  public class ProjectManagerTests : IDisposable
  {
    readonly string mFolder;
    /// <summary>
    /// Settings file name in force before the test, put back in Dispose so later tests read their
    /// own settings.
    /// </summary>
    readonly string mOldEnvarc;
    readonly MediaBinComponent mBin = new MediaBinComponent();
    readonly ProjectManagerComponent mManager = new ProjectManagerComponent();

    public ProjectManagerTests()
    {
      // A GUID without dashes makes the folder name unique, so runs in parallel or left over from
      // a crash never share files.
      mFolder = Path.Combine(Path.GetTempPath(), "ProjectManagerTests_" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(mFolder);
      // The settings file name is process-wide state, which is why the class sits in a shared
      // xUnit collection: tests in that collection do not run at the same time.
      mOldEnvarc = Medulla.PersistentEnvarcFileName;
      Medulla.PersistentEnvarcFileName = Path.Combine(mFolder, "Envarc.xml");

      mManager.ProjectFileDialogFilter = "Project|*.prodrenalin";
      mManager.ActionNewProject += (s, e) => mBin.ClearBin();
      // The writer must be committed before SaveFile; the bin's clips are the only data written,
      // so a project file holds exactly the bin.
      mManager.ActionSaveProject += (s, e) =>
      {
        MedullaSerialization writer = MedullaSerialization.CreateBinaryWriter();
        mBin.SerializeBinClips(writer);
        writer.CommitFinished();
        writer.SaveFile(e.FileName);
      };
      mManager.ActionLoadProject += (s, e) =>
        mBin.DeserializeBinClips(MedullaSerialization.LoadBinaryFile(e.FileName), new ImportMediaClipCollectionInfo());
      // Every change to the bin marks the current project as modified; without this the modified
      // flag would stay false after AddMedia.
      mBin.TouchCountChanged += (s, e) => mManager.TouchCurrentProject();
      // A project is already open before each test, as in the program, so SaveProject can run
      // without NewProject first.
      mManager.OpenProject(new MercalliProject());
    }

    public void Dispose()
    {
      mManager.Dispose();
      mBin.Dispose();
      Medulla.PersistentEnvarcFileName = mOldEnvarc;
      // Deletion failures are ignored so a file still held open cannot fail an otherwise passing
      // test.
      try { Directory.Delete(mFolder, true); } catch (IOException) { }
    }

    string MakeVideo(string name)
    {
      string path = Path.Combine(mFolder, name);
      // The result is a 1-second 64x48 test pattern at 25 fps, which is 25 frames; the exit code
      // check makes a failed encode fail here instead of later inside AddMedia.
      var psi = new ProcessStartInfo("ffmpeg",
        "-v error -y -f lavfi -i testsrc=size=64x48:rate=25:duration=1 -pix_fmt yuv420p \"" + path + "\"")
      { UseShellExecute = false };
      using (var p = Process.Start(psi))
      {
        p.WaitForExit();
        Assert.Equal(0, p.ExitCode);
      }
      return path;
    }

    [Fact]
    public void NewProjectIsSavedClosedAndOpenedAgainWithItsClipsAndListedInRecentNames()
    {
      string video = MakeVideo("clip.mp4");
      string file = Path.Combine(mFolder, "trip.prodrenalin");
      int modifiedChanges = 0;
      // Counts change notifications, so the test can tell that the flag was raised through the
      // event and not only read back.
      mManager.CurrentProjectModifiedChanged += (s, e) => modifiedChanges++;

      mManager.NewProject();
      IProject first = mManager.CurrentProject;
      Assert.False(mManager.CurrentProjectModified);
      Guid clipId = mBin.AddMedia(video).GID;
      Assert.True(mManager.CurrentProjectModified);
      Assert.True(modifiedChanges > 0);
      Assert.True(mManager.SaveProjectAligible);

      mManager.SaveProject(file);
      Assert.False(mManager.CurrentProjectModified);
      Assert.Equal(file, mManager.ProjectFileName);
      Assert.True(mManager.InteractiveSaveProjectIfModified());   // nothing to ask

      mManager.CloseProject();
      Assert.Null(mManager.CurrentProject);
      Assert.Equal("", mManager.ProjectFileName);

      // The true argument replaces the open project instead of appending to it.
      mManager.LoadProject(file, true);
      Assert.NotSame(first, mManager.CurrentProject);
      Assert.IsType<MercalliProject>(mManager.CurrentProject);
      Assert.Equal(new[] { clipId }, mBin.BinClips.Select(c => c.GID).ToArray());
      Assert.Equal(file, mManager.ProjectFileName);
      Assert.False(mManager.CurrentProjectModified);

      // the recent names are stored: a second manager reads them back
      using (var other = new ProjectManagerComponent())
      {
        Medulla.PersistentEnvarcFileName = Medulla.PersistentEnvarcFileName;   // read the file again
        other.LoadRecentName();
        Assert.Equal(new[] { file }, other.RecentNames);
      }

      // appended, the file's clips join the open project, which stays on its file but is modified
      mManager.LoadProject(file, false);
      // One clip from the first load plus the same file's clip appended gives 2.
      Assert.Equal(2, mBin.BinClips.Count);
      Assert.Equal(file, mManager.ProjectFileName);
      Assert.True(mManager.CurrentProjectModified);
    }

    [Fact]
    public void AFileThatIsNoProjectIsRefusedAndAFailedSaveKeepsTheOldFile()
    {
      string video = MakeVideo("clip.mp4");
      string file = Path.Combine(mFolder, "kept.prodrenalin");
      mBin.AddMedia(video);
      mManager.SaveProject(file);
      // Snapshot of the good file, compared after the failed save to show it was not overwritten.
      byte[] saved = File.ReadAllBytes(file);

      string notProject = Path.Combine(mFolder, "notes.prodrenalin");
      File.WriteAllText(notProject, "this is no project");
      // After the refused load the manager holds an empty, unmodified and unnamed project, and the
      // bad file is kept out of the recent names.
      Assert.ThrowsAny<Exception>(() => mManager.LoadProject(notProject, true));
      Assert.NotNull(mManager.CurrentProject);
      Assert.Empty(mBin.BinClips);
      Assert.Equal("", mManager.ProjectFileName);
      Assert.False(mManager.CurrentProjectModified);
      Assert.Equal(new[] { file }, mManager.RecentNames);
      Assert.False(mManager.InnerInteractiveAction);

      // a load that fails halfway drops what it had read
      EventHandler<ProjectManagerComponent.InteractiveEventArgs> fail = (s, e) => { throw new InvalidDataException("bad clip"); };
      // Handlers run in subscription order, so the bin's own load runs first and this one throws
      // after it; the empty bin shows that what had been read is dropped.
      mManager.ActionLoadProject += fail;
      Assert.Throws<InvalidDataException>(() => mManager.LoadProject(file, true));
      Assert.Empty(mBin.BinClips);
      mManager.ActionLoadProject -= fail;

      mBin.AddMedia(video);
      // The bin still writes first and then this handler throws, yet the old bytes remain and the
      // project stays modified.
      mManager.ActionSaveProject += (s, e) => { throw new IOException("disk full"); };
      Assert.Throws<IOException>(() => mManager.SaveProject(file));
      Assert.Equal(saved, File.ReadAllBytes(file));
      Assert.True(mManager.CurrentProjectModified);
      // Both lists are sorted because Directory.GetFiles returns no defined order; the check also
      // shows that the failed save left no extra file behind.
      Assert.Equal(new[] { "kept.prodrenalin", "notes.prodrenalin", "clip.mp4", "Envarc.xml" }.OrderBy(n => n),
        Directory.GetFiles(mFolder).Select(Path.GetFileName).OrderBy(n => n));
    }
  }
}
