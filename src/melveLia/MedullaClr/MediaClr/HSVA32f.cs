using System;

namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>
	/// A colour as hue, saturation, value and alpha, each 0..1 (hue in turns: 0.5 is half way
	/// around the colour circle).
	/// </summary>
	[Serializable]
	public struct HSVA32f
	{
		public float H;
		public float S;
		public float V;
		public float A;

		public HSVA32f(float h, float s, float v, float a)
		{
			H = h;
			S = s;
			V = v;
			A = a;
		}

		public static bool operator ==(HSVA32f a, HSVA32f b)
		{
			return a.H == b.H && a.S == b.S && a.V == b.V && a.A == b.A;
		}

		public static bool operator !=(HSVA32f a, HSVA32f b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return obj is HSVA32f && this == (HSVA32f)obj;
		}

		public override int GetHashCode()
		{
			return H.GetHashCode() ^ (S.GetHashCode() * 31) ^ (V.GetHashCode() * 17) ^ (A.GetHashCode() * 7);
		}
	}
}
