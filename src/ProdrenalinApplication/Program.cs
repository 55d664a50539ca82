/*
 * Starts the application: command-line switches turn on Medulla verbose, debug, tryout or no-GPU
 * settings and set ForensicMode, and a splash screen is shown. The main form then runs between
 * MasterBootstrap Startup and Cleanup, and program and user settings are saved after it closes.
 * The splash is disposed on the first idle event once the message loop runs.
 */
using System;
using System.Windows.Forms;

using ProdrenalinApplication.Properties;
using melveLia.pSystemClr;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.MediaClr.Krypton;

namespace ProdrenalinApplication
{
  static class Program
  {
    public static bool ForensicMode = false;
    static FormSplash Splash;

    [System.STAThread]
    static void Main()
    {
      // The first argument is the executable path, so starting a program whose name ends in
      // Forensic.exe also sets forensic mode; the switches are compared exactly and are
      // case-sensitive.
      foreach (String arg in System.Environment.GetCommandLineArgs())
      {
        if (arg == "-verbose")
        {
          Medulla.ActivateVerbose();
        }
        else
        if (arg == "-debug")
        {
          Medulla.ActivateDebug();
        }
        else
        if (arg == "-tryout")
        {
          PAV2ServiceComponentClr.Tryout();
        }
        else
        if (arg == "-nogpu")
        {
          Medulla.EnvarcSetBool(MediaParam.EnvarcGpuEnabled, false);
        }
        else
        if ((arg == "-forensic") || arg.EndsWith("Forensic.exe", System.StringComparison.InvariantCultureIgnoreCase))
        {
          ForensicMode = true;
        }
      }
      Medulla.EnvReadArgs();
      Medulla.VerboseWriteLine("Run: " + System.Environment.CommandLine);
      Medulla.VerboseWriteLine("pwd: " + System.Environment.CurrentDirectory);

      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);

      // ForensicMode picks the splash variant, 1 for forensic and 0 otherwise.
      Splash = new FormSplash(ForensicMode?1:0);
      Splash.Show();
      // Paints the splash now, because the message loop has not started yet.
      Splash.Update();
      Application.Idle += Application_Idle;
      Application.ThreadException += Application_ThreadException;

      AppKeysComponent.Install();

      using (MasterBootstrap masterBootstrap = new MasterBootstrap())
      {
        masterBootstrap.Startup();

        melveLia.pSystemClr.Localize.ApplyCulture();
        RibbonMediaTranscodeUIGrearComponent.LoadProgramSettings();

        // Blocks until the main form closes; the settings below are saved only after that.
        Application.Run(new FormProdrenalin());

        RibbonMediaTranscodeUIGrearComponent.SaveProgramSettings();

        if (Settings.Default != null)
        {
          Settings.Default.Save();
        }

        // Forces a collection and waits for pending finalizers so they have run before the
        // bootstrap's Cleanup.
        System.GC.Collect();
        System.GC.WaitForPendingFinalizers();

        masterBootstrap.Cleanup();
      }
      Medulla.VerboseWriteLine("Exit: " + System.Environment.CommandLine);
    }

    /// <summary>
    /// Logs exceptions thrown on the UI thread; with this handler attached, Windows Forms shows no
    /// default error dialog.
    /// </summary>
    private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
    {
      Medulla.VerboseException(e.Exception);
    }

    /// <summary>
    /// The first idle event disposes the splash, and the next one unsubscribes this handler.
    /// </summary>
    private static void Application_Idle(object sender, EventArgs e)
    {
      if (Splash != null)
      {
        Splash.Dispose();
        Splash = null;
      }
      else
      {
        Application.Idle -= Application_Idle;
      }
    }
  }
}
