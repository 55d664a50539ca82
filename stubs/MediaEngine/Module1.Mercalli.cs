// Stand-in for the native module functions of the stabilisation engine that the Mercalli service
// calls: creating a clip's Mercalli unit, reaching the deshaker inside it (see
// MercalliDeshaker.cs) and opening a clip as the viewer shows its result.

using melveLia.Medulla.Media;
using melveLia.Medulla.SDK.Mercalli;

internal static unsafe partial class Module1
{
	/// <summary>A new Mercalli unit: a deshaker with no analysis yet.</summary>
	public static object NewMercalliUnit()
	{
		return new MercalliUnitObject();
	}

	/// <summary>The deshaker of a Mercalli unit; null when the object is none.</summary>
	public static CDeshakerV4* DeshakerOf(object unit)
	{
		MercalliUnitObject u = unit as MercalliUnitObject;
		return u == null ? null : u.Deshaker;
	}

	/// <summary>
	/// The clip's file opened as a media whose decoded frames are rendered by the unit's deshaker,
	/// as the export renders them: the result the viewer shows.
	/// </summary>
	public static object OpenStabilizedMedia(string path, object unit)
	{
		MercalliUnitObject u = unit as MercalliUnitObject;
		MediaObject media = new MediaObject(MediaSource.Open(path));
		media.FrameFilter = (frame, size, seconds) =>
		{
			CDeshakerV4* deshaker = (u == null) ? null : u.Deshaker;
			if (deshaker == null)
				return frame;
			byte[] target = new byte[frame.Length];
			deshaker->RenderStabilized(frame, target, size.Width, size.Height, seconds);
			return target;
		};
		return media;
	}
}
