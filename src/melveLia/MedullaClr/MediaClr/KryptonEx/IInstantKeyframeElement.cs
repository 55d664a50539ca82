using melveLia.pSystemClr;

namespace melveLia.MedullaClr.MediaClr.KryptonEx {
	/// <summary>
	/// An element of an instant parameter panel: it tells whether it holds its neutral value,
	/// can be reset to it, and reports its state changes to the manager it is registered with.
	/// </summary>
	public interface IInstantKeyframeElement {
		/// <summary>
		/// True while the element holds its neutral value, Null when it holds no value.
		/// </summary>
		TripleBoolean Neutralized { get; }
		void Reset();
		void Register(IInstantManager manager);
		void Unregister(IInstantManager manager);
	}
}
