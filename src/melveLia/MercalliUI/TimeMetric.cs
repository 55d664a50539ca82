/*
 * Static helpers for a time axis: picking a rounded tick step, and converting between times and
 * pixel positions across a display range, with noniusScale and noniusOffset applied on top. The
 * three enums are plain value sets.
 */
using System;

namespace melveLia.MercalliUI {

  public static class TimeMetric {

    /// <summary>
    /// Time per pixDistance pixels, divided by noniusScale, is rounded to 1, 2, 5 or 10 times a
    /// power of ten. Example: range 0..100 over 1000 pixels with pixDistance 50 gives 5, kept as 5;
    /// a raw 37 gives shrink 10, 3.7 rounds to 4, becomes 5, so 50.
    /// </summary>
    public static double TimeStep(int pixWidth, int pixDistance, double displayStartTime, double displayEndTime, double noniusScale) {
      double pixTime = (displayEndTime - displayStartTime) / ((double)Math.Max(1, pixWidth) / (double)Math.Max(1, pixDistance));
      pixTime /= noniusScale;
      // An empty or reversed range yields zero or less, which falls back to a step of 1.
      if (pixTime <= 0) {
        pixTime = 1;
      }

      if (pixTime >= 1) {
        int exp = (int)Math.Log10(pixTime);
        double shrink = Math.Pow(10, exp);

        pixTime = Math.Round(pixTime / shrink);
        if (pixTime > 5) pixTime = 10;
        else if (pixTime > 2) pixTime = 5;
        else if (pixTime > 1) pixTime = 2;

        pixTime *= shrink;

      } else {
        // For steps under 1, e.g. 0.037: log10(27.03) truncates to 1, exp 2, shrink 0.01, 3.7
        // rounds to 4, becomes 5, giving 0.05.
        int exp =  1+ (int)Math.Log10(1.0 / pixTime);
        double shrink = Math.Pow(10, -exp);

        pixTime = Math.Round(pixTime / shrink);
        if (pixTime > 5) pixTime = 10;
        else if (pixTime > 2) pixTime = 5;
        else if (pixTime > 1) pixTime = 2;

        pixTime *= shrink;
      }
      return pixTime;
    }

    public static float TimeToPixelPosition(double time, double displayStartTime, double displayEndTime, int leftPixel, int rightPixel, double noniusScale, double noniusOffset) {
      time -= noniusOffset;
      // A range width below 1 is treated as 1, so an empty range does not divide by zero.
      double a = (rightPixel - leftPixel) * (time - displayStartTime) / Math.Max(1, displayEndTime - displayStartTime);

      return ((float)(leftPixel + a * noniusScale));
    }

    // Umkehrfunktion zu TimeToPixelPosition
    public static double PixelPositionToTime(int position, double displayStartTime, double displayEndTime, int leftPixel, int rightPixel, double noniusScale, double noniusOffset) {
      // Shrinks the visible span by noniusScale, matching the multiplication in
      // TimeToPixelPosition.
      displayEndTime = displayStartTime + (displayEndTime - displayStartTime) / noniusScale;

      double time = (position - leftPixel) * (displayEndTime - displayStartTime) / Math.Max(1, rightPixel - leftPixel) + displayStartTime;
      return time + noniusOffset;
    }

    public static double SnapTimeToNearFrame(double time, double fps) {
      if (fps <= 0)
        return time;
      // Rounds down to the start of the frame, e.g. 1.03 at 25 fps gives 25.75, floored to 25, so
      // 1.0.
      time = Math.Floor(time * fps) / fps;
      return time;
    }
  }

  public enum FlighAmatureStatus {
    Normal,
    Active,
    Warn,
    /// <summary>
    /// Ok shares the value of Active, so the two compare equal.
    /// </summary>
    Ok = Active
  }

  public enum FlighAmatureType {
    None,
    Roll,
    Sensor,
    PlaneTranslation,
    GForce,
    Suppress,
    Wind,
    LeftVolt,
    RightVolt,
    CmosMap,
    Vibrations,
    Tilt,
    Test,
  }

  public enum PathologyChartType {
    None,
    TranslationXYCorrection,
    TranslationZCorrection,
    RotationXYCorrection,
    RotationZCorrection,
    RollershutterCorrection,
    ZoomInCorrection
  }

}
