// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// A heading line in a menu: bold text on its own background, not clickable.

using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	public class KryptonContextMenuHeading : KryptonContextMenuItemBase
	{
		private string text;

		public KryptonContextMenuHeading() : this("Heading")
		{
		}

		public KryptonContextMenuHeading(string text)
		{
			this.text = text ?? string.Empty;
		}

		public string Text
		{
			get { return text; }
			set { text = value ?? string.Empty; }
		}

		public string ExtraText { get; set; }
		public Image Image { get; set; }

		public override IEnumerable<ToolStripItem> CreateToolStripItems(KryptonContextMenuStyle style)
		{
			ToolStripLabel label = new ToolStripLabel(text, Image);
			label.Font = new Font(SystemFonts.MenuFont, FontStyle.Bold);
			label.BackColor = style.HeadingBackColor;
			label.ForeColor = style.HeadingForeColor;
			label.TextAlign = ContentAlignment.MiddleLeft;
			label.Padding = new System.Windows.Forms.Padding(2, 1, 2, 1);
			return new ToolStripItem[] { label };
		}
	}
}
