namespace melveLia.Medulla
{
	/// <summary>
	/// The native lock interface of an engine object (a frame held while its pixels are read). The
	/// managed code only keeps a pointer to it.
	/// </summary>
	public struct IObjectLock
	{
	}
}
