using System;

namespace melveLia.Math3D
{
    /// <summary>A rotation as a unit quaternion w + xi + yj + zk.</summary>
    public struct Quaternion
    {
        public float W;
        public float X;
        public float Y;
        public float Z;

        public Quaternion( float w, float x, float y, float z )
        {
            W = w;
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// The rotation by angle x (radians) about the X axis, then y about Y, then z about Z.
        /// </summary>
        public static Quaternion FromEulerAngles( float x, float y, float z )
        {
            double cx = Math.Cos( x / 2 ), sx = Math.Sin( x / 2 );
            double cy = Math.Cos( y / 2 ), sy = Math.Sin( y / 2 );
            double cz = Math.Cos( z / 2 ), sz = Math.Sin( z / 2 );
            return new Quaternion(
                (float)( cz * cy * cx + sz * sy * sx ),
                (float)( cz * cy * sx - sz * sy * cx ),
                (float)( cz * sy * cx + sz * cy * sx ),
                (float)( sz * cy * cx - cz * sy * sx ) );
        }

        public Matrix4 ToRotationMatrix4()
        {
            float w = W, x = X, y = Y, z = Z;
            return new Matrix4( new float[,] {
                { 1 - 2 * ( y * y + z * z ), 2 * ( x * y - w * z ), 2 * ( x * z + w * y ), 0 },
                { 2 * ( x * y + w * z ), 1 - 2 * ( x * x + z * z ), 2 * ( y * z - w * x ), 0 },
                { 2 * ( x * z - w * y ), 2 * ( y * z + w * x ), 1 - 2 * ( x * x + y * y ), 0 },
                { 0, 0, 0, 1 },
            } );
        }
    }
}
