/*
 * Describes a camera's intrinsics: image size, focal lengths, principal point, a projection code
 * and the coefficient K0. It also offers two preset factories and three helpers. DisabledOrNull
 * treats a missing or zero-sized description as off. IsNop builds on DisabledOrNull and the
 * Neutral preset to decide whether the settings can be skipped. Equal compares two instances field
 * by field.
 */
namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
    /// <summary>
    /// Holds camera intrinsic info.
    /// </summary>
    public class CameraIntrinsicInfo
    {
        public CameraIntrinsicInfo() { }

        public int Width;
        public int Height;
        public float Fx;
        public float Fy;
        public float Px;
        public float Py;
        public int Projection;
        public double K0;

        /// <summary>
        /// Returns true for null or when either dimension is zero; the other fields, K0 included,
        /// are not looked at.
        /// </summary>
        public static bool DisabledOrNull(CameraIntrinsicInfo v)
        {
            if (v == null)
                return true;
            if (v.Width == 0 || v.Height == 0)
                return true;
            return false;
        }

        public static CameraIntrinsicInfo Neutral()
        {
            CameraIntrinsicInfo result = null;
            result = new CameraIntrinsicInfo();
            result.Width = 1920;
            result.Height = 1080;
            result.Fx = 800.0f;
            result.Fy = 800.0f;
            result.Px = 960.0f;
            result.Py = 540.0f;
            result.Projection = 1;
            result.K0 = 0.0;
            return result;
        }

        public static CameraIntrinsicInfo GenericWide()
        {
            CameraIntrinsicInfo result = null;
            result = new CameraIntrinsicInfo();
            result.Width = 1920;
            result.Height = 1080;
            result.Fx = 1033.66f;
            result.Fy = 1033.66f;
            result.Px = 960.0f;
            result.Py = 540.0f;
            result.Projection = 2;
            result.K0 = 0.889966;
            return result;
        }

        /// <summary>
        /// A disabled instance always counts as a no-op. Otherwise only K0 and size decide. A
        /// 1920x1080 instance with K0 0 is a no-op even if Fx or Projection differ from Neutral. A
        /// 1280x720 instance, or one with K0 0.5, is not. A K0 at or below 0.000001, negative
        /// values included, passes the check.
        /// </summary>
        public bool IsNop()
        {
            if (!DisabledOrNull(this))
            {
                // Check K0 against small value and compare with neutral
                CameraIntrinsicInfo neutral = Neutral();
                if ((K0 > 0.000001) || (Width != neutral.Width) || (Height != neutral.Height))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reference equality first covers two nulls, and exactly one null is unequal. Otherwise
        /// all eight fields must match exactly, with no tolerance for the floats.
        /// </summary>
        public static bool Equal(CameraIntrinsicInfo a, CameraIntrinsicInfo b)
        {
            if (a == b)
            {
                return true;
            }
            else if ((a == null) || (b == null))
            {
                return false;
            }
            else
            {
                if ((a.Width == b.Width) && (a.Height == b.Height) &&
                    (a.Fx == b.Fx) && (a.Fy == b.Fy) &&
                    (a.Px == b.Px) && (a.Py == b.Py) &&
                    (a.Projection == b.Projection) && (a.K0 == b.K0))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
