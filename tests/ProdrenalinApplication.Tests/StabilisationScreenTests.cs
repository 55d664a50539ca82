using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using melveLia.MercalliUI;
using Xunit;

namespace ProdrenalinApplication.Tests
{
  /// <summary>
  /// 004's option controls and lens page bound to the stabilisation service: what the user sets
  /// on them reaches the service's settings, and the service's settings show on them.
  /// </summary>
  public class StabilisationScreenTests
  {
    static T[] All<T>(Control root) where T : Control
    {
      return root.Controls.Cast<Control>().SelectMany(c => (c is T ? new[] { (T)c } : new T[0]).Concat(All<T>(c))).ToArray();
    }

    static T Field<T>(object owner, string name)
    {
      return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
    }

    [Fact]
    public void OptionCheckboxWritesItsSettingToTheServiceAndFollowsIt()
    {
      using (var service = new MercalliMediaServiceComponent())
      using (var box = new OptionCheckboxControl())
      using (var axis = new OptionCheckboxControl())
      {
        // the designer's name of the camera-path option, the check box's own switch names it CamSmoothness
        box.Option = SettingsOption.CameraSmooth;
        box.Service = service;
        var check = (CheckBox)box.InnerControl;
        bool before = service.CameraSmoothEnabled;
        Assert.Equal(before, check.Checked);

        check.Checked = !before;                         // the user clicks the box
        Assert.Equal(!before, service.CameraSmoothEnabled);

        service.SetCameraSmoothEnabled(before);          // e.g. a preset or undo changes it
        Assert.Equal(before, check.Checked);
        Assert.Equal(before, service.CameraSmoothEnabled); // the refresh is not written back

        // an axis option follows the processing switch: greyed out while processing is off
        axis.Option = SettingsOption.XSmoothness;
        axis.Service = service;
        Assert.Equal(service.ProcessingEnabled, axis.InnerControl.Enabled);
      }
    }
  }
}
