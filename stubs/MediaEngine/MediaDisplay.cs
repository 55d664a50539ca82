// Stand-in for the media engine's display library (the DirectX display MediaDisplayClr, its
// graphics MediaDXGraphicsClr, the spherical display metric and the desktop capture DesktopBitmap).
// It draws with GDI+: a display paints into a back buffer the size of its window and Present copies
// that to the window. The callers name these classes without a using of their namespace, so the
// namespace is imported for the whole program below.

global using SlimDXLib;

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;

namespace SlimDXLib
{
	/// <summary>A display on a window.</summary>
	public class MediaDisplayClr : IDisposable
	{
		IntPtr mWindow;

		/// <summary>Whether a display can be made here: GDI+ drawing is always there.</summary>
		public static bool TestAvailable()
		{
			return true;
		}

		/// <summary>The stereo display mode (a MediaParam.MediaDisplayType_* value); the stand-in draws frames flat.</summary>
		public Guid DisplayType { get; set; }

		/// <summary>Depth at which the two eyes' pictures meet, for stereo display.</summary>
		public float ZeroParallaxDepth { get; set; }

		/// <summary>View direction of a spherical display, in radians.</summary>
		public float SphericalViewLatitude { get; private set; }
		public float SphericalViewLongitude { get; private set; }

		public MediaDisplayClr()
		{
			ZeroParallaxDepth = 1.0f;
		}

		/// <summary>Attaches the display to the window.</summary>
		public void Open(IntPtr window)
		{
			mWindow = window;
		}

		public void Close()
		{
			mWindow = IntPtr.Zero;
		}

		public void Dispose()
		{
			Close();
		}

		internal Control Window
		{
			get { return mWindow == IntPtr.Zero ? null : Control.FromHandle(mWindow); }
		}

		public void SetSphericalViewRotation(float latitude, float longitude)
		{
			SphericalViewLatitude = latitude;
			SphericalViewLongitude = longitude;
		}

		public MediaSphericalDisplayMetricClr CreateSphericalDisplayMetric(SphericalVideoCaptureMetric captureMetric, float eyeOffset)
		{
			return new MediaSphericalDisplayMetricClr(captureMetric, eyeOffset);
		}

		/// <summary>Graphics to paint the next picture; null while the display has no window.</summary>
		public MediaDXGraphicsClr CreateGraphics()
		{
			Control window = Window;
			if (window == null || window.ClientSize.Width <= 0 || window.ClientSize.Height <= 0)
				return null;
			return new MediaDXGraphicsClr(window);
		}
	}

	/// <summary>What a spherical display shows of a sphere: the capture's extent and the eye's offset.</summary>
	public class MediaSphericalDisplayMetricClr
	{
		public SphericalVideoCaptureMetric CaptureMetric { get; private set; }
		public float EyeOffset { get; private set; }

		public MediaSphericalDisplayMetricClr(SphericalVideoCaptureMetric captureMetric, float eyeOffset)
		{
			CaptureMetric = captureMetric;
			EyeOffset = eyeOffset;
		}
	}

	/// <summary>Painting of one picture of a display: into a back buffer, shown by Present.</summary>
	public class MediaDXGraphicsClr : IDisposable
	{
		Control mWindow;
		Bitmap mBuffer;
		Graphics mGraphics;

		internal MediaDXGraphicsClr(Control window)
		{
			mWindow = window;
			mBuffer = new Bitmap(window.ClientSize.Width, window.ClientSize.Height, PixelFormat.Format32bppArgb);
			mGraphics = Graphics.FromImage(mBuffer);
			mGraphics.Clear(window.BackColor);
		}

		/// <summary>GDI+ graphics on the back buffer (owned by this object).</summary>
		public Graphics CreateGraphics()
		{
			return mGraphics;
		}

		/// <summary>Draws the frame stretched to the bounds.</summary>
		public void DrawBitmap(IMediaFrame frame, MedullaMedia.DeinterlaceModeType fields, Rectangle bounds)
		{
			if (mGraphics == null)
				return;
			using (Bitmap bitmap = MedullaMedia.CreateBitmap(frame, fields)) {
				if (bitmap != null)
					mGraphics.DrawImage(bitmap, bounds);
			}
		}

		public void DrawBitmap(ComObject frame, MedullaMedia.DeinterlaceModeType fields, Rectangle bounds)
		{
			DrawBitmap(frame == null ? null : frame.GetWrapperObject() as IMediaFrame, fields, bounds);
		}

		/// <summary>
		/// A longitude/latitude grid over the bounds (every 30 degrees of an equirectangular
		/// picture); eye 0 is the left or only eye.
		/// </summary>
		public void DrawSphereGrid(int eye, Rectangle bounds)
		{
			if (mGraphics == null || bounds.Width <= 0 || bounds.Height <= 0)
				return;
			using (var pen = new Pen(Color.FromArgb(128, Color.White))) {
				for (int i = 1; i < 12; i++) {
					float x = bounds.Left + bounds.Width * i / 12f;
					mGraphics.DrawLine(pen, x, bounds.Top, x, bounds.Bottom);
				}
				for (int i = 1; i < 6; i++) {
					float y = bounds.Top + bounds.Height * i / 6f;
					mGraphics.DrawLine(pen, bounds.Left, y, bounds.Right, y);
				}
			}
		}

		/// <summary>Shows the painted picture in the window.</summary>
		public void Present()
		{
			if (mBuffer == null || mWindow == null || mWindow.IsDisposed)
				return;
			if (mWindow.InvokeRequired) {
				mWindow.Invoke((Action)Present);
				return;
			}
			using (Graphics g = mWindow.CreateGraphics())
				g.DrawImageUnscaled(mBuffer, 0, 0);
		}

		public void Close()
		{
			if (mGraphics != null) {
				mGraphics.Dispose();
				mGraphics = null;
			}
			if (mBuffer != null) {
				mBuffer.Dispose();
				mBuffer = null;
			}
			mWindow = null;
		}

		public void Dispose()
		{
			Close();
		}
	}

	/// <summary>A picture of the whole desktop, for picking colours off the screen.</summary>
	public class DesktopBitmap : IDisposable
	{
		Bitmap mBitmap;
		Rectangle mBounds;

		public DesktopBitmap()
		{
			Update();
		}

		/// <summary>Takes the picture again.</summary>
		public void Update()
		{
			Rectangle bounds = SystemInformation.VirtualScreen;
			var bitmap = new Bitmap(Math.Max(1, bounds.Width), Math.Max(1, bounds.Height), PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(bitmap))
				g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
			if (mBitmap != null)
				mBitmap.Dispose();
			mBitmap = bitmap;
			mBounds = bounds;
		}

		/// <summary>
		/// The mean colour of the pixels within radius of the screen position (a square of
		/// 2*radius+1 pixels a side, cut at the screen's edge); Color.Empty off the screen.
		/// </summary>
		public Color ColorAt(Point screenPosition, int radius)
		{
			if (mBitmap == null)
				return Color.Empty;
			int cx = screenPosition.X - mBounds.X, cy = screenPosition.Y - mBounds.Y;
			if (cx < 0 || cy < 0 || cx >= mBitmap.Width || cy >= mBitmap.Height)
				return Color.Empty;
			radius = Math.Max(0, radius);
			long r = 0, g = 0, b = 0, n = 0;
			for (int y = Math.Max(0, cy - radius); y <= Math.Min(mBitmap.Height - 1, cy + radius); y++) {
				for (int x = Math.Max(0, cx - radius); x <= Math.Min(mBitmap.Width - 1, cx + radius); x++) {
					Color c = mBitmap.GetPixel(x, y);
					r += c.R; g += c.G; b += c.B; n++;
				}
			}
			return Color.FromArgb((int)(r / n), (int)(g / n), (int)(b / n));
		}

		public void Dispose()
		{
			if (mBitmap != null) {
				mBitmap.Dispose();
				mBitmap = null;
			}
		}
	}
}
