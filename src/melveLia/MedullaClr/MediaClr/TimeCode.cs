using System;

namespace melveLia.MedullaClr.MediaClr {
	/// <summary>
	/// A point in time as Value ticks of 1/Scale second on a grid of Step ticks (one frame).
	/// At 29.97 fps a frame lasts 1001/30000 s: Step 1001, Scale 30000, frame n has Value n*1001.
	/// A time code with no positive Scale or Step is disabled (or invalid).
	/// </summary>
	[Serializable]
	[System.Diagnostics.DebuggerDisplay("{Value}/{Scale} step {Step} ({Time} s)")]
	public struct TimeCode {
		public long Value;
		public long Step;
		public long Scale;

		/// <summary>
		/// How a change of timebase rounds: Round, Floor and Ceiling round to the new tick;
		/// the Format forms round to a whole frame (a multiple of the new Step).
		/// </summary>
		public enum TimeCodeRound {
			Round,
			Floor,
			Ceiling,
			FormatRound,
			FormatFloor,
			FormatCeil,
		}

		/// <summary>Ticks a second of the time codes made from seconds.</summary>
		public const long SecondsScale = 10000000;

		public static readonly TimeCode Disabled = new TimeCode(0, 0, 0);
		public static readonly TimeCode Zero = new TimeCode(0, 1, SecondsScale);
		/// <summary>Frame 0 at NTSC 29.97 fps.</summary>
		public static readonly TimeCode Ntsc2997Frame0 = new TimeCode(0, 1001, 30000);

		public TimeCode(long value, long step, long scale) {
			Value = value;
			Step = step;
			Scale = scale;
		}

		public static bool IsDisabledOrInvalid(TimeCode tc) {
			return tc.Scale <= 0 || tc.Step <= 0;
		}

		/// <summary>The time in seconds; 0 when disabled.</summary>
		public double Time {
			get { return Scale <= 0 ? 0.0 : (double)Value / (double)Scale; }
		}

		/// <summary>The frame this time falls in (rounded down, also before 0).</summary>
		public long FrameNumber {
			get { return Step <= 0 ? 0 : FloorDiv(Value, Step); }
		}

		public static TimeCode From(long value, long step, long scale) {
			return new TimeCode(value, step, scale);
		}

		/// <summary>Value ticks in the timebase of one frame duration (Num ticks of 1/Den s).</summary>
		public static TimeCode From(long value, Rational frameDuration) {
			return new TimeCode(value, frameDuration.Num, frameDuration.Den);
		}

		public static TimeCode FromSeconds(double seconds) {
			return new TimeCode((long)Math.Round(seconds * SecondsScale), 1, SecondsScale);
		}

		/// <summary>The frame nearest to the given seconds, at the given frame duration.</summary>
		public static TimeCode FromRoundSeconds(double seconds, Rational frameDuration) {
			if (Rational.IsDisabledOrInvalid(frameDuration))
				return Disabled;
			double frames = seconds * frameDuration.Den / frameDuration.Num;
			long frame = (long)Math.Round(frames, MidpointRounding.AwayFromZero);
			return new TimeCode(frame * frameDuration.Num, frameDuration.Num, frameDuration.Den);
		}

		/// <summary>tc on the frame grid of frameDuration, to the nearest frame.</summary>
		public static TimeCode FromRound(TimeCode tc, Rational frameDuration) {
			return ChangeTimebase(tc, frameDuration, TimeCodeRound.FormatRound);
		}

		/// <summary>tc on the frame grid of frameDuration, to the frame it falls in.</summary>
		public static TimeCode FromRoundFloor(TimeCode tc, Rational frameDuration) {
			return ChangeTimebase(tc, frameDuration, TimeCodeRound.FormatFloor);
		}

		/// <summary>tc on the frame grid of frameDuration, to the next frame start unless on one.</summary>
		public static TimeCode FromRoundCeil(TimeCode tc, Rational frameDuration) {
			return ChangeTimebase(tc, frameDuration, TimeCodeRound.FormatCeil);
		}

		/// <summary>
		/// Re-expresses tc in the timebase of frameDuration (Step = Num, Scale = Den), exactly
		/// and then rounded as asked. A disabled tc or duration gives Disabled.
		/// </summary>
		public static TimeCode ChangeTimebase(TimeCode tc, Rational frameDuration, TimeCodeRound round) {
			if (IsDisabledOrInvalid(tc) || Rational.IsDisabledOrInvalid(frameDuration))
				return Disabled;
			long step = frameDuration.Num;
			long scale = frameDuration.Den;
			// tc.Value/tc.Scale seconds = tc.Value*scale/tc.Scale new ticks.
			decimal num = (decimal)tc.Value * scale;
			decimal den = tc.Scale;
			long value;
			switch (round) {
				case TimeCodeRound.Floor:
					value = (long)Math.Floor(num / den);
					break;
				case TimeCodeRound.Ceiling:
					value = (long)Math.Ceiling(num / den);
					break;
				case TimeCodeRound.FormatRound:
					value = (long)Math.Round(num / (den * step), MidpointRounding.AwayFromZero) * step;
					break;
				case TimeCodeRound.FormatFloor:
					value = (long)Math.Floor(num / (den * step)) * step;
					break;
				case TimeCodeRound.FormatCeil:
					value = (long)Math.Ceiling(num / (den * step)) * step;
					break;
				default:
					value = (long)Math.Round(num / den, MidpointRounding.AwayFromZero);
					break;
			}
			return new TimeCode(value, step, scale);
		}

		/// <summary>Same time, whatever the timebase; two disabled time codes are equal too.</summary>
		public static bool ValueEquals(TimeCode a, TimeCode b) {
			bool ad = IsDisabledOrInvalid(a);
			bool bd = IsDisabledOrInvalid(b);
			if (ad || bd)
				return ad == bd;
			return Compare(a, b) == 0;
		}

		/// <summary>Orders by time: -1, 0 or 1.</summary>
		static int Compare(TimeCode a, TimeCode b) {
			if (a.Scale == b.Scale)
				return a.Value.CompareTo(b.Value);
			decimal l = (decimal)a.Value * b.Scale;
			decimal r = (decimal)b.Value * a.Scale;
			return l.CompareTo(r);
		}

		public static TimeCode Max(TimeCode a, TimeCode b) {
			return a >= b ? a : b;
		}

		/// <summary>tc when within [min, max], else the bound it passes.</summary>
		public static TimeCode Clamp(TimeCode tc, TimeCode min, TimeCode max) {
			if (tc < min)
				return min;
			if (tc > max)
				return max;
			return tc;
		}

		public static void Swap(ref TimeCode a, ref TimeCode b) {
			TimeCode t = a;
			a = b;
			b = t;
		}

		/// <summary>
		/// The sum in the timebase of a (b re-expressed to a's ticks, rounded); a disabled
		/// operand leaves the other one.
		/// </summary>
		public static TimeCode operator +(TimeCode a, TimeCode b) {
			if (IsDisabledOrInvalid(b))
				return a;
			if (IsDisabledOrInvalid(a))
				return b;
			return new TimeCode(a.Value + InTicksOf(b, a.Scale), a.Step, a.Scale);
		}

		public static TimeCode operator -(TimeCode a, TimeCode b) {
			if (IsDisabledOrInvalid(b))
				return a;
			if (IsDisabledOrInvalid(a))
				return new TimeCode(-b.Value, b.Step, b.Scale);
			return new TimeCode(a.Value - InTicksOf(b, a.Scale), a.Step, a.Scale);
		}

		static long InTicksOf(TimeCode tc, long scale) {
			if (tc.Scale == scale)
				return tc.Value;
			return (long)Math.Round((decimal)tc.Value * scale / tc.Scale, MidpointRounding.AwayFromZero);
		}

		public static bool operator <(TimeCode a, TimeCode b) { return Compare(a, b) < 0; }
		public static bool operator >(TimeCode a, TimeCode b) { return Compare(a, b) > 0; }
		public static bool operator <=(TimeCode a, TimeCode b) { return Compare(a, b) <= 0; }
		public static bool operator >=(TimeCode a, TimeCode b) { return Compare(a, b) >= 0; }

		/// <summary>The same time code: same value, step and scale.</summary>
		public static bool operator ==(TimeCode a, TimeCode b) {
			return a.Value == b.Value && a.Step == b.Step && a.Scale == b.Scale;
		}

		public static bool operator !=(TimeCode a, TimeCode b) {
			return !(a == b);
		}

		public override bool Equals(object obj) {
			return obj is TimeCode && this == (TimeCode)obj;
		}

		public override int GetHashCode() {
			return Value.GetHashCode() ^ (Step.GetHashCode() * 31) ^ (Scale.GetHashCode() * 17);
		}

		public override string ToString() {
			return MedullaMedia.SmpteTimeCodeTextFrom(this, TimeCodeFormatType.Unspecified);
		}

		internal static long FloorDiv(long a, long b) {
			long q = a / b;
			if ((a % b != 0) && ((a < 0) != (b < 0)))
				q--;
			return q;
		}
	}
}
