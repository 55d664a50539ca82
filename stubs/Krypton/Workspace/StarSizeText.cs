// Stand-in for the ComponentFactory.Krypton.Workspace part of the ComponentFactory.Krypton UI toolkit,
// written from its callers in this program.
// Reads and writes the StarSize of a workspace cell or sequence: "width,height", each either "N*"
// (a share of the space its sequence hands out along its orientation) or "N" (a fixed size in pixels).

using System;
using System.Globalization;

namespace ComponentFactory.Krypton.Workspace
{
	internal struct StarValue
	{
		public double Value;
		public bool IsStar;

		public static StarValue Parse(string text)
		{
			StarValue result = new StarValue { Value = 50, IsStar = true };
			if (string.IsNullOrEmpty(text))
				return result;
			text = text.Trim();
			bool star = text.EndsWith("*", StringComparison.Ordinal);
			string number = star ? text.Substring(0, text.Length - 1) : text;
			double value;
			if (number.Length == 0)
				value = 1;
			else if (!double.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out value) || value < 0)
				return result;
			result.Value = value;
			result.IsStar = star;
			return result;
		}

		public override string ToString()
		{
			string number = Math.Round(Value, 2).ToString(CultureInfo.InvariantCulture);
			return IsStar ? number + "*" : number;
		}
	}

	internal static class StarSizeText
	{
		public const string Default = "50*,50*";

		/// <summary>The width (horizontal) or height (vertical) part of a StarSize.</summary>
		public static StarValue Part(string starSize, bool width)
		{
			string[] parts = (starSize ?? Default).Split(',');
			if (parts.Length < 2)
				return StarValue.Parse(parts[0]);
			return StarValue.Parse(width ? parts[0] : parts[1]);
		}

		/// <summary>The StarSize with its width or height part replaced.</summary>
		public static string WithPart(string starSize, bool width, StarValue value)
		{
			string[] parts = (starSize ?? Default).Split(',');
			string w = parts[0];
			string h = parts.Length > 1 ? parts[1] : parts[0];
			if (width)
				w = value.ToString();
			else
				h = value.ToString();
			return w.Trim() + "," + h.Trim();
		}
	}
}
