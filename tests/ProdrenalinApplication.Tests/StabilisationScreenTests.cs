using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using melveLia.MercalliUI;
using Xunit;

using static ProdrenalinApplication.Tests.TestSetup;

namespace ProdrenalinApplication.Tests
{
  /// <summary>
  /// The option controls and lens page (MercalliUI) bound to the stabilisation service: what the user sets
  /// on them reaches the service's settings, and the service's settings show on them.
  /// </summary>
  public class StabilisationScreenTests
  {
    static T[] All<T>(Control root) where T : Control
    {
      return root.Controls.Cast<Control>().SelectMany(c => (c is T ? new[] { (T)c } : new T[0]).Concat(All<T>(c))).ToArray();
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

    [Fact]
    public void PropPageIntrinsicWritesEditedLensValuesAndUndoRestoresThem()
    {
      using (var service = new MercalliMediaServiceComponent())
      using (var page = new PropPageIntrinsic())
      {
        // a wide-angle camera whose output keeps the fisheye: the page opens in the Keep mode
        service.SetCurrentSourceCameraIntrinsic(CameraIntrinsicInfo.GenericWide());
        service.SetCurrentTargetCameraIntrinsic(CameraIntrinsicInfo.GenericWide());
        CameraIntrinsicInfo source = service.CurrentSourceCameraIntrinsic, target = service.CurrentTargetCameraIntrinsic;
        page.MercalliService = service;
        page.Setup();
        Assert.True(Field<RadioButton>(page, "keepRadioButton").Checked);
        Assert.False(page.UndoAble);

        // the Custom mode edits the output lens apart from the camera lens
        Field<RadioButton>(page, "customRadioButton").Checked = true;
        IntrinsicControl[] lenses = All<IntrinsicControl>(page);
        NumericUpDown[] camera = All<NumericUpDown>(lenses[0]), output = All<NumericUpDown>(lenses[1]);
        camera[1].Value = 1200;                          // camera height
        output[7].Value = 0.25m;                         // output K0
        Assert.Equal(1200, service.CurrentSourceCameraIntrinsic.Height);
        Assert.Equal(0.25, service.CurrentTargetCameraIntrinsic.K0, 6);
        Assert.True(page.UndoAble);

        // Keep: the output lens becomes the camera lens
        Field<RadioButton>(page, "keepRadioButton").Checked = true;
        Assert.True(CameraIntrinsicInfo.Equal(service.CurrentSourceCameraIntrinsic, service.CurrentTargetCameraIntrinsic));

        page.Undo();
        Assert.True(CameraIntrinsicInfo.Equal(source, service.CurrentSourceCameraIntrinsic));
        Assert.True(CameraIntrinsicInfo.Equal(target, service.CurrentTargetCameraIntrinsic));
        Assert.False(page.UndoAble);
      }
    }

    [Fact]
    public void DisposedControlsLeaveTheService()
    {
      using (var service = new MercalliMediaServiceComponent())
      {
        // the charts and the result viewer create no components container; disposing still unhooks them
        int before = Field<System.EventHandler>(service, "MediaChanged")?.GetInvocationList().Length ?? 0;
        var controls = new Control[] { new AmatureFlightSuppressControl { Service = service },
          new AmatureFlightRollControl { Service = service }, new DeshakeViewFrameControl { Service = service } };
        Assert.Equal(before + 3, Field<System.EventHandler>(service, "MediaChanged").GetInvocationList().Length);
        foreach (Control control in controls)
          control.Dispose();
        Assert.Equal(before, Field<System.EventHandler>(service, "MediaChanged")?.GetInvocationList().Length ?? 0);
      }
    }
  }
}
