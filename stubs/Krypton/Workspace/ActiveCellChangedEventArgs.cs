// Stand-in for the ComponentFactory.Krypton.Workspace part of the ComponentFactory.Krypton UI toolkit,
// written from its callers in this program.
// What KryptonWorkspace.ActiveCellChanged tells: the cell that was active and the one that is now.

using System;

namespace ComponentFactory.Krypton.Workspace
{
	public class ActiveCellChangedEventArgs : EventArgs
	{
		public ActiveCellChangedEventArgs(KryptonWorkspaceCell oldCell, KryptonWorkspaceCell newCell)
		{
			OldCell = oldCell;
			NewCell = newCell;
		}

		/// <summary>The cell that was active before, or null.</summary>
		public KryptonWorkspaceCell OldCell { get; private set; }

		/// <summary>The cell that is active now, or null.</summary>
		public KryptonWorkspaceCell NewCell { get; private set; }
	}
}
