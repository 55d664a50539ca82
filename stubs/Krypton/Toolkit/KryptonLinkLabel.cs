// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// A label drawn as a link (underlined, hand cursor); LinkVisited changes its colour.

using System;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	public class KryptonLinkLabel : KryptonLabel
	{
		private bool linkVisited;

		public KryptonLinkLabel()
		{
			Cursor = Cursors.Hand;
			ApplyLinkStyle();
		}

		public bool LinkVisited
		{
			get { return linkVisited; }
			set { linkVisited = value; ApplyLinkStyle(); }
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			if (!Font.Underline) Font = new Font(Font, Font.Style | FontStyle.Underline);
		}

		private void ApplyLinkStyle()
		{
			if (!Font.Underline) Font = new Font(Font, Font.Style | FontStyle.Underline);
			StateNormal.ShortText.Color1 = linkVisited ? Color.MediumPurple : Color.CornflowerBlue;
		}
	}
}
