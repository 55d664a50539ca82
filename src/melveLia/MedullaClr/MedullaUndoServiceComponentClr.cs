namespace melveLia.MedullaClr
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;

	/// <summary>
	/// The undo service a form places beside its services. A service records a snapshot of its
	/// state before it changes it (Record), with the function that puts a snapshot back; Undo puts
	/// back the last snapshot and keeps the state it replaced for Redo. Update, called when the
	/// program is idle, raises BasisPropertiesChanged once Undo/Redo availability has changed.
	/// </summary>
	public class MedullaUndoServiceComponentClr : Component, ISupportInitialize
	{
		/// <summary>
		/// Puts a snapshot back and returns the snapshot of the state it replaced.
		/// </summary>
		public delegate object RestoreHandler(object snapshot);

		private class Step
		{
			public object Snapshot;
			public RestoreHandler Restore;
		}

		private readonly List<Step> mUndo = new List<Step>();
		private readonly List<Step> mRedo = new List<Step>();
		private bool mLastUndoEnabled;
		private bool mLastRedoEnabled;
		private bool mInitializing;

		public MedullaUndoServiceComponentClr()
		{
		}

		public MedullaUndoServiceComponentClr(IContainer container)
		{
			container.Add(this);
		}

		/// <summary>
		/// Raised by Update when UndoEnabled or RedoEnabled changed since the last time.
		/// </summary>
		public event EventHandler BasisPropertiesChanged;

		/// <summary>
		/// The most steps kept; the oldest go first.
		/// </summary>
		private const int MaxSteps = 100;

		[Browsable(false)]
		public bool UndoEnabled
		{
			get { return mUndo.Count > 0; }
		}

		[Browsable(false)]
		public bool RedoEnabled
		{
			get { return mRedo.Count > 0; }
		}

		public virtual void BeginInit()
		{
			mInitializing = true;
		}

		public virtual void EndInit()
		{
			mInitializing = false;
		}

		/// <summary>
		/// Records the state before a change; a new change drops what could be redone.
		/// </summary>
		public void Record(object snapshot, RestoreHandler restore)
		{
			if (restore == null)
				throw new ArgumentNullException("restore");
			mUndo.Add(new Step { Snapshot = snapshot, Restore = restore });
			if (mUndo.Count > MaxSteps)
				mUndo.RemoveAt(0);
			mRedo.Clear();
		}

		public void Undo()
		{
			Move(mUndo, mRedo);
		}

		public void Redo()
		{
			Move(mRedo, mUndo);
		}

		private static void Move(List<Step> from, List<Step> to)
		{
			if (from.Count == 0)
				return;
			Step step = from[from.Count - 1];
			from.RemoveAt(from.Count - 1);
			object replaced = step.Restore(step.Snapshot);
			to.Add(new Step { Snapshot = replaced, Restore = step.Restore });
		}

		public void Clear()
		{
			mUndo.Clear();
			mRedo.Clear();
			Update();
		}

		public void Update()
		{
			if (mInitializing)
				return;
			if (UndoEnabled != mLastUndoEnabled || RedoEnabled != mLastRedoEnabled)
			{
				mLastUndoEnabled = UndoEnabled;
				mLastRedoEnabled = RedoEnabled;
				EventHandler handler = BasisPropertiesChanged;
				if (handler != null)
					handler(this, EventArgs.Empty);
			}
		}
	}
}
