namespace melveLia.Math3D
{
    /// <summary>A perspective view through a window of the near plane, the eye looking down -Z.</summary>
    public static class Frustum
    {
        /// <summary>
        /// Maps the window [left, right] x [bottom, top] of the plane at depth near onto -1..1
        /// (a bottom above top turns Y downwards, as on screen), and gives the depth in front of the
        /// eye (-Z) as Z; dividing X and Y by it projects the point. The projection of X and Y
        /// needs only the near plane; far closes the view's depth range.
        /// </summary>
        public static Matrix4 FrustumMatrix( float left, float right, float bottom, float top, float near, float far )
        {
            return new Matrix4( new float[,] {
                { 2 * near / ( right - left ), 0, ( right + left ) / ( right - left ), 0 },
                { 0, 2 * near / ( top - bottom ), ( top + bottom ) / ( top - bottom ), 0 },
                { 0, 0, -1, 0 },
                { 0, 0, -1, 0 },
            } );
        }
    }
}
