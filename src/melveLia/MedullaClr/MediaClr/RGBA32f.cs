using System;
using System.Drawing;

namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>A colour as red, green, blue and alpha floats, 0..1 each.</summary>
	[Serializable]
	public struct RGBA32f
	{
		public float R;
		public float G;
		public float B;
		public float A;

		public RGBA32f(float r, float g, float b, float a)
		{
			R = r;
			G = g;
			B = b;
			A = a;
		}

		public static readonly RGBA32f White = new RGBA32f(1, 1, 1, 1);
		public static readonly RGBA32f Black = new RGBA32f(0, 0, 0, 1);
		/// <summary>No colour: every channel outside 0..1.</summary>
		public static readonly RGBA32f Disabled = new RGBA32f(-1, -1, -1, -1);

		/// <summary>True when the service edits a colour; a null service gives false.</summary>
		public static bool Contains(IValueEditorService s)
		{
			return s == null ? false : s.Contains(MediaParam.ValueType_RGBA32f);
		}

		/// <summary>Takes the edited colour; stays unchanged when the service holds none.</summary>
		public void ReadFrom(IValueEditorService s)
		{
			object v = s.GetValue(MediaParam.ValueType_RGBA32f);
			if (v is RGBA32f)
				this = (RGBA32f)v;
		}

		public void WriteTo(IValueEditorService s)
		{
			s.SetValue(MediaParam.ValueType_RGBA32f, this);
		}

		public static RGBA32f FromColor(Color c)
		{
			return new RGBA32f(c.R / 255f, c.G / 255f, c.B / 255f, c.A / 255f);
		}

		/// <summary>The channels clamped to 0..1 and rounded to bytes.</summary>
		public Color ToColor()
		{
			return Color.FromArgb(ToByte(A), ToByte(R), ToByte(G), ToByte(B));
		}

		static int ToByte(float v)
		{
			if (float.IsNaN(v) || v <= 0f)
				return 0;
			if (v >= 1f)
				return 255;
			return (int)Math.Round(v * 255f);
		}

		/// <summary>
		/// The colour of an HSV value; the hue wraps around (1.25 turns is 0.25), saturation and
		/// value are clamped to 0..1, alpha is kept.
		/// </summary>
		public static RGBA32f FromHSV(HSVA32f hsv)
		{
			float h = hsv.H - (float)Math.Floor(hsv.H);
			float s = Math.Min(1f, Math.Max(0f, hsv.S));
			float v = Math.Min(1f, Math.Max(0f, hsv.V));
			float h6 = h * 6f;
			int sector = (int)Math.Floor(h6) % 6;
			float f = h6 - (float)Math.Floor(h6);
			float p = v * (1f - s);
			float q = v * (1f - s * f);
			float t = v * (1f - s * (1f - f));
			switch (sector)
			{
				case 0: return new RGBA32f(v, t, p, hsv.A);
				case 1: return new RGBA32f(q, v, p, hsv.A);
				case 2: return new RGBA32f(p, v, t, hsv.A);
				case 3: return new RGBA32f(p, q, v, hsv.A);
				case 4: return new RGBA32f(t, p, v, hsv.A);
				default: return new RGBA32f(v, p, q, hsv.A);
			}
		}

		/// <summary>Hue 0..1 (0 for a grey), saturation and value 0..1, alpha kept.</summary>
		public HSVA32f ToHSVA32f()
		{
			float max = Math.Max(R, Math.Max(G, B));
			float min = Math.Min(R, Math.Min(G, B));
			float d = max - min;
			float h = 0f;
			if (d > 0f)
			{
				if (max == R)
					h = (G - B) / d;
				else if (max == G)
					h = 2f + (B - R) / d;
				else
					h = 4f + (R - G) / d;
				h /= 6f;
				if (h < 0f)
					h += 1f;
			}
			float s = max > 0f ? d / max : 0f;
			return new HSVA32f(h, s, max, A);
		}

		/// <summary>
		/// The colour's tone: its hue and saturation at full value (brightness), alpha kept; a grey
		/// gives white.
		/// </summary>
		public RGBA32f ToTone()
		{
			HSVA32f hsv = ToHSVA32f();
			hsv.V = 1f;
			return FromHSV(hsv);
		}

		/// <summary>The squared distance of the colours in R, G and B (alpha left out).</summary>
		public static float SquareDistanceRGB(RGBA32f a, RGBA32f b)
		{
			float dr = a.R - b.R, dg = a.G - b.G, db = a.B - b.B;
			return dr * dr + dg * dg + db * db;
		}

		public static bool operator ==(RGBA32f a, RGBA32f b)
		{
			return a.R == b.R && a.G == b.G && a.B == b.B && a.A == b.A;
		}

		public static bool operator !=(RGBA32f a, RGBA32f b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return obj is RGBA32f && this == (RGBA32f)obj;
		}

		public override int GetHashCode()
		{
			return R.GetHashCode() ^ (G.GetHashCode() * 31) ^ (B.GetHashCode() * 17) ^ (A.GetHashCode() * 7);
		}
	}
}
