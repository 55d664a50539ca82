// Stand-in for the ComponentFactory.Krypton.Workspace part of the ComponentFactory.Krypton UI toolkit,
// written from its callers in this program.
// A cell of a workspace: a navigator (tabs and the selected page) that its sequence sizes by its
// StarSize. Clicking into it makes it the workspace's active cell.

using System;
using System.ComponentModel;
using ComponentFactory.Krypton.Navigator;

namespace ComponentFactory.Krypton.Workspace
{
	public class KryptonWorkspaceCell : KryptonNavigator
	{
		string mStarSize = StarSizeText.Default;
		bool mVisible = true;

		public KryptonWorkspaceCell()
		{
			UserActivated += Cell_UserActivated;
		}

		public KryptonWorkspaceCell(string starSize) : this()
		{
			StarSize = starSize;
		}

		/// <summary>The cell's share of its sequence's space: "width,height".</summary>
		public string StarSize
		{
			get { return mStarSize; }
			set
			{
				mStarSize = string.IsNullOrEmpty(value) ? StarSizeText.Default : value;
				KryptonWorkspace workspace = Workspace;
				if (workspace != null)
					workspace.PerformLayout();
			}
		}

		public string UniqueName { get; set; }

		/// <summary>
		/// Whether the cell takes part in the workspace. A hidden cell leaves its space to the others;
		/// the value stays as set even while the form is not shown.
		/// </summary>
		public new bool Visible
		{
			get { return mVisible; }
			set
			{
				mVisible = value;
				base.Visible = value;
				KryptonWorkspace workspace = Workspace;
				if (workspace != null)
					workspace.PerformLayout();
			}
		}

		internal KryptonWorkspaceSequence ParentSequence { get; set; }

		/// <summary>Shows or hides the cell as the workspace's layout places it, leaving Visible as set.</summary>
		internal void SetShown(bool shown)
		{
			if (base.Visible != shown)
				base.Visible = shown;
		}

		/// <summary>The workspace this cell belongs to, if it is in one.</summary>
		internal KryptonWorkspace Workspace
		{
			get { return ParentSequence == null ? null : ParentSequence.Workspace; }
		}

		void Cell_UserActivated(object sender, EventArgs e)
		{
			KryptonWorkspace workspace = Workspace;
			if (workspace != null)
				workspace.ActiveCell = this;
		}
	}
}
