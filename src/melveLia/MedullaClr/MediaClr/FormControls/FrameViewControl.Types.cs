/*
 * Declares the nested types FrameViewControl uses: a geometry enum, delegates for drawing,
 * frame-to-bitmap conversion and media creation, a struct that bundles a Graphics with a bitmap
 * and its target rectangle, per-geometry metric classes, event argument classes and flag enums.
 * Each metric class overrides SmartMetric members by forwarding to a FrameViewControl method whose
 * name ends in the matching geometry, so the view's behaviour switches with the metric instance it
 * holds. Both metrics share GetDecodeDisplayFrameParams_View and differ only by its bool argument.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.FormControls {
    public partial class FrameViewControl : UserControl, System.ComponentModel.ISupportInitialize, IAppKeyCodeHandler
    {
        public enum DisplayGeometry {
            Unknown,
            Normal,
            Spherical
        }
        
        
        public delegate void DrawBitmapCall(DrawBitmapParam param);
        public delegate Bitmap FrameToBitmapCall(ISuperVidFrame frame);
        public delegate ISuperMedia CreateMediaCall(ISuperMedia masterMedia);
        /// <summary>
        /// Carries everything a draw callback needs: the target Graphics, the source bitmap, the
        /// bitmap's destination rectangle and the whole client rectangle.
        /// </summary>
        public struct DrawBitmapParam 
        {
            public Bitmap 		Bitmap;
            public Graphics		G;			
            public Rectangle 	BitmapBounds;
            public Rectangle 	ClientRectangle;
            
            public DrawBitmapParam(Graphics g, Bitmap bm, Rectangle bitmapBounds, Rectangle clientRect) {
                this.G = g;
                this.Bitmap = bm;
                this.BitmapBounds = bitmapBounds;
                this.ClientRectangle = clientRect;
            }

            /// <summary>
            /// Stretches the full bitmap into BitmapBounds; any aspect change comes from the
            /// bounds, not from this call.
            /// </summary>
            public void DrawBitmap() {
                G.DrawImage(Bitmap, BitmapBounds);
            }
            /// <summary>
            /// Maps bitmap pixel coordinates to client coordinates. With the default prepend order
            /// the scale applies before the translation. For bounds (10,20,200,100) and a 100x50
            /// bitmap the scale is 2,2, so bitmap point (5,5) becomes (10,10) and then (20,30). The
            /// caller owns the returned Matrix and should dispose it.
            /// </summary>
            public Matrix GetBitmapWorldMatrix() {
                Matrix m = new Matrix();
                m.Translate(BitmapBounds.X, BitmapBounds.Y);
                m.Scale((float)BitmapBounds.Width / (float)Bitmap.Width, (float)BitmapBounds.Height / (float)Bitmap.Height);
                return m;
            }
            /// <summary>
            /// Uses the width ratio only, so it matches the vertical scale only when the bounds
            /// keep the bitmap's aspect; for 200 over 100 it is 2. A zero bitmap width gives an
            /// infinite or NaN result rather than an exception, because the division is in float.
            /// </summary>
            public float BitmapScale {
                get {
                    return (float)BitmapBounds.Width / (float)Bitmap.Width;
                }
            }
        }

        
        private partial class NormalMetric: SmartMetric {
            public override Size GetOptimalDisplayFrameSize(VideoStreamInfo vidInf, double extaScale, bool scaleEnabled) {
                return View.GetOptimalDisplayFrameSize_NormalView(vidInf, extaScale, scaleEnabled);
            }
            /// <summary>
            /// False selects the non-spherical decode parameters; SphericalMetric passes true.
            /// </summary>
            public override DisplayFrameParams GetDecodeDisplayFrameParams() {
                return View.GetDecodeDisplayFrameParams_View(false);
            }
            public override void ScrollView(int dx, int dy) {
                View.ScrollView_NormalView(dx, dy);
            }
            public override void TransformPoints(FrameViewControl.TranslationMode mode, PointF[] pts) {
                View.TransformPoints_NormalView(mode, pts);
            }
            public override PointF GetWorldUnitPixel() {
                return View.GetWorldUnitPixel_NormalView();
            }
        }
        /// <summary>
        /// Overrides more than NormalMetric does: it reports the spherical geometry and an eye
        /// type, and it routes display option, scroll slider update and slider scroll handling to
        /// the spherical view methods.
        /// </summary>
        private class SphericalMetric: SmartMetric {
            private int mEyeType;
            public SphericalMetric(FrameViewControl view, int eye): base(view) {
                mEyeType = eye;
            }
            public override DisplayGeometry DisplayGeometry { get {  return DisplayGeometry.Spherical; } }
            
            /// <summary>
            /// Returns the eye value given to the constructor unchanged; its range is not checked
            /// here.
            /// </summary>
            public override int EyeType { get { return mEyeType; } }
            public override DisplayOption GetDisplayOption(VideoStreamInfo vidInf, VideoFrameInfo frameInf, float frameScale) {
                return View.GetDisplayOption_SphericalDisplay(vidInf, frameInf, frameScale);
            }
            public override void UpdateScrollSliders(FrameViewControl.DisplayOption dis) {
                View.UpdateScrollSliders_SphericalDisplay(dis);
            }
            public override void OnScrollSliders(ScrollEventArgs e) {
                View.ScrollSlider_SphericalView(e);
            }
            
            public override Size GetOptimalDisplayFrameSize(VideoStreamInfo vidInf, double extaScale, bool scaleEnabled) {
                return View.GetOptimalDisplayFrameSize_SphericalView(vidInf, extaScale, scaleEnabled);
            }
            public override DisplayFrameParams GetDecodeDisplayFrameParams() {
                return View.GetDecodeDisplayFrameParams_View(true);
            }
            public override void ScrollView(int dx, int dy) {
                View.ScrollView_SphericalView(dx, dy);
            }
            public override void TransformPoints(FrameViewControl.TranslationMode mode, PointF[] pts) {
                View.TransformPoints_SphericalView(mode, pts);
            }
            public override PointF GetWorldUnitPixel() {
                return View.GetWorldUnitPixel_SphericalView();
            }
        }
        
        public class DisplayFrameEventArgs: EventArgs {
            public ISuperVidFrame Frame;
            public TimeCode 	  TC; // frame time code
            public DisplayFrameEventArgs(ISuperVidFrame frame, TimeCode tc) {
                Frame = frame;
                TC = tc;
            }
        }


        /// <summary>
        /// Error and Handled start false; handlers set them to report back to the code that raised
        /// the event.
        /// </summary>
        public class AddMediaEventArgs: EventArgs {
            public string[] FileNames;
            public bool Error;
            public bool Handled;
            public AddMediaEventArgs(string[] fn) {
                FileNames = fn;
                Error = false;
                Handled = false;
            }
        }
        public class PropertyEventArgs: EventArgs {
            public string Name;
            public PropertyEventArgs(string name) {
                Name = name;
            }
        }
        public class DragValueEventArgs: EventArgs {
            public DragValueSetData Data;
            public DragDropEffects Effect;
            public Point Location;
            public int KeyState;
            
            /// <summary>
            /// X and Y are copied as the drag event gives them, which WinForms reports in screen
            /// coordinates, so Location is not in client coordinates.
            /// </summary>
            public DragValueEventArgs(DragEventArgs e, DragValueSetData dr) {
                Effect = e.Effect;
                KeyState = e.KeyState;
                Location = new Point(e.X, e.Y);
                Data = dr;
            }
        }


        public delegate SuperVidFrame GetFrameCall(ISuperMedia media, double tc);
        public enum StyleType { Normal, Error, ExtraText }
        
        /// <summary>
        /// Selects the direction in which the metrics' TransformPoints converts the array in place.
        /// </summary>
        public enum TranslationMode { Unknown, DisplayToWorld, WorldToDisplay }
        /// <summary>
        /// Composite flags include their group bit, so a test for Trigger, Render or Paint also
        /// matches its members; SyncRender is 0x1008 and has the Render bit 0x1000. Default 0xB07F
        /// is exactly the union of every named bit: 0x8000, 0x2000, 0x1000 and 0x01 through 0x40.
        /// </summary>
        [FlagsAttribute]
        public enum VerboseFlagsType {
            Trigger				= 0x0001,
            
            ResetPlayTimer		= (0x0002 | Trigger),
            PlayStat			= Trigger | 0x0004,
            Render              = 0x1000,
            Paint			    = 0x2000,
            SyncRender          = Render | 0x0008,
            FrameRendered       = Render | 0x0010,
            DrawBitmap          = Paint | 0x0020,
            PlaybackFrameStep   = 0x8000,
            
            RemoveUglyFrame     = 0x0040,
            
            Default = 0xB07F
        }

        public enum InvalidateModeType {
            NewRenderFrame,
            CacheRenderFrame
        }
    }

}
