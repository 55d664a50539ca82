namespace melveLia.MedullaClr
{
	using System;
	using System.Collections;
	using System.Collections.Generic;

	/// <summary>Enumerates the Guid keys of a value set, over a snapshot taken when it was made.</summary>
	public class MedullaEnumeratorGuidClr : IEnumerator<Guid>
	{
		private readonly Guid[] mKeys;
		private int mIndex = -1;

		public MedullaEnumeratorGuidClr(Guid[] keys)
		{
			mKeys = keys ?? new Guid[0];
		}

		public Guid Current
		{
			get
			{
				if (mIndex < 0 || mIndex >= mKeys.Length)
					throw new InvalidOperationException("The enumerator is not on a key.");
				return mKeys[mIndex];
			}
		}

		object IEnumerator.Current
		{
			get { return Current; }
		}

		public bool MoveNext()
		{
			if (mIndex < mKeys.Length)
				mIndex++;
			return mIndex < mKeys.Length;
		}

		public void Reset()
		{
			mIndex = -1;
		}

		public void Dispose()
		{
		}
	}
}
