/*
 * Checks the engine's value sets: typed values under Guid keys, sharing through a ComObject,
 * nested sets and record enumerations written by the binary serializer to a file and to an object
 * and read back, and settings from the command line and the stored settings file. TwoSlices builds
 * a folder with one child slice, and AssertSameSlices matches slices by ID. The serialised copies
 * must therefore keep each slice's ID, parent, text, times and folder flag.
 */
using System;
using System.IO;
using System.Linq;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using Xunit;

namespace ProdrenalinApplication.Tests
{
  public class ValueSetTests
  {
    /// <summary>
    /// Fixed keys, so each test reads back exactly the keys it wrote. B is read before anything
    /// sets it.
    /// </summary>
    static readonly Guid A = new Guid("11111111-0000-0000-0000-000000000001");
    static readonly Guid B = new Guid("11111111-0000-0000-0000-000000000002");

    static MediaTimeSliceCollection TwoSlices()
    {
      var slices = new MediaTimeSliceCollection();
      // 29.97 fps: frames 30..90 and 45..60 at step 1001 / scale 30000.
      var range = new TimeBounds(TimeCode.From(30 * 1001, 1001, 30000), TimeCode.From(90 * 1001, 1001, 30000));
      var mark = new TimeBounds(TimeCode.From(45 * 1001, 1001, 30000), TimeCode.From(60 * 1001, 1001, 30000));
      // Guid.Empty makes the folder a top-level slice. Its returned ID becomes the child's parent.
      Guid folder = slices.AddSlice(Guid.Empty, TimeBounds.Disabled, TimeBounds.Disabled, "Folder");
      slices.AddSlice(folder, range, mark, "Jump");
      return slices;
    }

    static void AssertSameSlices(MediaTimeSliceCollection expected, MediaTimeSliceCollection actual)
    {
      Assert.Equal(expected.Count, actual.Count);
      foreach (MediaTimeSlice e in expected)
      {
        // Lookup by ID, so the slices may come back in any order.
        MediaTimeSlice a = actual.FindByID(e.ID);
        Assert.NotNull(a);
        Assert.Equal(e.Text, a.Text);
        Assert.Equal(e.ParentID, a.ParentID);
        // ValueEquals is used because the times may come back in another timebase while still
        // meaning the same moments.
        Assert.True(TimeCode.ValueEquals(e.SliceTimeRange.Start, a.SliceTimeRange.Start) && TimeCode.ValueEquals(e.SliceTimeRange.End, a.SliceTimeRange.End));
        Assert.True(TimeCode.ValueEquals(e.MarkTimeRange.Start, a.MarkTimeRange.Start) && TimeCode.ValueEquals(e.MarkTimeRange.End, a.MarkTimeRange.End));
        Assert.Equal(e.IsFolder, a.IsFolder);
      }
    }

    [Fact]
    public void TypedValuesByGuid()
    {
      using (var vs = new ValueSetObject())
      {
        // Create comes before any Set.
        vs.Create();
        vs.SetBool(A, true);
        vs.SetString(B, "x");
        // Typed Contains checks the type; ContainsGuid asks for the key alone (MediaClip reads
        // its title this way), and a missing key reads as the type's default.
        Assert.True(vs.ContainsBool(A) && vs.GetBool(A));
        Assert.False(vs.ContainsFLOAT32(A));
        Assert.False(vs.ContainsString(A));
        Assert.True(vs.ContainsGuid(B));
        Assert.Equal("x", vs.GetString(B));
        Assert.False(vs.ContainsGuid(Guid.NewGuid()));
        Assert.Equal(0, vs.GetSINT32(Guid.NewGuid()));
        vs.SetFLOAT32(A, 1.5f);
        // Setting a float under A replaces the bool: a key holds one value, so ContainsBool turns
        // false.
        Assert.True(vs.ContainsFLOAT32(A) && !vs.ContainsBool(A));
        Assert.Equal(1.5f, vs.GetFLOAT32(A));

        // A set wrapped in a ComObject (as the preset filter is) shares its values.
        using (var shared = new ValueSetObject(vs.ToComObject()))
          shared.SetSINT32(B, 7);
        Assert.True(vs.ContainsSINT32(B));
        Assert.Equal(7, vs.GetSINT32(B));
      }
    }

    [Fact]
    public void NestedSetsReadBackFromSerialisedObjectAndFile()
    {
      MediaTimeSliceCollection slices = TwoSlices();
      string file = Path.Combine(Path.GetTempPath(), "vs-" + Guid.NewGuid() + ".xml");
      try
      {
        // Slices as nested value sets in the elements, and as an enumeration of records.
        var writer = MedullaSerialization.CreateBinaryWriter();
        using (var nested = new ValueSetObject())
        {
          nested.Create();
          slices.SerializeValue(nested);
          // The nested set is stored in the writer's elements under the slice collection key.
          writer.ObtainElements().SetValueSet(MediaParam.MediaObjectValue_TimeSliceCollection, nested);
        }
        using (var list = new MedullaSerialization())
        {
          // Opens an enumeration under ID_TimeBounds in the same writer. The slices serialize into
          // it as records.
          list.CreateEnum(writer, MediaParam.ID_TimeBounds);
          slices.SerializeValue(list);
        }
        // Finished before the writer is saved to a file and to an object.
        writer.CommitFinished();
        writer.SaveFile(file);
        ComObject blob = writer.SaveToObject();

        // The same checks run on both readers: the one loaded from the file and the one built from
        // the in-memory object.
        foreach (var reader in new[] { MedullaSerialization.LoadBinaryFile(file), MedullaSerialization.BinaryLoadFromObject(blob) })
        {
          var fromSets = new MediaTimeSliceCollection();
          using (ValueSet set = reader.ObtainElements().GetValueSet(MediaParam.MediaObjectValue_TimeSliceCollection))
            fromSets.DeserializeValue(set);
          AssertSameSlices(slices, fromSets);

          var fromList = new MediaTimeSliceCollection();
          using (var list = new MedullaSerialization())
          {
            Assert.True(list.OpenIfExist(reader, MediaParam.ID_TimeBounds));
            // No enumeration was written under the other ID, so OpenIfExist returns false for it.
            Assert.False(new MedullaSerialization().OpenIfExist(reader, MediaParam.ID_TimeBounds2));
            fromList.DeserializeValue(list);
          }
          AssertSameSlices(slices, fromList);
        }
      }
      finally
      {
        File.Delete(file);
      }
    }

    [Fact]
    public void SettingsFromCommandLineAndStoredSettingsFile()
    {
      Guid gpu = MediaParam.EnvarcGpuEnabled;
      bool value;
      // -1 means the key has no setting, and value comes back as the default given, true.
      Assert.Equal(-1, Medulla.EnvarcGetBool(B, out value, true));
      Assert.True(value);
      Medulla.EnvReadArgs(new[] { "prog.exe", "-verbose", "-envarc:" + gpu.ToString("B") + "=false" });
      // 0 means found: the command line's false overrides the default true.
      Assert.Equal(0, Medulla.EnvarcGetBool(gpu, out value, true));
      Assert.False(value);

      string old = Medulla.PersistentEnvarcFileName;
      string file = Path.Combine(Path.GetTempPath(), "envarc-" + Guid.NewGuid() + ".xml");
      try
      {
        Medulla.PersistentEnvarcFileName = file;
        Medulla.PersistentEnvarcSetBool(A, true);
        Assert.True(Medulla.SavePersistentEnvarc());
        // Assigning the file name again drops the settings in memory and reads the file anew.
        Medulla.PersistentEnvarcFileName = file;   // forget and read the file again
        Assert.True(Medulla.EnvReadable);
        Assert.Equal(0, Medulla.PersistentEnvarcGetBool(A, out value, false));
        Assert.True(value);

        File.WriteAllText(file, "not a settings file");
        Medulla.PersistentEnvarcFileName = file;
        // A file that is not a settings file reads as unreadable, and the key is reported missing
        // (-1).
        Assert.False(Medulla.EnvReadable);
        Assert.Equal(-1, Medulla.PersistentEnvarcGetBool(A, out value, false));
      }
      finally
      {
        Medulla.PersistentEnvarcFileName = old;
        File.Delete(file);
      }
    }
  }
}
