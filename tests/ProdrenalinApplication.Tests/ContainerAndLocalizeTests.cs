using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Threading;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pSystemClr.ContainerClr;
using Xunit;

namespace ProdrenalinApplication.Tests
{
  public class ContainerAndLocalizeTests
  {
    static TimeBounds Seconds(double from, double to)
    {
      return TimeBounds.FromFromAbsValue(TimeCode.FromSeconds(from), TimeCode.FromSeconds(to));
    }

    [Fact]
    public void SliceCollectionReportsEachChangeOnce()
    {
      var slices = new MediaTimeSliceCollection();
      var log = new List<string>();
      slices.ItemInserted += (s, e) => log.Add("in " + e.Item.Text + "@" + e.Index);
      slices.ItemRemoving += (s, e) => log.Add("removing " + e.Item.Text + " count " + slices.Count);
      slices.ItemRemoved += (s, e) => log.Add("removed " + e.Item.Text);
      slices.Clearing += (s, e) => log.Add("clearing " + slices.Count);
      slices.Modifiled += (s, e) => log.Add("modified");

      // AddSlice holds the collection's own modify notice back and reports once.
      Guid folder = slices.AddSlice(Guid.Empty, TimeBounds.Disabled, TimeBounds.Disabled, "folder");
      slices.AddSlice(folder, Seconds(0, 1), TimeBounds.Disabled, "child");
      Assert.Equal(new[] { "in folder@0", "modified", "in child@1", "modified" }, log);

      // Removing the folder takes its child along, each announced before it goes.
      log.Clear();
      Assert.True(slices.RemoveID(folder));
      Assert.Equal(new[] { "removing folder count 2", "removed folder", "modified",
        "removing child count 1", "removed child", "modified" }, log);

      log.Clear();
      slices.Clear();
      Assert.Empty(log);
      slices.AddSlice(Guid.Empty, Seconds(0, 1), TimeBounds.Disabled, "x");
      log.Clear();
      slices.Clear();
      Assert.Equal(new[] { "clearing 1", "modified" }, log);
    }

    [Fact]
    public void TextTablesChooseTheirLanguageFromTheUserCulture()
    {
      CultureInfo saved = Thread.CurrentThread.CurrentUICulture;
      // Each table keeps the texts of the language it chose first: start both afresh.
      Type[] tables = { typeof(melveLia.MedullaClr.MediaClr.KryptonEx.Localize), typeof(melveLia.MedullaClr.MediaClr.FormControls.Localize) };
      Action forget = () => { foreach (Type t in tables) t.GetField("mTextArray", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null); };
      forget();
      try
      {
        // Austrian German has no table of its own: the language alone picks German.
        Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-AT");
        Assert.Equal("de", melveLia.pSystemClr.Localize.TwoLetterLanguageName);
        Assert.Equal("AT", melveLia.pSystemClr.Localize.TwoLetterCountryName);
        Assert.Equal("Gelb", melveLia.MedullaClr.MediaClr.KryptonEx.Localize.Title_Yellow_9230BE0B85B145B4891B9D470E6A3BD5);

        // Chinese of a region without a table falls back to the simplified one, not to English.
        Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-SG");
        forget();
        Assert.Equal("帧/秒", melveLia.MedullaClr.MediaClr.FormControls.Localize.Txt_Unit_ShortFps_230AB11961204AB98A3C794A47E61755);
      }
      finally
      {
        Thread.CurrentThread.CurrentUICulture = saved;
        forget();
      }
    }
  }
}
