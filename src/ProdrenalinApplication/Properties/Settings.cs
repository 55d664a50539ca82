namespace ProdrenalinApplication.Properties
{
  /// <summary>
  /// The program's user settings; Program.Main saves them when the main window has closed.
  /// </summary>
  internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
  {
    private static Settings defaultInstance = (Settings)global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings());

    public static Settings Default
    {
      get { return defaultInstance; }
    }
  }
}
