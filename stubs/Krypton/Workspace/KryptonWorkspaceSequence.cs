// Stand-in for the ComponentFactory.Krypton.Workspace part of the ComponentFactory.Krypton UI toolkit,
// written from its callers in this program.
// A sequence of a workspace: lays its children (cells and sequences) out side by side (Horizontal)
// or stacked (Vertical), each taking the share of the space its StarSize asks for.

using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Workspace
{
	public class KryptonWorkspaceSequence : Component
	{
		Orientation mOrientation = Orientation.Horizontal;
		string mStarSize = StarSizeText.Default;
		bool mVisible = true;

		public KryptonWorkspaceSequence()
		{
			Children = new KryptonWorkspaceCollection(this);
		}

		public KryptonWorkspaceSequence(Orientation orientation) : this()
		{
			mOrientation = orientation;
		}

		/// <summary>The cells and sequences laid out by this sequence.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public KryptonWorkspaceCollection Children { get; private set; }

		/// <summary>Horizontal lays the children out left to right, Vertical top to bottom.</summary>
		public Orientation Orientation
		{
			get { return mOrientation; }
			set { mOrientation = value; LayoutChanged(); }
		}

		/// <summary>The share of its parent sequence's space: "width,height".</summary>
		public string StarSize
		{
			get { return mStarSize; }
			set { mStarSize = string.IsNullOrEmpty(value) ? StarSizeText.Default : value; LayoutChanged(); }
		}

		public string UniqueName { get; set; }

		public bool Visible
		{
			get { return mVisible; }
			set { mVisible = value; LayoutChanged(); }
		}

		internal KryptonWorkspaceSequence ParentSequence { get; set; }

		/// <summary>Set on the root sequence only.</summary>
		internal KryptonWorkspace OwnerWorkspace { get; set; }

		/// <summary>The workspace this sequence belongs to, if it is in one.</summary>
		internal KryptonWorkspace Workspace
		{
			get
			{
				KryptonWorkspaceSequence sequence = this;
				while (sequence.ParentSequence != null)
					sequence = sequence.ParentSequence;
				return sequence.OwnerWorkspace;
			}
		}

		/// <summary>Whether anything of this sequence shows: it is visible and holds a visible child.</summary>
		internal bool HasVisibleContent
		{
			get
			{
				if (!mVisible)
					return false;
				foreach (Component child in Children)
				{
					KryptonWorkspaceCell cell = child as KryptonWorkspaceCell;
					if (cell != null && cell.Visible)
						return true;
					KryptonWorkspaceSequence sequence = child as KryptonWorkspaceSequence;
					if (sequence != null && sequence.HasVisibleContent)
						return true;
				}
				return false;
			}
		}

		internal void ChildrenChanged()
		{
			KryptonWorkspace workspace = Workspace;
			if (workspace != null)
				workspace.TreeChanged();
		}

		void LayoutChanged()
		{
			KryptonWorkspace workspace = Workspace;
			if (workspace != null)
				workspace.PerformLayout();
		}
	}
}
