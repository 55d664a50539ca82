using System;

namespace melveLia.MedullaClr.MediaClr {
	/// <summary>
	/// A time range from Start (included) to End (excluded). Disabled when either end is
	/// disabled; invalid when End lies before Start.
	/// </summary>
	[Serializable]
	[System.Diagnostics.DebuggerDisplay("{Start.Time} - {End.Time}")]
	public struct TimeBounds {
		public TimeCode Start;
		public TimeCode End;

		public TimeBounds(TimeCode start, TimeCode end) {
			Start = start;
			End = end;
		}

		public static readonly TimeBounds Disabled = new TimeBounds(TimeCode.Disabled, TimeCode.Disabled);

		public static bool IsDisabledOrInvalid(TimeBounds tb) {
			return TimeCode.IsDisabledOrInvalid(tb.Start) || TimeCode.IsDisabledOrInvalid(tb.End)
				|| tb.End < tb.Start;
		}

		/// <summary>The bounds from two absolute time codes, start and end (not start and length).</summary>
		public static TimeBounds FromFromAbsValue(TimeCode start, TimeCode end) {
			return new TimeBounds(start, end);
		}

		/// <summary>The length of the range, End - Start.</summary>
		public TimeCode Duration {
			get { return End - Start; }
		}

		public static bool operator ==(TimeBounds a, TimeBounds b) {
			return a.Start == b.Start && a.End == b.End;
		}

		public static bool operator !=(TimeBounds a, TimeBounds b) {
			return !(a == b);
		}

		public override bool Equals(object obj) {
			return obj is TimeBounds && this == (TimeBounds)obj;
		}

		public override int GetHashCode() {
			return Start.GetHashCode() ^ (End.GetHashCode() * 31);
		}
	}
}
