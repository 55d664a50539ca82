namespace melveLia.Math3D
{
    /// <summary>
    /// A 4x4 matrix acting on column vectors (x, y, z, 1): M[row, col], the last column holds the
    /// translation. a * b applies b first, then a.
    /// </summary>
    public struct Matrix4
    {
        private float[,] m;

        public Matrix4( float[,] values )
        {
            m = (float[,])values.Clone();
        }

        private float this[ int row, int col ]
        {
            get { return m == null ? ( row == col ? 1f : 0f ) : m[ row, col ]; }
        }

        public static Matrix4 operator *( Matrix4 a, Matrix4 b )
        {
            float[,] r = new float[ 4, 4 ];
            for( int i = 0 ; i < 4 ; i++ )
                for( int j = 0 ; j < 4 ; j++ )
                {
                    float s = 0;
                    for( int k = 0 ; k < 4 ; k++ )
                        s += a[ i, k ] * b[ k, j ];
                    r[ i, j ] = s;
                }
            return new Matrix4( r );
        }

        /// <summary>
        /// The point moved by the first three rows (no division by the fourth): after a Frustum
        /// matrix, X and Y lie on the projection plane and Z is the depth to divide them by.
        /// </summary>
        public Point3D TransformPoint( Point3D p )
        {
            return new Point3D(
                this[ 0, 0 ] * p.X + this[ 0, 1 ] * p.Y + this[ 0, 2 ] * p.Z + this[ 0, 3 ],
                this[ 1, 0 ] * p.X + this[ 1, 1 ] * p.Y + this[ 1, 2 ] * p.Z + this[ 1, 3 ],
                this[ 2, 0 ] * p.X + this[ 2, 1 ] * p.Y + this[ 2, 2 ] * p.Z + this[ 2, 3 ] );
        }
    }
}
