using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

// The program's components share process-wide state (settings file, singletons, the media engine's
// decoders): its tests run one after another, as the program itself runs.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ProdrenalinApplication.Tests
{
  /// <summary>What several test classes use: a private field of a component, and the message loop.</summary>
  static class TestSetup
  {
    public static T Field<T>(object owner, string name)
    {
      return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
    }

    /// <summary>Runs the message loop (the components' timers) until done() or the timeout.</summary>
    public static void PumpUntil(Func<bool> done, int timeoutMs)
    {
      var watch = Stopwatch.StartNew();
      while (!done() && watch.ElapsedMilliseconds < timeoutMs)
      {
        Application.DoEvents();
        System.Threading.Thread.Sleep(5);
      }
    }
  }
}
