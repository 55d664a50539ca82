// Stand-in for the native module functions of the stabilisation engine that the Mercalli service
// calls: creating a clip's Mercalli unit and reaching the deshaker inside it (see
// MercalliDeshaker.cs).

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
}
