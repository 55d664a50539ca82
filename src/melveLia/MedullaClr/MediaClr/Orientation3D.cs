/*
 * Holds the translation, scale, rotation angle and center vectors of a 3D placement, with a
 * Default value and exact member-wise equality. A static check reports whether a value editor
 * service handles this type.
 */
using System.Runtime.InteropServices;

namespace melveLia.MedullaClr.MediaClr
{
public struct Orientation3D
{
	#region private data
	Vector3D32f translate;
	Vector3D32f scale;
	Vector3D32f angle;
	Vector3D32f center;
	#endregion
 
	public Vector3D32f Translate { get { return translate; } set { translate = value; } }
	public Vector3D32f Scale { get { return scale; } set { scale = value; } }
	public Vector3D32f Angle { get { return angle; } set { angle = value; } }
	public Vector3D32f Center { get { return center; } set { center = value; } }

	/// <summary>
	/// The argument is never read, so every instance built this way, including Default, has unit
	/// scale and zero translation, angle and center.
	/// </summary>
	public Orientation3D(float all) : this()
	{
		Translate = Vector3D32f.Null;
		Scale = Vector3D32f.One;
		Angle = Vector3D32f.Null;
		Center = Vector3D32f.Null;
	}

	static public readonly Orientation3D Default = new Orientation3D(0);
    [return: MarshalAs(UnmanagedType.U1)]
    static public bool Contains(IValueEditorService s)
	{
		// A null service gives false instead of throwing.
		return s == null ? false : s.Contains(MediaParam.ValueType_Orientation3D);
	}

    [return: MarshalAs(UnmanagedType.U1)]
    static public bool operator == (Orientation3D x, Orientation3D y)
	{
		// All four vectors must match for equality, and any single difference makes the values
		// unequal.
		return
			x.Translate == y.Translate
			&& x.Scale == y.Scale
			&& x.Angle == y.Angle
			&& x.Center == y.Center
			;
	}

    [return: MarshalAs(UnmanagedType.U1)]
    static public bool operator != (Orientation3D x, Orientation3D y)
	{
		return
			x.Translate != y.Translate
			|| x.Scale != y.Scale
			|| x.Angle != y.Angle
			|| x.Center != y.Center
		;
	}
}
}
