namespace melveLia.Math3D
{
    /// <summary>A point in 3D space, in single floats.</summary>
    public struct Point3D
    {
        public float X;
        public float Y;
        public float Z;

        public Point3D( float x, float y, float z )
        {
            X = x;
            Y = y;
            Z = z;
        }
    }
}
