// Stand-in for the ComponentFactory.Krypton.Ribbon part of the ComponentFactory.Krypton UI toolkit,
// written from its callers in this program.
// An entry of the application button's list of recent documents; clicking it in the menu raises
// its Click.

using System;
using System.ComponentModel;
using System.Drawing;

namespace ComponentFactory.Krypton.Ribbon
{
	public class KryptonRibbonRecentDoc : Component, IRibbonOwned
	{
		string mText = string.Empty;

		/// <summary>Raised when the user clicks the entry in the application menu.</summary>
		public event EventHandler Click;

		object IRibbonOwned.Owner { get; set; }

		public string Text
		{
			get { return mText; }
			set { mText = value ?? string.Empty; }
		}

		public string ExtraText { get; set; }
		public Image Image { get; set; }
		public object Tag { get; set; }

		/// <summary>Clicks the entry as the user does.</summary>
		public void PerformClick()
		{
			OnClick(EventArgs.Empty);
		}

		protected virtual void OnClick(EventArgs e)
		{
			Click?.Invoke(this, e);
		}
	}
}
