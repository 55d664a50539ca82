using System;

namespace melveLia.MedullaClr.MediaClr
{
	/// <summary>A 3D vector of single floats (a translation, a scale, angles or a center).</summary>
	[Serializable]
	public struct Vector3D32f
	{
		public float X;
		public float Y;
		public float Z;

		public Vector3D32f(float x, float y, float z)
		{
			X = x;
			Y = y;
			Z = z;
		}

		public static readonly Vector3D32f Null = new Vector3D32f(0, 0, 0);
		public static readonly Vector3D32f One = new Vector3D32f(1, 1, 1);

		/// <summary>The type id of a vector value in a value editor.</summary>
		public static readonly Guid ValueType = new Guid("85ABAC1D-A5A1-406A-B804-A9A24926E2D8");

		/// <summary>True when the service edits a vector; a null service gives false.</summary>
		public static bool Contains(IValueEditorService s)
		{
			return s == null ? false : s.Contains(ValueType);
		}

		/// <summary>Takes the edited vector; stays unchanged when the service holds none.</summary>
		public void ReadFrom(IValueEditorService s)
		{
			object v = s.GetValue(ValueType);
			if (v is Vector3D32f)
				this = (Vector3D32f)v;
		}

		public void WriteTo(IValueEditorService s)
		{
			s.SetValue(ValueType, this);
		}

		/// <summary>The squared euclidean distance of a and b.</summary>
		public static float SquareDistance(Vector3D32f a, Vector3D32f b)
		{
			float dx = a.X - b.X, dy = a.Y - b.Y, dz = a.Z - b.Z;
			return dx * dx + dy * dy + dz * dz;
		}

		public static bool operator ==(Vector3D32f a, Vector3D32f b)
		{
			return a.X == b.X && a.Y == b.Y && a.Z == b.Z;
		}

		public static bool operator !=(Vector3D32f a, Vector3D32f b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return obj is Vector3D32f && this == (Vector3D32f)obj;
		}

		public override int GetHashCode()
		{
			return X.GetHashCode() ^ (Y.GetHashCode() * 31) ^ (Z.GetHashCode() * 17);
		}

		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0}; {1}; {2})", X, Y, Z);
		}
	}
}
