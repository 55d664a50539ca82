/*
 * Shows media frames in a WinForms view and maps points between display pixels, world units and
 * video image pixels. Every mapping is computed from LastDisplayOption's bounds, and any bound
 * under 8 pixels gives a fallback value. Geometry-dependent work (scroll, transform, unit size)
 * goes through Metric and is paired with private normal-view and spherical-view variants. Zoom and
 * scroll change DisplayScale and the offsets, then refresh sliders and redraw. Painting picks
 * overlay text, a no-media message or the current frame, and mouse and key input goes to the
 * Editor* handlers first, so base events fire only when a handler returns false.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Collections.Specialized;

using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr.FormControls;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pSystemClr;

namespace melveLia.MedullaClr.MediaClr.FormControls
{
	public partial class FrameViewControl : UserControl, ISupportInitialize, IAppKeyCodeHandler
	{
		/// <summary>
		/// Null or empty text removes the overlay only when it is an ExtraText overlay, so overlays
		/// of other styles stay up; any non-empty text replaces whatever overlay was showing.
		/// </summary>
		public void DisplayExtraText(string text)
		{
            if (string.IsNullOrEmpty(text))
            {
                if (CurrentOverlayStyle == StyleType.ExtraText)
                    CurrentOverlay = null;
            }
            else
            {
                CurrentOverlay = new Overlay(text, StyleType.ExtraText);
            }
		}

        /// <summary>
        /// Unlike DisplayExtraText with empty text, this drops the overlay whatever its style.
        /// </summary>
        public void ClearDisplayText()
        {
            CurrentOverlay = null;
        }


        #region -clr-ui-fkt-

        /// <summary>
        /// World height is fixed at 2 units across the draw bounds, so this is world units per
        /// display pixel; for a 400-pixel-high bound it is 2/400 = 0.005, and bounds under 8 pixels
        /// in either axis give 1.
        /// </summary>
        public float GetWorldUnitPixelHeightScale()
        {
            if (LastDisplayOption == null || LastDisplayOption.VirtualDrawBounds.Width < 8 || LastDisplayOption.VirtualDrawBounds.Height < 8) return 1;
            
            return 2f / LastDisplayOption.VirtualDrawBounds.Height;
        }



        /// <summary>
        /// Scales by pixels per world unit (height/2) and puts the world origin at the centre of
        /// the draw bounds; for bounds 800x400 at (10,20) the scale is 200 and the origin is
        /// (410,220) when not playing, or (400,200) while playing, where the bounds offset is left
        /// out.
        /// </summary>
        public Matrix GetWorldToDisplayUnitMatrix()
        {
            // The tiny 1e-6 scale keeps the fallback invertible, so the inverse method still
            // inverts it instead of resetting to identity.
            if (LastDisplayOption == null || LastDisplayOption.VirtualDrawBounds.Width < 8 || LastDisplayOption.VirtualDrawBounds.Height < 8) return new Matrix(1e-6f, 0, 0, 1e-6f, 0, 0);
            float s = GetWorldUnitPixelHeightScale();
            float si = 1f / s;
            if (Playing)
                return new Matrix(si, 0, 0, si,
                    LastDisplayOption.VirtualDrawBounds.Width / 2f,
                    LastDisplayOption.VirtualDrawBounds.Height / 2f
                    );
            return new Matrix(si, 0, 0, si, 
                LastDisplayOption.VirtualDrawBounds.Width / 2f + LastDisplayOption.VirtualDrawBounds.X,
                LastDisplayOption.VirtualDrawBounds.Height / 2f + LastDisplayOption.VirtualDrawBounds.Y
                );
        }
        /// <summary>
        /// A new Matrix is built each call, so the caller owns it; a matrix that cannot be inverted
        /// comes back as the identity instead of throwing.
        /// </summary>
        public Matrix GetDisplayToWorldUnitMatrix()
        {
            Matrix tm = GetWorldToDisplayUnitMatrix();
            if (tm != null)
            {
                if (tm.IsInvertible) tm.Invert();
                else tm.Reset();
            }
            return tm;
        }
        public PointF GetWorldUnitPixel()
        {
            return Metric.GetWorldUnitPixel();
          
        }
        /// <summary>
        /// Size of one display pixel in world units, the same on both axes.
        /// </summary>
        private PointF GetWorldUnitPixel_NormalView()
        {
            if (LastDisplayOption == null || LastDisplayOption.VirtualDrawBounds.Width < 8 || LastDisplayOption.VirtualDrawBounds.Height < 8) return new PointF(1, 1);

            float s = GetWorldUnitPixelHeightScale();
            return new PointF(s, s);
        }
        
        /// <summary>
        /// Spherical view reports 0.65 of the normal pixel size; for a 400-pixel-high bound, 0.65 ×
        /// 0.005 = 0.00325.
        /// </summary>
        private PointF GetWorldUnitPixel_SphericalView()
        {
            if (LastDisplayOption == null || LastDisplayOption.VirtualDrawBounds.Width < 8 || LastDisplayOption.VirtualDrawBounds.Height < 8) return new PointF(1, 1);

            float s = 0.65f * GetWorldUnitPixelHeightScale();
            return new PointF(s, s);
        }
      
        /// <summary>
        /// The guard checks VideoFrameBounds, but the value is the reciprocal of the height scale,
        /// that is pixels per world unit: 400-pixel-high draw bounds give 200 on both axes.
        /// </summary>
        public PointF GetVideoFrameUnitPixel()
        {
            if (LastDisplayOption == null || LastDisplayOption.VideoFrameBounds.Width < 8 || LastDisplayOption.VideoFrameBounds.Height < 8) return new PointF(1, 1);

            float s = 1f / GetWorldUnitPixelHeightScale();
            return new PointF(s, s);

        }


        /// <summary>
        /// Height divided by width, so 800x400 bounds give 0.5.
        /// </summary>
        public float GetDisplayAspectRatio()
        {
            if (LastDisplayOption == null || LastDisplayOption.VirtualDrawBounds.Width < 8 || LastDisplayOption.VirtualDrawBounds.Height < 8) return 1;
            return (float)LastDisplayOption.VirtualDrawBounds.Height / (float)LastDisplayOption.VirtualDrawBounds.Width;
        }
        /// <summary>
        /// Scales each axis separately from video frame pixels to draw-bound pixels, so the aspect
        /// ratio can change; 1920x1080 video in 960x540 bounds gives 0.5 on both axes, with the
        /// bounds offset added only when not playing.
        /// </summary>
        public Matrix GetImageToDisplayMatrix()
        {
            if (LastDisplayOption == null || LastDisplayOption.VirtualDrawBounds.Width < 8 || LastDisplayOption.VirtualDrawBounds.Height < 8) return new Matrix(1e-6f, 0, 0, 1e-6f, 0, 0);
            if (Playing)
                return new Matrix((float)LastDisplayOption.VirtualDrawBounds.Width / (float)LastDisplayOption.VideoFrameBounds.Width, 0, 0,
                    (float)LastDisplayOption.VirtualDrawBounds.Height / (float)LastDisplayOption.VideoFrameBounds.Height,
                    0,
                    0);
            return new Matrix((float)LastDisplayOption.VirtualDrawBounds.Width / (float)LastDisplayOption.VideoFrameBounds.Width, 0, 0,
                (float)LastDisplayOption.VirtualDrawBounds.Height / (float)LastDisplayOption.VideoFrameBounds.Height,
                (float)LastDisplayOption.VirtualDrawBounds.X,
                (float)LastDisplayOption.VirtualDrawBounds.Y);
        }
        /// <summary>
        /// Same pattern as GetDisplayToWorldUnitMatrix: a fresh matrix, inverted, or reset to
        /// identity if singular.
        /// </summary>
        public Matrix GetDisplayToImageMatrix()
        {
            Matrix tm = GetImageToDisplayMatrix();
            if (tm != null)
            {
                if (tm.IsInvertible) tm.Invert();
                else tm.Reset();
            }
            return tm;
        }

        public void HideCursor()
        {
            this.Cursor = HiddenCursor;
        }
        public void ShowCursor()
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
        public void ShowCursor(System.Windows.Forms.Cursor cr)
        {
            this.Cursor = cr;
        }

        /// <summary>
        /// Hands the cursor back to the base control's default handling, undoing HideCursor or
        /// ShowCursor.
        /// </summary>
        public void ResetCursor()
        {
            base.ResetCursor();
        }

        #endregion


        /// <summary>
        /// Draws a bar chart of mPlaybackFrameStepArray into a new transparent bitmap that the
        /// caller must dispose. Entries are averaged in groups of `pack` so the bars fit the width:
        /// 1000 entries at width 300 give pack 3 and 333 bars. An empty array gives zero bars and a
        /// blank image.
        /// </summary>
        public Bitmap CreatePlayingPerformanceImage(Size sz)
        {
            Bitmap tBmp = new Bitmap(sz.Width, sz.Height, PixelFormat.Format32bppArgb);
            int pack = Math.Max(1, (mPlaybackFrameStepArray.Length / sz.Width));
            int barCount = mPlaybackFrameStepArray.Length / pack;

            double pt1 = SystemTime - PlaybackSysTime;

            using (Graphics tGr = Graphics.FromImage(tBmp))
            {
                tGr.CompositingQuality = CompositingQuality.HighSpeed;
                tGr.FillRectangle(Brushes.Transparent, new Rectangle(0, 0, sz.Width, sz.Height));


                using (Brush barBrush = new SolidBrush(Color.OrangeRed))
                    for (int i = 0; i < barCount; i++)
                    {
                        float r = 0;
                        for (int j = 0; j < pack; j++)
                            r += mPlaybackFrameStepArray[i * pack + j];
                        r /= pack;
                        // One is subtracted so averages up to 2 draw nothing; an average of 3.5
                        // gives r = 2.5 and a bar 0.825 of the image height, centred vertically.
                        r = Math.Max(0, r - 1);

                        if (r > 1)
                        {
                            // Integer division spreads the bars evenly across the width, so
                            // neighbouring bars can differ by one pixel in width.
                            int x0 = i * sz.Width / barCount;
                            int x1 = (i + 1) * sz.Width / barCount;
                            int h = (int)(sz.Height * r * 0.33f);
                            h = Math.Max(1, h);
                            tGr.FillRectangle(barBrush, x0, (sz.Height - h) / 2, x1 - x0, h);
                        }

                    }
            }

            return tBmp;
        }
        /// <summary>
        /// Writes the current saveable bitmap as JPEG and disposes it; returns false when there is
        /// no bitmap or when anything throws, and the exception is logged rather than passed up.
        /// </summary>
        public bool SaveCurrentFrame(string fileName)
        {
            bool successful = false;

            try
            {
                Bitmap shot = GetCurrentSaveableBitmap();
                if (shot != null)
                {
                    shot.Save(fileName, ImageFormat.Jpeg);
                    shot.Dispose();
                    successful = true;
                }
            }
            catch (Exception ex)
            {
                Medulla.VerboseException(ex);
            }

            return successful;
        }

        /// <summary>
        /// Waits for the decoder's pending frame before saving, so the file holds the finished
        /// zoomed frame; the boolean result of the save is not checked here.
        /// </summary>
        public void SaveCurrentFrame()
        {
            using (SaveFileDialog fd = new SaveFileDialog())
            {
                fd.Filter = "Jpeg|*.jpg";
                fd.OverwritePrompt = true;
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    WaitForPendingFrame();
                    SaveCurrentFrame(fd.FileName);
                }
            }
        }
        /// <summary>
        /// Pumps the message loop with DoEvents until the pending flag clears, so other events,
        /// paint and input included, can run during the wait, and the wait has no time limit.
        /// </summary>
        public void WaitForPendingFrame()
        {
            if (ImageZoomViaDecoder)
                while (DisplayFrameStatus.Pending)
                    Application.DoEvents();
        }


        /// <summary>
        /// Each call decrements a counter and refreshes while it is still zero or more; once it is
        /// at or below zero, refresh happens only when it falls past -5. From 0, calls reach -1
        /// through -5 without refreshing and the sixth call reaches -6, resets to 0 and refreshes,
        /// so one call in six repaints.
        /// </summary>
        public void RefreshAfterTimeSlide()
        {
            RefreshAfterTimeSlideEnableCount--;
            if (RefreshAfterTimeSlideEnableCount >= 0 || RefreshAfterTimeSlideEnableCount < -5)
            {
                if (RefreshAfterTimeSlideEnableCount < -5)
                    RefreshAfterTimeSlideEnableCount = 0;
                Refresh();
            }
        }




        /// <summary>
        /// Returns null without a MediaDisplay. It uses the default capture metric and no eye
        /// offset when there is no stream info or the geometry is not spherical. Otherwise it uses
        /// the stream's SVCM, and with S3D the offset IPD × Metric.EyeType.
        /// </summary>
        public MediaSphericalDisplayMetricClr CreateSphericalDisplayMetric()
        {
            if (MediaDisplay == null) return null;
            if (VideoStreamInf == null || DisplayGeometryType != DisplayGeometry.Spherical)
                return MediaDisplay.CreateSphericalDisplayMetric(SphericalVideoCaptureMetric.Default, 0);
            return MediaDisplay.CreateSphericalDisplayMetric(VideoStreamInf.SVCM, S3D ? VideoStreamInf.IPD * Metric.EyeType : 0);
        }

        public void ScrollView(int dx, int dy)
        {
            Metric.ScrollView(dx, dy);
        }

        /// <summary>
        /// Normal view adds the deltas to the scroll offset, then syncs the sliders and raises the
        /// display-property change.
        /// </summary>
        private void ScrollView_NormalView(int dx, int dy)
        {
            mScrollOffset.X += dx;//normal
            mScrollOffset.Y += dy;
            UpdateScrollSliders(null);
            OnDisplayPropertyChanged();
        }


        /// <summary>
        /// Spherical view subtracts the deltas, so the same call pans the other way from the normal
        /// view.
        /// </summary>
        private void ScrollView_SphericalView(int dx, int dy)
        {
            mSphericalOffset.X -= dx;//invert
            mSphericalOffset.Y -= dy;
            UpdateScrollSliders(null);
            OnDisplayPropertyChanged();
        }

        /// <summary>
        /// Fixed steps of 60 pixels horizontally and 45 vertically; the sign given here is applied
        /// as is in normal view and inverted in spherical view.
        /// </summary>
        public void ScrollLeft()
        {
            ScrollView(60, 0);
        }
        public void ScrollRight()
        {
            ScrollView(-60, 0);
        }
        public void ScrollUp()
        {
            ScrollView(0, 45);
        }
        public void ScrollDown()
        {
            ScrollView(0, -45);
        }




        public void TransformPoints(TranslationMode mode, PointF[] pts)
        {
            Metric.TransformPoints(mode, pts);
        }

        /// <summary>
        /// Wraps the point in a one-element array because Metric transforms in place.
        /// </summary>
        public PointF TransformPoint(TranslationMode mode, PointF v)
        {
            PointF[] pts = new PointF[] { v };
            Metric.TransformPoints(mode, pts);
            return pts[0];
        }


        /// <summary>
        /// Both matrix branches work in place on pts and keep the y direction (world y grows
        /// downward, as on screen); any other mode throws.
        /// </summary>
        private void TransformPoints_NormalView(TranslationMode mode, PointF[] pts)
        {
            switch (mode)
            {
                case TranslationMode.DisplayToWorld:
                    GetDisplayToWorldUnitMatrix().TransformPoints(pts);
                    break;
                case TranslationMode.WorldToDisplay:
                    GetWorldToDisplayUnitMatrix().TransformPoints(pts);
                    break;
                default: throw new Exception("Unsupported mode: " + mode.ToString());
            }
        }

        /// <summary>
        /// With no LastDisplayOption the points are left unchanged. Both axes use the same factor
        /// cw, so x spans -1..1 across the width and y spans ±(height/width). For 800x400, display
        /// (400,200) gives (0,0) and (800,400) gives (1,0.5). Unlike the normal matrices, the
        /// bounds offset and the Playing flag are not used.
        /// </summary>
        private void TransformPoints_SphericalView(TranslationMode mode, PointF[] pts)
        {
            if (LastDisplayOption == null) return;
            float cw, ch;
            switch (mode)
            {
                case TranslationMode.DisplayToWorld:
                    cw = 2f / LastDisplayOption.VirtualDrawBounds.Width;
                    ch = (float)LastDisplayOption.VirtualDrawBounds.Height / (float)LastDisplayOption.VirtualDrawBounds.Width;
                    for (var i = 0; i<pts.Length;i++)
                    {
                        pts[i].X = pts[i].X * cw - 1;
                        pts[i].Y = pts[i].Y * cw - ch;
                    }
                    break;
                // Exact inverse of the branch above: with width 800, world (0,0) gives ((0+1)·400,
                // (0+0.5)·400) = (400,200).
                case TranslationMode.WorldToDisplay:
                    cw = 0.5f * LastDisplayOption.VirtualDrawBounds.Width;
                    ch = (float)LastDisplayOption.VirtualDrawBounds.Height / (float)LastDisplayOption.VirtualDrawBounds.Width;
                    for (var i = 0; i < pts.Length; i++)
                    {
                        pts[i].X = (pts[i].X+1) * cw ;
                        pts[i].Y = (pts[i].Y+ch) * cw;
                    }
                    break;
                default: throw new Exception("Unsupported mode: " + mode.ToString());
            }
        }

        /// <summary>
        /// Swaps the two directions so a caller can undo a transform; any other value throws.
        /// </summary>
        public static TranslationMode InvertTranslationMode(TranslationMode m)
        {
            switch (m)
            {
                case TranslationMode.DisplayToWorld: return TranslationMode.WorldToDisplay;
                case TranslationMode.WorldToDisplay: return TranslationMode.DisplayToWorld;
                default: throw new Exception("Unsupported mode: " + m.ToString());
            }
        }

      


        
       

        /// <summary>
        /// Acts only when the value actually changes, and always forwards it to MediaDisplay if one
        /// exists. Events and invalidation wait until Initialized, so setting the value during
        /// setup stays silent.
        /// </summary>
        public void SetZeroParallaxDepth(float value, bool invalideCtrl, bool riseEvents)
        {
            if (mZeroParallaxDepth != value)
            {
                mZeroParallaxDepth = value;
                if (MediaDisplay != null)
                    MediaDisplay.ZeroParallaxDepth = value;

          
                if (Initialized)
                {
                    if (riseEvents)
                    {
                        this.OnPropertyChanged(new PropertyEventArgs("ZeroParallaxDepth"));
                        OnDisplayPropertyChanged();
                    }

                    if (invalideCtrl)
                    {
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Clamps the result to 0.1..30 and always raises events.
        /// </summary>
        public void AddZeroParallaxDepth(float add, bool invalideCtrl)
        {
            float value = mZeroParallaxDepth + add;
            value = Math.Max(0.1f, value);
            value = Math.Min(30, value);
            SetZeroParallaxDepth(value, invalideCtrl, true);
        }

        /// <summary>
        /// The step is 4% of the current depth, so 5 becomes 5.2. Because the steps are relative,
        /// an add followed by a subtract gives 5 × 1.04 × 0.96 = 4.992, not 5.
        /// </summary>
        public void AddZeroParallaxDepth()
        {
            AddZeroParallaxDepth(0.01f * (mZeroParallaxDepth * 4f), true);
        }

        public void SubZeroParallaxDepth()
        {
            AddZeroParallaxDepth(-0.01f * (mZeroParallaxDepth * 4f), true);
        }



        /// <summary>
        /// Clamps zoom to 0.1..10, and above 1 adds a 200-pixel scroll margin. A non-empty
        /// zoomCenter is held still on screen by mapping it to world units at the old scale, then
        /// back to display at the new scale, and shifting the scroll offset by the difference.
        /// Point.Empty is (0,0), so zooming at the top-left pixel counts as a centre zoom.
        /// </summary>
        public void SetDisplayZoomWithEnlargement(float zoom, Point zoomCenter)
        {
            zoom = Math.Max(0.1f, zoom);
            zoom = Math.Min(10, zoom);
            try
            {
                Medulla.WindowsControlUpdate.Suspend(this);
                // Raised together with the suspend above; the finally block undoes both even when
                // an exception is thrown, and Invalidate runs only after updates resume.
                DisableTimerEvent++; // prevent invalidates of slider on resize

                if (zoom > 1f) ScrollEnlargement = new Padding(200);
                else ScrollEnlargement = new Padding(0);

                if (zoomCenter == Point.Empty)
                    DisplayScale = zoom;
                else
                {
                    //1: Display --> 3: World
                    var tm = GetDisplayToWorldUnitMatrix();
                    var pt = new System.Drawing.PointF[] { (PointF)zoomCenter };
                    tm.TransformPoints(pt);

                    DisplayScale = zoom;  // recalc LastDrawBounds
                    UpdateLastDisplayOption();

                    //3: World --> 2: VirtualImage 
                    tm = GetWorldToDisplayUnitMatrix();
                    tm.TransformPoints(pt);

                    // Example: the point at (500,300) lands at (560,330) after the zoom, so the
                    // offset moves by (-60,-30) to bring it back under the cursor.
                    mScrollOffset = new Point(mScrollOffset.X + (zoomCenter.X - (int)pt[0].X), mScrollOffset.Y + (zoomCenter.Y - (int)pt[0].Y));
                }
                UpdateScrollSliders(LastDisplayOption);
            }
            finally
            {
                DisableTimerEvent--;
                Medulla.WindowsControlUpdate.Resume(this, false);
            }
            Invalidate();
        }

        /// <summary>
        /// Zoom is multiplicative, so the steps below go 1 → 1.2 → 1.44 and back. At the 10 limit,
        /// an add stays at 10 and a subtract then gives 8.33.
        /// </summary>
        public void AddDisplayZoom(float zoom)
        {
            SetDisplayZoomWithEnlargement(DisplayScale * zoom, Point.Empty);//center
        }

        public void AddDisplayZoom()
        {
            AddDisplayZoom(1.2f);
        }
        public void SubDisplayZoom()
        {
            AddDisplayZoom(1f / 1.2f);
        }

        /// <summary>
        /// Does nothing during playback, and repaints only when RefreshFrame reports a new frame.
        /// </summary>
        public override void Refresh()
        {
            if (DbgPrintGraphics) Debug.WriteLine("FrameViewControl::Refresh");
            if (!IsPlayback)
            {
                if (RefreshFrame())
                    base.Refresh();
            }
        }




        /// <summary>
        /// Forciert RefreshFrame(), ignoriert unterschiedliche Bilder-Zeitstempel
        /// </summary>
        public void Invalidate()
        {
           // This hides rather than overrides Control.Invalidate(), so a call through a Control
           // reference skips it. While playback runs with the play thread enabled nothing is
           // invalidated. In NewRenderFrame mode the timecode is set to double.MaxValue.
           if (DbgPrintGraphics) Debug.WriteLine("FrameViewControl::Invalidate");
            if (!IsPlayback || !PlayThreadEnabled)
            {
                if (InvalidateMode == InvalidateModeType.NewRenderFrame)
                    DisplayFrameTimeCode = double.MaxValue;
                base.Invalidate();
            }
        }


        /// <summary>
        /// Vermeidet RefreshFrame()
        /// </summary>
        internal void OnlyInvalidate()
        {
            base.Invalidate();
        }

        /// <summary>
        /// Vermeidet InvalidateMode
        /// </summary>
        internal void OnlyRefresh()
        {
            // Unlike the Refresh override, there is no playback check and no RefreshFrame call.
            base.Refresh();
        }



        /// <summary>
        /// After load, a resize marks the sliders for update, asks for a new decoder frame when
        /// zoom runs through the decoder, and in async mode flags a redraw before repainting at
        /// once.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            if (DbgPrintGraphics)
                Debug.WriteLine("FrameViewControl::OnSizeChanged");

            base.OnSizeChanged(e);

            if (CtrlLoaded)
            {
                NeedUpdateSliders = true;
                if (ImageZoomViaDecoder) Invalidate();
                if (AsynRefresh)
                {
                    RedawRequired = true;
                    base.Refresh();
                }

            }
        }


        /// <summary>
        /// With decoder zoom the visible part of the frame comes from the decoder, so scrolling
        /// must ask for a new frame before the base handler runs.
        /// </summary>
        protected override void OnScroll(ScrollEventArgs se)
        {
            if (ImageZoomViaDecoder && CtrlLoaded)
                Invalidate();

            base.OnScroll(se);
        }
        
        

        /// <summary>
        /// Without a MediaService, or in the designer, it paints through a SmartGraphics that has
        /// no display. Otherwise overlay text comes first, then the no-media message, and the frame
        /// is painted only when no PlaybackThread exists. Exceptions are logged and not rethrown
        /// out of the paint handler.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.Disposing) return;

            if (DbgPrintGraphics)
                Debug.WriteLine("FrameViewControl::OnPaint");
            try
            {
                if (MediaService == null || DesignMode)
                {
                    OnPreFrameDisplayFrame(EventArgs.Empty);
                    using (var g = new SmartGraphics(null, e.Graphics))
                    {
                        if (DisplayFrame == null)
                            DrawStyleTextFrame(g.Graphics, StyleType.Normal, null);
                        else if (AsynRefresh)
                            PaintFrameAsync(g);
                        else
                            PaintFrameSync(g);
                        g.Present();
                    }
                }
                else
                {
                    // Overlay text replaces the frame completely. With no media, the message is
                    // NoMediaText, or a localized default followed by "?", or empty when
                    // ShowDefaultNoMediaText is off.
                    if (!string.IsNullOrEmpty(CurrentOverlayText))
                    {
                        DrawStyleTextFrame(e.Graphics, CurrentOverlayStyle, CurrentOverlayText); //extentext or Undefined
                    }
                    else if (null == Media)
                        DrawStyleTextFrame(e.Graphics, StyleType.Normal, ShowDefaultNoMediaText ? (string.IsNullOrEmpty(NoMediaText) ? Localize.Txt_Standard_Video_E9C76B6CD0434423ACA2B80B98C529CC + "?" : NoMediaText) : "");
                    else if (PlaybackThread == null)
                    {
                        OnPreFrameDisplayFrame(EventArgs.Empty);
                        using (var g = new SmartGraphics(MediaDisplay, e.Graphics))
                        {
                            if (AsynRefresh)
                                PaintFrameAsync(g);
                            else
                                PaintFrameSync(g);
                            // Drawing order: frame, editor graphics, extra overlay, border, and
                            // Present last so all layers appear together.
                            EditorPaint(g);
                            if (ExtraOverlay != null)
                                DrawOverlayTextFrame(g.Graphics, ExtraOverlay);
                            PaintBorder(g.Graphics);
                            g.Present();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Medulla.VerboseException(ex);
            }
        }



        
        /// <summary>
        /// The base background fill runs only when there is no MediaDisplay; with one, OnPaint does
        /// all the drawing.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (MediaDisplay == null)
                base.OnPaintBackground(e);
        }

        /// <summary>
        /// An enabled overlay gets the click first; the Click event is raised only when the overlay
        /// does not handle it.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            bool tMouseHandled = false;
            try
            {
                if (DbgPrintMouseEvents)
                    Debug.WriteLine("FrameViewControl::OnClick");


                if (CurrentOverlay != null && Enabled)
                    tMouseHandled = CurrentOverlay.OnClick(e);
                if (!tMouseHandled)
                    base.OnClick(e);
            }
            catch (Exception ex)
            {
                Medulla.VerboseException(ex);
            }


        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (DbgPrintGraphics)
                Debug.WriteLine("FrameViewControl::OnVisibleChanged");

            base.OnVisibleChanged(e);
            if (Visible)
            {
                RedawRequired = true;
            }
        }

        /// <summary>
        /// The MediaDisplay is created once, before the base handler. A null result or an exception
        /// clears MediaDisplayAllowed so later handles do not try again. A working display turns
        /// off double buffering and resize redraw and is opened on the new handle after the base
        /// handler.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            if (MediaDisplayAllowed && MediaDisplay == null && !Medulla.IsInDesigner)
            {
                try
                {
                    CreateMediaDisplay();
                    if (MediaDisplay == null)
                        MediaDisplayAllowed = false;
                    else
                    {
                        SetStyle(ControlStyles.OptimizedDoubleBuffer, false);
                        SetStyle(ControlStyles.ResizeRedraw, false);
                    }
                }
                catch (Exception ex)
                {
                    MediaDisplayAllowed = false;
                    Medulla.VerboseException(ex);
                }
            }
            base.OnHandleCreated(e);
            if (MediaDisplay != null)
                MediaDisplay.Open(Handle);

        }

        /// <summary>
        /// The display is closed before the base handler, and the frame references are dropped
        /// afterwards.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (MediaDisplay != null)
                MediaDisplay.Close();
            base.OnHandleDestroyed(e);
            FrameBitmap = null;
            DisplayFrame = null;
        }
      
        protected override void WndProc(ref Message m)
        {
            // Swallows exactly one context-menu message after an editor mouse handler consumed the
            // button event, then clears the flag.
            if (IgnoreNextOpenContextMenu && m.Msg == 0x00000007b) // WM_CONTEXTMENU
            {
                IgnoreNextOpenContextMenu = false;
            }
            else
                base.WndProc(ref m);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                if (DbgPrintMouseEvents)
                    Debug.WriteLine("FrameViewControl::OnMouseDown");
                // A click focuses the view, so the wheel reaches it (Mono's UserControl does not
                // focus on a click).
                Focus();

                // The editor result both suppresses the base MouseDown and arms the context-menu
                // suppression in WndProc.
                IgnoreNextOpenContextMenu = EditorMouseDown(e);
                if (!IgnoreNextOpenContextMenu)
                    base.OnMouseDown(e);

                // Keeps the last two press positions and times for the manual double-click test in
                // OnMouseUp; this runs even when the editor handled the press.
                LastMouseDownButtons = e.Button;
                LastMouseDownLocation1 = LastMouseDownLocation0;
                LastMouseDownLocation0 = e.Location;
                LastMouseDownTime1 = LastMouseDownTime0;
                LastMouseDownTime0 = Performence.PerformanceTime();
            }
            catch (Exception ex)
            {
                Medulla.VerboseException(ex);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            try
            {
                if (DbgPrintMouseEvents)
                    Debug.WriteLine("FrameViewControl::OnMouseUp");

                // Runs only with the StandardDoubleClick style off. The release must be at the
                // exact pixel of the earlier press, with the same button, within the interval of
                // that press, and more than one interval after the last double click. With an
                // interval of 0.5, presses at 10.0 and 10.2 and a release at 10.25 fire once, and
                // a third quick press does not fire again.
                if (!GetStyle(ControlStyles.StandardDoubleClick))
                {
                    double t = Performence.PerformanceTime();



                    if (DbgPrintMouseEvents)
                        Debug.WriteLine("Check Dbc  LastDownTime:" + (t - LastMouseDownTime1) + "  lastDbl:" + (t - LastDoubleClickTime));

                    if (LastMouseDownLocation1 == e.Location
                        && LastMouseDownButtons == e.Button
                        && t - LastMouseDownTime1 < DoubleClickIntervalTime
                        && t - LastDoubleClickTime > DoubleClickIntervalTime)
                    {
                        if (DbgPrintMouseEvents)
                            Debug.WriteLine("FrameViewControl::OnMouseUp MouseDoubleClick");
                        // Calls the editor directly, so the base MouseDoubleClick event is not
                        // raised on this path.
                        EditorMouseDoubleClick(e);
                        LastDoubleClickTime = Performence.PerformanceTime();
                    }
                }

                // The release result replaces the press result, so the release decides whether the
                // next context menu is swallowed.
                IgnoreNextOpenContextMenu = EditorMouseUp(e);
                if (!IgnoreNextOpenContextMenu)
                    base.OnMouseUp(e);
            }
            catch (Exception ex)
            {
                Medulla.VerboseException(ex);
            }
        }

     
  
        protected override void OnMouseMove(MouseEventArgs e)
        {
            try
            {
                if (DbgPrintMouseEvents)
                    Debug.WriteLine("FrameViewControl::OnMouseMove");
                // Same pattern in all the input overrides below: an Editor handler returning true
                // consumes the event, and any exception is logged instead of escaping the message
                // loop.
                if (!EditorMouseMove(e))
                    base.OnMouseMove(e);
            }
            catch (Exception ex)
            {
                Medulla.VerboseException(ex);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            try
            {
                if (!EditorKeyDown(e))
                    base.OnKeyDown(e);
            }
            catch (Exception ex) { Medulla.VerboseException(ex); }
        }
        protected override void OnKeyUp(KeyEventArgs e)
        {
            try
            {
                if (!EditorKeyUp(e))
                    base.OnKeyUp(e);
            }
            catch (Exception ex) { Medulla.VerboseException(ex); }
        }
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            try
            {
                if (!EditorKeyPress(e))
                    base.OnKeyPress(e);
            }
            catch (Exception ex) { Medulla.VerboseException(ex); }
        }

        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            try
            {
                if (!EditorPreviewKeyDown(e))
                    base.OnPreviewKeyDown(e);
            }
            catch (Exception ex) { Medulla.VerboseException(ex); }
        }





        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            try
            {
                if (DbgPrintMouseEvents)
                    Debug.WriteLine("FrameViewControl::OnMouseDoubleClick");
                if (!EditorMouseDoubleClick(e))
                    base.OnMouseDoubleClick(e);
            }
            catch (Exception ex)
            {
                Medulla.VerboseException(ex);
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            try
            {
                if (DbgPrintMouseEvents)
                    Debug.WriteLine("FrameViewControl::OnMouseWheel");
                if (!EditorMouseWheel(e))
                    base.OnMouseWheel(e);
            }
            catch (Exception ex)
            {
                Medulla.VerboseException(ex);
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            try
            {
                // Focus changes cannot be consumed; the editor is told first and the base event is
                // always raised.
                EditorLeave(e);
                base.OnLeave(e);
            }
            catch (Exception ex)
            {
                Medulla.VerboseException(ex);
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            try
            {
                EditorEnter(e);
                base.OnEnter(e);
            }
            catch (Exception ex)
            {
                Medulla.VerboseException(ex);
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            try
            {
                if (DbgPrintMouseEvents)
                    Debug.WriteLine("FrameViewControl::OnMouseEnter");
                EditorMouseEnter(e);
                base.OnMouseEnter(e);
            }
            catch (Exception ex)
            {
                Medulla.VerboseException(ex);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            try
            {
                if (DbgPrintMouseEvents)
                    Debug.WriteLine("FrameViewControl::OnMouseLeave");
                EditorMouseLeave(e);
                base.OnMouseLeave(e);
            }
            catch (Exception ex)
            {
                Medulla.VerboseException(ex);
            }
        }


        /// <summary>
        /// The shared drag image list is told after the base event has been raised.
        /// </summary>
        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            base.OnDragEnter(drgevent);
            Medulla.DragImageList.DragEnter(this, drgevent.X, drgevent.Y);
        }

        protected override void OnDragLeave(EventArgs e)
        {
            base.OnDragLeave(e);
            Medulla.DragImageList.DragLeave(this);
        }

        /// <summary>
        /// Without a DataObject or a MediaBinService the effect stays as given, and base.OnDragOver
        /// is never called, so DragOver subscribers are not notified. File lists allow Copy as soon
        /// as one path passes QuickCanLoadCheck; other data is handed on only if it parses as
        /// DragValueSetData.
        /// </summary>
        protected override void OnDragOver(DragEventArgs e)
        {

            var dataObject = e.Data as DataObject;
            if (dataObject != null && MediaBinService != null)
            {
                if (dataObject.ContainsFileDropList())
                {
                    e.Effect = DragDropEffects.None;
                    foreach (string path in dataObject.GetFileDropList())
                        if (MediaServiceComponent.QuickCanLoadCheck(path))
                        {
                            e.Effect = DragDropEffects.Copy;
                            break;
                        }
                }
                else
                {
                    var dvd = DragValueSetData.From(e.Data);
                    
                    if (dvd!=null)
                        DragOver_ValueSetData(e, dvd);
                }
            }
        }
      
    }
}
