// Stand-in for the ComponentFactory.Krypton.Workspace part of the ComponentFactory.Krypton UI toolkit,
// written from its callers in this program.
// A workspace: its Root sequence lays cells (navigators with pages) out side by side or stacked,
// as each sequence's orientation and each child's StarSize say. Between neighbouring children is a
// splitter the user drags to share the space anew. Clicking into a cell makes it the active cell
// and raises ActiveCellChanged.

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Workspace
{
	public class KryptonWorkspace : Control, ISupportInitialize
	{
		/// <summary>
		/// The gap between neighbouring children is fixed at 5 pixels in this stub, while the
		/// toolkit's workspace lets callers set it through its SplitterWidth property, whose
		/// default is also 5.
		/// </summary>
		const int SplitterSize = 5;
		const int MinimumChildSize = 24;

		readonly List<SplitterInfo> mSplitters = new List<SplitterInfo>();
		KryptonWorkspaceCell mActiveCell;
		SplitterInfo mDragSplitter;
		Point mDragStart;
		int mInit;

		public KryptonWorkspace()
		{
			SetStyle(ControlStyles.ContainerControl | ControlStyles.ResizeRedraw, true);
			BackColor = Color.FromArgb(64, 64, 64);
			Root = new KryptonWorkspaceSequence();
			Root.OwnerWorkspace = this;
			Size = new Size(300, 200);
		}

		/// <summary>Raised when another cell becomes the active one.</summary>
		public event EventHandler<ActiveCellChangedEventArgs> ActiveCellChanged;

		/// <summary>The outermost sequence; its children fill the workspace.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public KryptonWorkspaceSequence Root { get; private set; }

		/// <summary>The cell the user last clicked into.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public KryptonWorkspaceCell ActiveCell
		{
			get { return mActiveCell; }
			set
			{
				if (value == mActiveCell)
					return;
				if (value != null && value.Workspace != this)
					return;
				KryptonWorkspaceCell old = mActiveCell;
				mActiveCell = value;
				OnActiveCellChanged(new ActiveCellChangedEventArgs(old, value));
			}
		}

		protected virtual void OnActiveCellChanged(ActiveCellChangedEventArgs e)
		{
			ActiveCellChanged?.Invoke(this, e);
		}

		/// <summary>Every cell of the workspace, in layout order.</summary>
		public IList<KryptonWorkspaceCell> AllCells()
		{
			List<KryptonWorkspaceCell> cells = new List<KryptonWorkspaceCell>();
			CollectCells(Root, cells);
			return cells;
		}

		static void CollectCells(KryptonWorkspaceSequence sequence, List<KryptonWorkspaceCell> cells)
		{
			foreach (Component child in sequence.Children)
			{
				KryptonWorkspaceCell cell = child as KryptonWorkspaceCell;
				if (cell != null)
					cells.Add(cell);
				KryptonWorkspaceSequence inner = child as KryptonWorkspaceSequence;
				if (inner != null)
					CollectCells(inner, cells);
			}
		}

		public void BeginInit()
		{
			mInit++;
		}

		public void EndInit()
		{
			if (mInit > 0)
				mInit--;
			if (mInit == 0)
				TreeChanged();
		}

		/// <summary>Cells were added to or removed from the tree: the workspace shows exactly the tree's cells.</summary>
		internal void TreeChanged()
		{
			if (mInit > 0)
				return;
			IList<KryptonWorkspaceCell> cells = AllCells();
			List<Control> stale = new List<Control>();
			foreach (Control control in Controls)
			{
				KryptonWorkspaceCell cell = control as KryptonWorkspaceCell;
				if (cell != null && !cells.Contains(cell))
					stale.Add(control);
			}
			foreach (Control control in stale)
				Controls.Remove(control);
			foreach (KryptonWorkspaceCell cell in cells)
				if (cell.Parent != this)
					Controls.Add(cell);
			if (mActiveCell != null && !cells.Contains(mActiveCell))
				ActiveCell = null;
			PerformLayout();
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			mSplitters.Clear();
			List<KryptonWorkspaceCell> shown = new List<KryptonWorkspaceCell>();
			if (Root.HasVisibleContent)
				LayoutSequence(Root, ClientRectangle, shown);
			foreach (KryptonWorkspaceCell cell in AllCells())
				cell.SetShown(shown.Contains(cell));
			Invalidate();
		}

		static bool IsShown(Component child)
		{
			KryptonWorkspaceCell cell = child as KryptonWorkspaceCell;
			if (cell != null)
				return cell.Visible;
			KryptonWorkspaceSequence sequence = child as KryptonWorkspaceSequence;
			return sequence != null && sequence.HasVisibleContent;
		}

		static string StarSizeOf(Component child)
		{
			KryptonWorkspaceCell cell = child as KryptonWorkspaceCell;
			if (cell != null)
				return cell.StarSize;
			return ((KryptonWorkspaceSequence)child).StarSize;
		}

		static void SetStarSize(Component child, string starSize)
		{
			KryptonWorkspaceCell cell = child as KryptonWorkspaceCell;
			if (cell != null)
				cell.StarSize = starSize;
			else
				((KryptonWorkspaceSequence)child).StarSize = starSize;
		}

		void LayoutSequence(KryptonWorkspaceSequence sequence, Rectangle rect, List<KryptonWorkspaceCell> shown)
		{
			List<Component> children = new List<Component>();
			foreach (Component child in sequence.Children)
				if (IsShown(child))
					children.Add(child);
			if (children.Count == 0)
				return;

			bool horizontal = sequence.Orientation == Orientation.Horizontal;
			int total = horizontal ? rect.Width : rect.Height;
			int available = Math.Max(0, total - SplitterSize * (children.Count - 1));

			// Fixed sizes first, the rest is shared by the stars.
			StarValue[] values = new StarValue[children.Count];
			double fixedSum = 0, starSum = 0;
			for (int i = 0; i < children.Count; i++)
			{
				values[i] = StarSizeText.Part(StarSizeOf(children[i]), horizontal);
				if (values[i].IsStar)
					starSum += values[i].Value;
				else
					fixedSum += values[i].Value;
			}
			double starSpace = Math.Max(0, available - fixedSum);
			int starCount = 0;
			foreach (StarValue value in values)
				if (value.IsStar)
					starCount++;

			int[] sizes = new int[children.Count];
			int used = 0;
			for (int i = 0; i < children.Count; i++)
			{
				double size;
				if (!values[i].IsStar)
					size = values[i].Value;
				else if (starSum > 0)
					size = starSpace * values[i].Value / starSum;
				else
					size = starSpace / Math.Max(1, starCount);
				sizes[i] = Math.Max(0, (int)Math.Round(size));
				used += sizes[i];
			}
			// Rounding leftovers go to the last child, so the children fill the sequence exactly.
			sizes[children.Count - 1] = Math.Max(0, sizes[children.Count - 1] + available - used);

			int pos = horizontal ? rect.Left : rect.Top;
			for (int i = 0; i < children.Count; i++)
			{
				Rectangle childRect = horizontal
					? new Rectangle(pos, rect.Top, sizes[i], rect.Height)
					: new Rectangle(rect.Left, pos, rect.Width, sizes[i]);
				KryptonWorkspaceCell cell = children[i] as KryptonWorkspaceCell;
				if (cell != null)
				{
					cell.Bounds = childRect;
					shown.Add(cell);
				}
				else
					LayoutSequence((KryptonWorkspaceSequence)children[i], childRect, shown);
				pos += sizes[i];
				if (i < children.Count - 1)
				{
					Rectangle splitter = horizontal
						? new Rectangle(pos, rect.Top, SplitterSize, rect.Height)
						: new Rectangle(rect.Left, pos, rect.Width, SplitterSize);
					mSplitters.Add(new SplitterInfo(sequence, children[i], children[i + 1], splitter, horizontal, sizes[i], sizes[i + 1]));
					pos += SplitterSize;
				}
			}
		}

		SplitterInfo SplitterAt(Point pt)
		{
			foreach (SplitterInfo splitter in mSplitters)
				if (splitter.Bounds.Contains(pt))
					return splitter;
			return null;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left)
				return;
			mDragSplitter = SplitterAt(e.Location);
			mDragStart = e.Location;
			if (mDragSplitter != null)
				Capture = true;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (mDragSplitter == null)
			{
				SplitterInfo splitter = SplitterAt(e.Location);
				Cursor = splitter == null ? Cursors.Default : (splitter.Horizontal ? Cursors.VSplit : Cursors.HSplit);
				return;
			}
			SplitterInfo drag = mDragSplitter;
			int delta = drag.Horizontal ? e.X - mDragStart.X : e.Y - mDragStart.Y;
			int pair = drag.FirstSize + drag.SecondSize;
			int first = Math.Max(MinimumChildSize, Math.Min(pair - MinimumChildSize, drag.FirstSize + delta));
			int second = pair - first;
			StarValue a = StarSizeText.Part(StarSizeOf(drag.First), drag.Horizontal);
			StarValue b = StarSizeText.Part(StarSizeOf(drag.Second), drag.Horizontal);
			if (a.IsStar && b.IsStar)
			{
				// The two neighbours keep their star sum and share it as the pixels now stand.
				double sum = a.Value + b.Value;
				a.Value = pair > 0 ? sum * first / pair : a.Value;
				b.Value = sum - a.Value;
			}
			else
			{
				if (!a.IsStar)
					a.Value = first;
				if (!b.IsStar)
					b.Value = second;
			}
			SuspendLayout();
			SetStarSize(drag.First, StarSizeText.WithPart(StarSizeOf(drag.First), drag.Horizontal, a));
			SetStarSize(drag.Second, StarSizeText.WithPart(StarSizeOf(drag.Second), drag.Horizontal, b));
			ResumeLayout(false);
			PerformLayout();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (mDragSplitter != null)
			{
				mDragSplitter = null;
				Capture = false;
				PerformLayout();
			}
		}

		class SplitterInfo
		{
			public SplitterInfo(KryptonWorkspaceSequence sequence, Component first, Component second, Rectangle bounds, bool horizontal, int firstSize, int secondSize)
			{
				Sequence = sequence;
				First = first;
				Second = second;
				Bounds = bounds;
				Horizontal = horizontal;
				FirstSize = firstSize;
				SecondSize = secondSize;
			}

			public KryptonWorkspaceSequence Sequence;
			public Component First;
			public Component Second;
			public Rectangle Bounds;
			public bool Horizontal;
			public int FirstSize;
			public int SecondSize;
		}
	}
}
