using System;
using System.Globalization;
using System.Text;
using melveLia.MedullaClr;

namespace melveLia.MedullaClr.MediaClr
{
	// Time codes of MedullaMedia: SMPTE text (HH:MM:SS:FF, drop-frame HH:MM:SS;FF) and value-set
	// entries.
	public partial class MedullaMedia
	{
		/// <summary>
		/// The frames a second the SMPTE text counts (30 for 29.97) and how many frame numbers
		/// drop-frame counting skips each minute but every tenth (2 at 29.97, 4 at 59.94; 0 when
		/// the format or the rate does not drop).
		/// </summary>
		private static void SmpteCounting(long step, long scale, TimeCodeFormatType fmt,
										  out long fps, out long dropFrames)
		{
			fps = Math.Max(1, (long)Math.Round((double)scale / step));
			dropFrames = 0;
			// Drop-frame exists for the NTSC rates fps*1000/1001 with fps a multiple of 30.
			bool ntsc = (scale * 1001 == fps * 1000 * step);
			// Only SmpteNonDropped keeps counting every frame (the rule of NonDroppedTimeCodeFormat).
			if (ntsc && fps % 30 == 0 && fmt != TimeCodeFormatType.SmpteNonDropped)
				dropFrames = fps / 15;
		}

		public static string SmpteTimeCodeTextFrom(TimeCode tc, TimeCodeFormatType fmt)
		{
			if (TimeCode.IsDisabledOrInvalid(tc))
				return "--:--:--:--";
			long fps, drop;
			SmpteCounting(tc.Step, tc.Scale, fmt, out fps, out drop);

			long frame = tc.FrameNumber;
			bool negative = frame < 0;
			if (negative)
				frame = -frame;

			if (drop > 0) {
				// Skip the dropped frame numbers: 'drop' labels at the start of each minute that
				// is not a multiple of ten.
				long perMinute = fps * 60 - drop;
				long perTenMinutes = fps * 600 - drop * 9;
				long tens = frame / perTenMinutes;
				long rest = frame % perTenMinutes;
				frame += drop * 9 * tens;
				if (rest > drop)
					frame += drop * ((rest - drop) / perMinute);
			}

			long ff = frame % fps;
			long totalSeconds = frame / fps;
			long ss = totalSeconds % 60;
			long mm = (totalSeconds / 60) % 60;
			long hh = totalSeconds / 3600;

			StringBuilder sb = new StringBuilder(12);
			if (negative)
				sb.Append('-');
			sb.Append(hh.ToString("00", CultureInfo.InvariantCulture)).Append(':');
			sb.Append(mm.ToString("00", CultureInfo.InvariantCulture)).Append(':');
			sb.Append(ss.ToString("00", CultureInfo.InvariantCulture)).Append(drop > 0 ? ';' : ':');
			sb.Append(ff.ToString(fps > 100 ? "000" : "00", CultureInfo.InvariantCulture));
			return sb.ToString();
		}

		/// <summary>
		/// Reads "[-][[[HH:]MM:]SS:]FF" (':', ';', '.' or ',' between the fields) at frameRate
		/// frames a second into a time code on that rate's frame grid. Fields out of range, and
		/// the frame labels drop-frame counting skips, are refused.
		/// </summary>
		public static bool TryParseSmpteTimeCode(out TimeCode tc, string text, Rational frameRate,
												 TimeCodeFormatType fmt)
		{
			tc = TimeCode.Disabled;
			if (Rational.IsDisabledOrInvalid(frameRate) || string.IsNullOrEmpty(text))
				return false;
			text = text.Trim();
			bool negative = text.StartsWith("-", StringComparison.Ordinal);
			if (negative)
				text = text.Substring(1).Trim();

			string[] parts = text.Split(':', ';', '.', ',');
			if (parts.Length < 1 || parts.Length > 4)
				return false;
			long[] fields = new long[4]; // hh, mm, ss, ff
			for (int i = 0; i < parts.Length; i++) {
				long v;
				if (!long.TryParse(parts[i].Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out v))
					return false;
				fields[4 - parts.Length + i] = v;
			}
			long hh = fields[0], mm = fields[1], ss = fields[2], ff = fields[3];

			long step = frameRate.Den, scale = frameRate.Num;
			long fps, drop;
			SmpteCounting(step, scale, fmt, out fps, out drop);
			// Only the leading field may run over its range (e.g. "90:00" seconds:frames is not).
			if (ff >= fps && parts.Length > 1)
				return false;
			if (ss >= 60 && parts.Length > 2)
				return false;
			if (mm >= 60 && parts.Length > 3)
				return false;

			long frame = ((hh * 60 + mm) * 60 + ss) * fps + ff;
			if (drop > 0) {
				// The label counts as if no frame were dropped; take off the numbers skipped
				// before its minute. The first labels of a dropping minute do not exist.
				long minutes = frame / fps / 60;
				bool minuteStart = (frame / fps) % 60 == 0 && frame % fps < drop;
				if (minuteStart && minutes % 10 != 0)
					return false;
				frame -= drop * (minutes - minutes / 10);
			}
			if (negative)
				frame = -frame;
			tc = new TimeCode(frame * step, step, scale);
			return true;
		}

		/// <summary>The time code stored under id, Disabled when there is none.</summary>
		public static TimeCode GetTimeCode(ValueSet vs, Guid id)
		{
			ValueItem item = vs.GetItem(id);
			if (item != null && item.Value is TimeCode)
				return (TimeCode)item.Value;
			return TimeCode.Disabled;
		}

		public static void SetTimeCode(ValueSet vs, Guid id, TimeCode tc)
		{
			vs.SetItem(new ValueItem(id, ValueItem.Type_TimeCode, tc));
		}

		/// <summary>The time bounds stored under id, Disabled when there are none.</summary>
		public static TimeBounds GetTimeBounds(ValueSet vs, Guid id)
		{
			ValueItem item = vs.GetItem(id);
			if (item != null && item.Value is TimeBounds)
				return (TimeBounds)item.Value;
			return TimeBounds.Disabled;
		}

		public static void SetTimeBounds(ValueSet vs, Guid id, TimeBounds tb)
		{
			vs.SetItem(new ValueItem(id, ValueItem.Type_TimeBounds, tb));
		}
	}
}
