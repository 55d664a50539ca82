// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// The values a label or button shows: its text, extra text and image (and a header's heading and
// description, which are the same two texts under other names).

using System;
using System.Drawing;

namespace ComponentFactory.Krypton.Toolkit
{
	public class ContentValues
	{
		private readonly Action changed;
		private string text = string.Empty;
		private string extraText = string.Empty;
		private Image image;

		public ContentValues(Action changed)
		{
			this.changed = changed;
		}

		public string Text { get { return text; } set { text = value ?? string.Empty; OnChanged(); } }
		public string ExtraText { get { return extraText; } set { extraText = value ?? string.Empty; OnChanged(); } }
		public Image Image { get { return image; } set { image = value; OnChanged(); } }

		private void OnChanged()
		{
			if (changed != null) changed();
		}
	}

	/// <summary>The values of a label.</summary>
	public class LabelValues : ContentValues
	{
		public LabelValues(Action changed) : base(changed) { }
	}

	/// <summary>The values of a button.</summary>
	public class ButtonValues : ContentValues
	{
		public ButtonValues(Action changed) : base(changed) { }
	}

	/// <summary>The values of a header: Heading is the text, Description the extra text.</summary>
	public class HeaderValues : ContentValues
	{
		public HeaderValues(Action changed) : base(changed) { }

		public string Heading { get { return Text; } set { Text = value; } }
		public string Description { get { return ExtraText; } set { ExtraText = value; } }
	}
}
