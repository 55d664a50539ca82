// Stand-in for the ComponentFactory.Krypton.Ribbon part of the ComponentFactory.Krypton UI toolkit,
// written from its callers in this program.
// A context of a ribbon: the name its contextual tabs refer to, and the title and colour they are
// drawn with while the context is selected.

using System.ComponentModel;
using System.Drawing;

namespace ComponentFactory.Krypton.Ribbon
{
	public class KryptonRibbonContext : Component, IRibbonOwned
	{
		string mContextName = string.Empty;
		string mContextTitle = string.Empty;
		Color mContextColor = Color.Red;

		object IRibbonOwned.Owner { get; set; }

		public string ContextName
		{
			get { return mContextName; }
			set { mContextName = value ?? string.Empty; RibbonNode.Changed(this, true); }
		}

		/// <summary>The title shown over the context's tabs.</summary>
		public string ContextTitle
		{
			get { return mContextTitle; }
			set { mContextTitle = value ?? string.Empty; RibbonNode.Changed(this, true); }
		}

		/// <summary>The colour the context's tabs are marked with.</summary>
		public Color ContextColor
		{
			get { return mContextColor; }
			set { mContextColor = value; RibbonNode.Changed(this, true); }
		}
	}
}
