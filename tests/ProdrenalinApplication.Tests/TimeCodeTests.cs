/*
 * Checks the media library's time arithmetic. It covers SMPTE text at drop-frame NTSC and at 25
 * fps and parsing that text back, exact rational rates, rounding seconds onto a frame grid,
 * comparing and adding across timebases, and the end of a slice collection. Frame builds frame n
 * of a rate in that rate's timebase, and most cases start from it.
 */
using System;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using Xunit;

namespace ProdrenalinApplication.Tests
{
  public class TimeCodeTests
  {
    static TimeCode Frame(long n, Rational rate)
    {
      // Frame n is n·Den ticks with step Den and scale Num. For example, frame 30 at 30000/1001 is
      // 30030/30000 = 1.001 s.
      return TimeCode.From(n * rate.Den, rate.Den, rate.Num);
    }

    [Fact]
    public void SmpteTextAtNtscCountsDropFrameAndReadsBack()
    {
      Rational ntsc = Rational.From(29.97);
      // 29.97 becomes the exact NTSC rate 30000/1001, not 2997/100.
      Assert.Equal(new Rational(30000, 1001), ntsc);
      // Drop-frame skips labels ;00 and ;01 each minute but every tenth.
      var cases = new[] {
        Tuple.Create(1799L, "00:00:59;29"), Tuple.Create(1800L, "00:01:00;02"),
        Tuple.Create(17982L, "00:10:00;00"), Tuple.Create(107892L, "01:00:00;00"),
        Tuple.Create(-5L, "-00:00:00;05") };
      foreach (var c in cases)
      {
        // Unspecified writes drop-frame at this rate, as the ';' in each expected text shows. Each
        // text must then parse back to its frame number.
        string text = MedullaMedia.SmpteTimeCodeTextFrom(Frame(c.Item1, ntsc), TimeCodeFormatType.Unspecified);
        Assert.Equal(c.Item2, text);
        TimeCode back;
        Assert.True(MedullaMedia.TryParseSmpteTimeCode(out back, text, ntsc, TimeCodeFormatType.Unspecified));
        Assert.Equal(c.Item1, back.FrameNumber);
      }
      // Non-dropped counting keeps every label, so an hour of video reads short of 01:00:00.
      Assert.Equal("00:59:56:12", MedullaMedia.SmpteTimeCodeTextFrom(Frame(107892, ntsc), TimeCodeFormatType.SmpteNonDropped));
      TimeCode tc;
      // ;00 at minute 1 is a dropped label, so it names no frame and parsing fails.
      Assert.False(MedullaMedia.TryParseSmpteTimeCode(out tc, "00:01:00;00", ntsc, TimeCodeFormatType.Unspecified));
    }

    [Fact]
    public void SmpteTextAt25FpsAndRefusedFields()
    {
      Rational pal = Rational.From(25.0);
      // 3661.5 s is 1 h 1 min 1 s and 12.5 frames at 25 fps. The half frame rounds up, giving :13.
      TimeCode tc = TimeCode.FromRoundSeconds(3661.5, pal.Reciprocal);
      Assert.Equal("01:01:01:13", MedullaMedia.SmpteTimeCodeTextFrom(tc, TimeCodeFormatType.Unspecified));
      TimeCode back;
      Assert.True(MedullaMedia.TryParseSmpteTimeCode(out back, "01:01:01:13", pal, TimeCodeFormatType.Unspecified));
      Assert.True(TimeCode.ValueEquals(tc, back));
      // Short text counts fields from the right: 2 s and 5 frames is 2·25+5 = 55.
      Assert.True(MedullaMedia.TryParseSmpteTimeCode(out back, "2:05", pal, TimeCodeFormatType.Unspecified));
      Assert.Equal(55, back.FrameNumber);
      // At 25 fps frames run 0..24 and minutes 0..59. Field 25, minute 61 and a non-number are all
      // refused.
      Assert.False(MedullaMedia.TryParseSmpteTimeCode(out back, "00:00:00:25", pal, TimeCodeFormatType.Unspecified));
      Assert.False(MedullaMedia.TryParseSmpteTimeCode(out back, "00:61:00:00", pal, TimeCodeFormatType.Unspecified));
      Assert.False(MedullaMedia.TryParseSmpteTimeCode(out back, "1:x", pal, TimeCodeFormatType.Unspecified));
    }

    [Fact]
    public void RationalTimebasesRoundAndCompareExactly()
    {
      // The reciprocal of the NTSC rate is the frame duration, 1001/30000 s.
      Rational duration = Rational.RateNtsc2997.Reciprocal;
      Assert.Equal(1001, duration.Num);
      Assert.Equal(30000, duration.Den);
      Assert.Equal(1001.0 / 30000.0, Rational.RateNtsc2997.IRate, 12);
      // 23.976 becomes 24000/1001, while 12.5 stays the exact 25/2.
      Assert.Equal(new Rational(24000, 1001), Rational.From(23.976));
      Assert.Equal(new Rational(25, 2), Rational.From(12.5));

      // One second lies between frames 29 (0.9676 s) and 30 (1.001 s).
      TimeCode second = TimeCode.FromSeconds(1.0);
      // One second is 29.97 frames, so floor gives 29 and both ceiling and Round give 30.
      Assert.Equal(29, TimeCode.FromRoundFloor(second, duration).FrameNumber);
      Assert.Equal(30, TimeCode.FromRoundCeil(second, duration).FrameNumber);
      Assert.Equal(30, TimeCode.FromRound(second, duration).FrameNumber);
      TimeCode ticks = TimeCode.ChangeTimebase(second, duration, TimeCode.TimeCodeRound.Round);
      // In the 1/30000 scale, Round keeps one second as exactly 30000 ticks. FormatFloor snaps
      // down to a frame boundary, 29·1001 = 29029.
      Assert.Equal(30000, ticks.Value);
      Assert.Equal(29029, TimeCode.ChangeTimebase(second, duration, TimeCode.TimeCodeRound.FormatFloor).Value);

      // Across timebases: compare by time, add in the left operand's timebase.
      TimeCode f30 = Frame(30, Rational.RateNtsc2997);
      // Frame 30 is 1.001 s, which is later than 1 s.
      Assert.True(f30 > second);
      Assert.True(TimeCode.ValueEquals(ticks, second));
      // Both hold one second in different timebases. ValueEquals compares the time alone, while ==
      // tells them apart.
      Assert.False(ticks == second);
      TimeCode sum = f30 + TimeCode.FromSeconds(1.001);
      // The added 1.001 s counts as 30 frames in f30's timebase, so the sum is frame 60.
      Assert.Equal(60, sum.FrameNumber);
      Assert.True(TimeCode.IsDisabledOrInvalid(TimeCode.FromRound(TimeCode.Disabled, duration)));
    }

    [Fact]
    public void TimeSlicesFindTheirEndAcrossTimebases()
    {
      var slices = new MediaTimeSliceCollection();
      Rational pal = new Rational(25, 1);
      // a covers 0..2 s at 25 fps. b covers 10..75 NTSC frames. The folder slice has disabled
      // bounds.
      slices.AddSlice(Guid.Empty, TimeBounds.FromFromAbsValue(Frame(0, pal), Frame(50, pal)), TimeBounds.Disabled, "a");
      slices.AddSlice(Guid.Empty, TimeBounds.FromFromAbsValue(Frame(10, Rational.RateNtsc2997), Frame(75, Rational.RateNtsc2997)), TimeBounds.Disabled, "b");
      slices.AddSlice(Guid.Empty, TimeBounds.Disabled, TimeBounds.Disabled, "folder");
      // 75 NTSC frames (2.5025 s) end later than 50 PAL frames (2 s); the folder counts not.
      Assert.Equal(2.5025, slices.MaxTimeCode().Time, 6);
    }
  }
}
