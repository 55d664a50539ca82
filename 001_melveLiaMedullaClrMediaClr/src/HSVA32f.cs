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
	}
}
