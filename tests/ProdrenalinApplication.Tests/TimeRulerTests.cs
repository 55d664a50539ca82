using melveLia.MercalliUI;
using Xunit;

namespace ProdrenalinApplication.Tests
{
  public class TimeRulerTests
  {
    [Fact]
    public void TimeStepRoundsToOneTwoFiveAndPixelsMapBackToTime()
    {
      // 10 s over 100 px with a tick every 37 px: 3.7 s rounds up to 5 s; 0.037 s to 0.05 s.
      Assert.Equal(5.0, TimeMetric.TimeStep(100, 37, 0, 10, 1), 6);
      Assert.Equal(0.05, TimeMetric.TimeStep(1000, 37, 0, 1, 1), 6);
      float x = TimeMetric.TimeToPixelPosition(2.5, 0, 10, 0, 400, 1, 0);
      Assert.Equal(100f, x, 3);
      Assert.Equal(2.5, TimeMetric.PixelPositionToTime(100, 0, 10, 0, 400, 1, 0), 6);
      Assert.Equal(1.9, TimeMetric.SnapTimeToNearFrame(1.99, 10), 6);
    }
  }
}
