using System;

namespace melveLia.MedullaClr.MediaClr {
	/// <summary>
	/// An exact ratio Num/Den, used for frame rates (e.g. 30000/1001), frame durations (the
	/// reciprocal, e.g. 1001/30000) and pixel aspect ratios. A ratio with a zero or negative
	/// part is disabled or invalid.
	/// </summary>
	[Serializable]
	[System.Diagnostics.DebuggerDisplay("{Num}/{Den} ({Rate})")]
	public struct Rational {
		public long Num;
		public long Den;

		public Rational(long num, long den) {
			Num = num;
			Den = den;
		}

		public static readonly Rational Disabled = new Rational(0, 0);
		/// <summary>NTSC video rate, 29.97 frames a second.</summary>
		public static readonly Rational RateNtsc2997 = new Rational(30000, 1001);

		public static bool IsDisabledOrInvalid(Rational r) {
			return r.Num <= 0 || r.Den <= 0;
		}

		/// <summary>The ratio as a real number, 0 when the denominator is 0.</summary>
		public double Rate {
			get { return Den == 0 ? 0.0 : (double)Num / (double)Den; }
		}

		/// <summary>The value as a real number, like Rate (e.g. an audio sample rate).</summary>
		public double ToDouble() {
			return Rate;
		}

		/// <summary>The reciprocal as a real number (for a frame rate: the frame duration in seconds).</summary>
		public double IRate {
			get { return Num == 0 ? 0.0 : (double)Den / (double)Num; }
		}

		/// <summary>Den/Num: a frame rate turns into a frame duration and back.</summary>
		public Rational Inverse {
			get { return new Rational(Den, Num); }
		}

		public Rational Reciprocal {
			get { return Inverse; }
		}

		public static Rational From(long num, long den) {
			return Reduce(num, den);
		}

		/// <summary>
		/// A ratio from a real number: whole numbers give n/1, the NTSC family (n*1000/1001, such as
		/// 29.97, 23.976, 59.94) gives its exact ratio, anything else is kept to 1/1000.
		/// </summary>
		public static Rational From(double rate) {
			if (double.IsNaN(rate) || double.IsInfinity(rate))
				return Disabled;
			double whole = Math.Round(rate);
			if (Math.Abs(rate - whole) < 1e-9)
				return new Rational((long)whole, 1);
			double ntsc = Math.Round(rate * 1.001);
			if (ntsc != 0 && Math.Abs(rate - ntsc * 1000.0 / 1001.0) < 0.0005)
				return new Rational((long)ntsc * 1000, 1001);
			return Reduce((long)Math.Round(rate * 1000.0), 1000);
		}

		static long Gcd(long a, long b) {
			a = Math.Abs(a);
			b = Math.Abs(b);
			while (b != 0) {
				long t = a % b;
				a = b;
				b = t;
			}
			return a;
		}

		static Rational Reduce(long num, long den) {
			if (den < 0) {
				num = -num;
				den = -den;
			}
			long g = Gcd(num, den);
			if (g > 1) {
				num /= g;
				den /= g;
			}
			return new Rational(num, den);
		}

		/// <summary>Equal values, whatever the form: 2/4 equals 1/2.</summary>
		public static bool operator ==(Rational a, Rational b) {
			return a.Num * b.Den == b.Num * a.Den && (a.Den == 0) == (b.Den == 0);
		}

		public static bool operator !=(Rational a, Rational b) {
			return !(a == b);
		}

		public override bool Equals(object obj) {
			return obj is Rational && this == (Rational)obj;
		}

		public override int GetHashCode() {
			Rational r = Reduce(Num, Den);
			return r.Num.GetHashCode() ^ (r.Den.GetHashCode() * 31);
		}

		public override string ToString() {
			return Num + "/" + Den;
		}
	}
}
