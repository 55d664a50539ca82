/*
 * Draws one of several retro instrument faces on a WinForms control, picked by AmatureType, and
 * fills it with live values from the parameter properties. Each face is a nested AmatureBase
 * subclass that paints in three passes: static parts go once into a cached bitmap, then live
 * content and an overlay are drawn on every paint. OnPaint first raises RequestProperty so a host
 * can push fresh values; a nesting counter keeps those setters from queueing another repaint. Most
 * appearance setters dispose the cache and invalidate, while parameter setters only invalidate.
 * Shared helpers draw seven-segment readouts, tick scales, glass gloss, rims and map-warped
 * outlines.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace melveLia.MercalliUI
{
    using Pad = Padding;
    using melveLia.Math3D;

    /// <summary>
    /// Display of a graphical retro gauge / amature (mechanical aircraft flight amature) display
    /// </summary>
    public class FlighAmatureControl : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FlighAmatureControl()
        {
            // ResizeRedraw repaints the whole face on every resize, because every layout rectangle
            // is derived from the client size. Double buffering hides the three separate paint
            // passes from the user. Transparent back color support lets the parent show through
            // wherever no face is drawn, since OnPaint paints the base background itself.
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;

            // Runs after the styles are set; it only configures font autoscaling and the control
            // name.
            InitializeComponent();
        }

        #region Variable

        /// <summary>
        /// Nesting depth of RequestProperty raises. While it is above zero, the parameter setters
        /// store values without calling Invalidate, so a handler that updates values during OnPaint
        /// does not queue an endless chain of paints.
        /// </summary>
        private int InnerPaintCount = 0;
        /// <summary>
        /// Backing delegate for the RequestProperty event; PrvDispose clears it so handlers are not
        /// kept alive by a disposed control.
        /// </summary>
        private EventHandler mRequestProperty;
        /// <summary>
        /// Designer container. InitializeComponent never creates one, so Dispose only touches it
        /// when something has assigned it.
        /// </summary>
        private IContainer components;

        #endregion

        #region Method

        /// <summary>
        /// Drops every event subscriber and removes the face. Assigning null through the Amature
        /// setter disposes the current face, which also clears the face's back-reference to this
        /// control.
        /// </summary>
        private void PrvDispose()
        {
            mRequestProperty = null;
            Amature = null;
        }

        /// <summary>
        /// Managed cleanup runs only on explicit disposal (disposing true); finalizer-driven calls
        /// go straight to the base class.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
                PrvDispose();
            if( disposing && components != null )
            {
                components.Dispose();
            }

            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer-style setup: autoscaling against a 6 x 13 font base; layout is suspended and
        /// resumed without a forced layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF( 6F, 13F );
            AutoScaleMode = AutoScaleMode.Font;
            Name = "FlighAmatureControl";
            ResumeLayout( false );
        }

        /// <summary>
        /// Setting request event handler
        /// </summary>
        public event EventHandler RequestProperty
        {
            // Synchronized instance accessors lock on the control itself, so adds and removes from
            // different threads are serialized against each other.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { mRequestProperty += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { mRequestProperty -= value; }
        }

        /// <summary>
        /// Request property event generator
        /// </summary>
        /// <param name="e">event parameter</param>
        public virtual void OnRequestProperty( EventArgs e )
        {
            // With no subscribers the counter never moves and nothing happens. Otherwise the
            // counter goes up before the handlers run and comes back down in the finally block, so
            // even a throwing handler leaves it balanced. Setters called inside the handler then
            // change values without invalidating, and the paint already in progress draws them.
            if( mRequestProperty != null )
            {
                try
                {
                    InnerPaintCount ++ ;
                    mRequestProperty( this, e );
                }
                finally
                {
                    InnerPaintCount -- ;
                }
            }
        }

        #endregion

        #region Internal

        /// <summary>
        /// Base of every gauge face. Control is the back-reference set by the Amature setter; every
        /// subclass reads properties and calls drawing helpers through it, so a face must be
        /// assigned before it paints. PaintCacheContent draws into the cache bitmap with bounds
        /// starting at (0,0). PaintContent and PaintOverlay draw on the screen Graphics at the real
        /// face bounds on every paint. The base versions draw nothing.
        /// </summary>
        class AmatureBase : IDisposable
        {
            /// <summary>
            /// Only drops the back-reference to the control. The Amature setter calls this when a
            /// face is replaced or removed.
            /// </summary>
            public virtual void Dispose()
            {
                Control = null;
            }

            public FlighAmatureControl Control { get; set; }

            // cache

            public virtual void PaintCacheContent(Graphics g, Rectangle bounds)
            {
            }

            // content

            public virtual void PaintContent(Graphics g, Rectangle bounds)
            {
            }

            // overlay

            public virtual void PaintOverlay(Graphics g, Rectangle bounds)
            {
            }

            // utility

            public GraphicsPath MakePath(Graphics g, Rectangle bounds)
            {
                // Corner size is a quarter of the shorter side; for example, a 200 x 160 rim gives
                // 40, which CreateRoundRectanglePath uses as the width and height of each corner
                // arc's bounding box.
                int corner = Math.Min(bounds.Width, bounds.Height) / 4;

                return CreateRoundRectanglePath(g, bounds, corner);
            }
        }

        /// <summary>
        /// Seven-segment glyph renderer. The segments are polygons laid out on a 12 x 15 design
        /// grid and scaled to the cell size: A is the top bar, B the upper right, C the lower
        /// right, D the bottom, E the lower left, F the upper left and G the middle bar. Their x
        /// coordinates shift with y, so glyphs lean slightly to the right.
        /// </summary>
        private class DigitsFont
        {
            /// <summary>
            /// Width and height in pixels of one glyph cell.
            /// </summary>
            SizeF FontSize;

            /// <summary>
            /// Segment polygons are built once at origin (0,0) in cell pixels; drawing translates
            /// the Graphics to each character's position instead of rebuilding points.
            /// </summary>
            PointF[] SegmA;
            PointF[] SegmB;
            PointF[] SegmC;
            PointF[] SegmD;
            PointF[] SegmE;
            PointF[] SegmF;
            PointF[] SegmG;

            /// <summary>
            /// Builds all seven segments relative to (0,0) so that one set of polygons serves every
            /// character drawn with this font.
            /// </summary>
            public DigitsFont( SizeF size )
            {
                PointF position = new PointF( 0, 0 );

                FontSize = size;
                SegmA = MakeSegmentA( position, FontSize );
                SegmB = MakeSegmentB( position, FontSize );
                SegmC = MakeSegmentC( position, FontSize );
                SegmD = MakeSegmentD( position, FontSize );
                SegmE = MakeSegmentE( position, FontSize );
                SegmF = MakeSegmentF( position, FontSize );
                SegmG = MakeSegmentG( position, FontSize );
            }

            /// <summary>
            /// Height-only constructor: the cell width is 0.7 times the height, so a height of 20
            /// gives a 14 x 20 cell.
            /// </summary>
            public DigitsFont( float size )
                : this( new SizeF( size * 0.7f, size ) )
            {
            }

            /// <summary>
            /// Draws all seven segments whatever the character. The digit field uses this for the
            /// dim "unlit" pattern behind each cell. Fills are drawn before outlines so the
            /// outlines stay on top.
            /// </summary>
            public void DrawSegments( Graphics g, PointF location, Pen outlinePen, Brush fillBrush )
            {
                // The transform is cloned here and written back at the end so the translation does
                // not leak into later drawing; the smoothing mode set below is left changed.
                Matrix transform = g.Transform.Clone();

                g.TranslateTransform( location.X, location.Y );
                g.SmoothingMode = SmoothingMode.AntiAlias;

                // A null brush skips the fill pass and a null pen skips the outline pass, so
                // callers can draw fill-only or outline-only glyphs.
                if( fillBrush != null )
                {
                    g.FillPolygon( fillBrush, SegmA );
                    g.FillPolygon( fillBrush, SegmB );
                    g.FillPolygon( fillBrush, SegmC );
                    g.FillPolygon( fillBrush, SegmD );
                    g.FillPolygon( fillBrush, SegmE );
                    g.FillPolygon( fillBrush, SegmF );
                    g.FillPolygon( fillBrush, SegmG );
                }

                if( outlinePen != null )
                {
                    g.DrawPolygon( outlinePen, SegmA );
                    g.DrawPolygon( outlinePen, SegmB );
                    g.DrawPolygon( outlinePen, SegmC );
                    g.DrawPolygon( outlinePen, SegmD );
                    g.DrawPolygon( outlinePen, SegmE );
                    g.DrawPolygon( outlinePen, SegmF );
                    g.DrawPolygon( outlinePen, SegmG );
                }

                g.Transform = transform;
            }

            /// <summary>
            /// Lights the segments for one character with the usual seven-segment patterns. Digits,
            /// minus and the listed punctuation draw something; any other character, including
            /// space and '@', leaves every flag false and draws nothing, though callers still
            /// advance a full cell for it.
            /// </summary>
            public void DrawDigit( Graphics g, PointF location, char character, Pen outlinePen, Brush fillBrush )
            {
                bool drawA = false, drawB = false, drawC = false;
                bool drawD = false, drawE = false, drawF = false;
                bool drawG = false, drawDot = false;

                switch( character )
                {
                    case '0':
                        drawA = drawB = drawC = drawD = drawE = drawF = true;
                        break;
                    case '1':
                        drawB = drawC = true;
                        break;
                    case '2':
                        drawA = drawB = drawD = drawE = drawG = true;
                        break;
                    case '3':
                        drawA = drawB = drawC = drawD = drawG = true;
                        break;
                    case '4':
                        drawB = drawC = drawF = drawG = true;
                        break;
                    case '5':
                        drawA = drawC = drawD = drawF = drawG = true;
                        break;
                    case '6':
                        drawA = drawC = drawD = drawE = drawF = drawG = true;
                        break;
                    case '7':
                        drawA = drawB = drawC = drawF = true;
                        break;
                    case '8':
                        drawA = drawB = drawC = drawD = drawE = drawF = drawG = true;
                        break;
                    case '9':
                        drawA = drawB = drawC = drawD = drawF = drawG = true;
                        break;
                    // Minus lights only the middle bar G.
                    case '-':
                        drawG = true;
                        break;
                    // All these separators look the same: a single dot near the lower left of the
                    // cell.
                    case ',':
                    case '.':
                    case '/':
                    case ':':
                    case ';':
                    case '\\':
                        drawDot = true;
                        break;
                }

                // The same save-and-restore of the transform as in DrawSegments.
                Matrix transform = g.Transform.Clone();

                g.TranslateTransform( location.X, location.Y );
                g.SmoothingMode = SmoothingMode.AntiAlias;

                // Each lit segment is filled and then outlined on its own, so segment order only
                // matters where outlines overlap.
                if( drawA )
                {
                    if( fillBrush != null )
                        g.FillPolygon( fillBrush, SegmA );

                    if( outlinePen != null )
                        g.DrawPolygon( outlinePen, SegmA );
                }

                if( drawB )
                {
                    if( fillBrush != null )
                        g.FillPolygon( fillBrush, SegmB );
                    if( outlinePen != null )
                        g.DrawPolygon( outlinePen, SegmB );
                }

                if( drawC )
                {
                    if( fillBrush != null )
                        g.FillPolygon( fillBrush, SegmC );
                    if( outlinePen != null )
                        g.DrawPolygon( outlinePen, SegmC );
                }

                if( drawD )
                {
                    if( fillBrush != null )
                        g.FillPolygon( fillBrush, SegmD );
                    if( outlinePen != null )
                        g.DrawPolygon( outlinePen, SegmD );
                }

                if( drawE )
                {
                    if( fillBrush != null )
                        g.FillPolygon( fillBrush, SegmE );
                    if( outlinePen != null )
                        g.DrawPolygon( outlinePen, SegmE );
                }

                if( drawF )
                {
                    if( fillBrush != null )
                        g.FillPolygon( fillBrush, SegmF );
                    if( outlinePen != null )
                        g.DrawPolygon( outlinePen, SegmF );
                }

                if( drawG )
                {
                    if( fillBrush != null )
                        g.FillPolygon( fillBrush, SegmG );
                    if( outlinePen != null )
                        g.DrawPolygon( outlinePen, SegmG );
                }

                if( drawDot )
                {
                    // Dot circle at grid (2, 12) with a diameter of one seventh of the cell width;
                    // for a 14 x 20 cell it sits at about (2.33, 16) with a diameter of 2.
                    RectangleF rect = new RectangleF( GetX( 2.0f, FontSize.Width ), GetY( 12.0f, FontSize.Height ), FontSize.Width / 7, FontSize.Width / 7 );

                    if( fillBrush != null )
                        g.FillEllipse( fillBrush, rect );

                    if( outlinePen != null )
                        g.DrawEllipse( outlinePen, rect );
                }

                g.Transform = transform;
            }

            /// <summary>
            /// Top bar as a trapezoid from grid y 1 to 2. Five points are used, the last repeating
            /// the first, so the ring is explicitly closed. In a 14 x 20 cell the first point lands
            /// at about (3.27, 1.33).
            /// </summary>
            PointF[] MakeSegmentA( PointF position, SizeF size )
            {
                PointF[] points = new PointF[ 5 ];

                points[ 0 ] = points[ 4 ] = new PointF( position.X + GetX( 2.8f, size.Width ), position.Y + GetY( 1, size.Height ) );
                points[ 1 ] = new PointF( position.X + GetX( 10.0f, size.Width ), position.Y + GetY( 1, size.Height ) );
                points[ 2 ] = new PointF( position.X + GetX( 8.8f, size.Width ), position.Y + GetY( 2, size.Height ) );
                points[ 3 ] = new PointF( position.X + GetX( 3.8f, size.Width ), position.Y + GetY( 2, size.Height ) );

                return points;
            }

            /// <summary>
            /// Upper right vertical, leaning, from grid y 1.4 down to about 6.8.
            /// </summary>
            PointF[] MakeSegmentB( PointF position, SizeF size )
            {
                PointF[] points = new PointF[ 5 ];

                points[ 0 ] = points[ 4 ] = new PointF( position.X + GetX( 10.0f, size.Width ), position.Y + GetY( 1.4f, size.Height ) );
                points[ 1 ] = new PointF( position.X + GetX( 9.3f, size.Width ), position.Y + GetY( 6.8f, size.Height ) );
                points[ 2 ] = new PointF( position.X + GetX( 8.4f, size.Width ), position.Y + GetY( 6.4f, size.Height ) );
                points[ 3 ] = new PointF( position.X + GetX( 9.0f, size.Width ), position.Y + GetY( 2.2f, size.Height ) );

                return points;
            }

            /// <summary>
            /// Lower right vertical, from grid y 7.2 down to 12.7.
            /// </summary>
            PointF[] MakeSegmentC( PointF position, SizeF size )
            {
                PointF[] points = new PointF[ 5 ];

                points[ 0 ] = points[ 4 ] = new PointF( position.X + GetX( 9.2f, size.Width ), position.Y + GetY( 7.2f, size.Height ) );
                points[ 1 ] = new PointF( position.X + GetX( 8.7f, size.Width ), position.Y + GetY( 12.7f, size.Height ) );
                points[ 2 ] = new PointF( position.X + GetX( 7.6f, size.Width ), position.Y + GetY( 11.9f, size.Height ) );
                points[ 3 ] = new PointF( position.X + GetX( 8.2f, size.Width ), position.Y + GetY( 7.7f, size.Height ) );

                return points;
            }

            /// <summary>
            /// Bottom bar between grid y 12.1 and 13.
            /// </summary>
            PointF[] MakeSegmentD( PointF position, SizeF size )
            {
                PointF[] points = new PointF[ 5 ];

                points[ 0 ] = points[ 4 ] = new PointF( position.X + GetX( 7.4f, size.Width ), position.Y + GetY( 12.1f, size.Height ) );
                points[ 1 ] = new PointF( position.X + GetX( 8.4f, size.Width ), position.Y + GetY( 13.0f, size.Height ) );
                points[ 2 ] = new PointF( position.X + GetX( 1.3f, size.Width ), position.Y + GetY( 13.0f, size.Height ) );
                points[ 3 ] = new PointF( position.X + GetX( 2.2f, size.Width ), position.Y + GetY( 12.1f, size.Height ) );

                return points;
            }

            /// <summary>
            /// Lower left vertical, from grid y 7.2 to 12.7 on the left side.
            /// </summary>
            PointF[] MakeSegmentE( PointF position, SizeF size )
            {
                PointF[] points = new PointF[ 5 ];

                points[ 0 ] = points[ 4 ] = new PointF( position.X + GetX( 2.2f, size.Width ), position.Y + GetY( 11.8f, size.Height ) );
                points[ 1 ] = new PointF( position.X + GetX( 1, size.Width ), position.Y + GetY( 12.7f, size.Height ) );
                points[ 2 ] = new PointF( position.X + GetX( 1.7f, size.Width ), position.Y + GetY( 7.2f, size.Height ) );
                points[ 3 ] = new PointF( position.X + GetX( 2.8f, size.Width ), position.Y + GetY( 7.7f, size.Height ) );

                return points;
            }

            /// <summary>
            /// Upper left vertical, from grid y 1.3 to 6.8 on the left side.
            /// </summary>
            PointF[] MakeSegmentF( PointF position, SizeF size )
            {
                PointF[] points = new PointF[ 5 ];

                points[ 0 ] = points[ 4 ] = new PointF( position.X + GetX( 3.0f, size.Width ), position.Y + GetY( 6.4f, size.Height ) );
                points[ 1 ] = new PointF( position.X + GetX( 1.8f, size.Width ), position.Y + GetY( 6.8f, size.Height ) );
                points[ 2 ] = new PointF( position.X + GetX( 2.6f, size.Width ), position.Y + GetY( 1.3f, size.Height ) );
                points[ 3 ] = new PointF( position.X + GetX( 3.6f, size.Width ), position.Y + GetY( 2.2f, size.Height ) );

                return points;
            }


            /// <summary>
            /// Middle bar as a six-sided shape with pointed ends at grid x 2 and 9. It has seven
            /// points because the first repeats at the end.
            /// </summary>
            PointF[] MakeSegmentG( PointF position, SizeF size )
            {
                PointF[] points = new PointF[ 7 ];

                points[ 0 ] = points[ 6 ] = new PointF( position.X + GetX( 2, size.Width ), position.Y + GetY( 7.0f, size.Height ) );
                points[ 1 ] = new PointF( position.X + GetX( 3.1f, size.Width ), position.Y + GetY( 6.5f, size.Height ) );
                points[ 2 ] = new PointF( position.X + GetX( 8.3f, size.Width ), position.Y + GetY( 6.5f, size.Height ) );
                points[ 3 ] = new PointF( position.X + GetX( 9.0f, size.Width ), position.Y + GetY( 7.0f, size.Height ) );
                points[ 4 ] = new PointF( position.X + GetX( 8.2f, size.Width ), position.Y + GetY( 7.5f, size.Height ) );
                points[ 5 ] = new PointF( position.X + GetX( 2.9f, size.Width ), position.Y + GetY( 7.5f, size.Height ) );

                return points;
            }

            /// <summary>
            /// Converts a grid x on a 12-unit scale to pixels; for example, x 10 in a 14-pixel cell
            /// gives about 11.67.
            /// </summary>
            float GetX( float x, float width )
            {
                return x * width / 12;
            }

            /// <summary>
            /// Converts a grid y on a 15-unit scale to pixels; for example, y 12 in a 20-pixel cell
            /// gives 16.
            /// </summary>
            float GetY( float y, float height )
            {
                return y * height / 15;
            }

            /// <summary>
            /// Advance from one character cell to the next: 10 of the 12 grid units, which for a
            /// 14-pixel cell is about 11.67 pixels, so neighbouring cells sit close together.
            /// </summary>
            internal float Spacing
            {
                get { return GetX( 10, FontSize.Width ); }
            }

            /// <summary>
            /// Extra width of 2 grid units that DrawDigitField adds after the last cell when it
            /// centres the text.
            /// </summary>
            internal float BearingEnd
            {
                get { return GetX( 2, FontSize.Width ); }
            }
        }

        /// <summary>
        /// Round attitude face. Cached layer: filled disc, fine and coarse tick rings, the
        /// full-circle threshold band, rim, label and gloss. Content: numeric readout of
        /// RotationAParam, a plane silhouette rotated by RotationAParam degrees, and a red needle
        /// at RotationBParam when enabled. Overlay: centre hub and triangle markers on the left and
        /// right.
        /// </summary>
        private class RollAmature : AmatureBase
        {
            public override void PaintCacheContent(Graphics g, Rectangle bounds)
            {
                Rectangle rim = Control.MakeRimBounds(bounds);
                Rectangle band = Control.MakeThresholdBandBounds(bounds);
                Rectangle label = Control.MakeNorthLabelBounds(bounds);

                // Half-turn in radians; the tick angles below are expressed as multiples of it.
                float rad = (float)Math.PI;

                Control.DrawCycleAmature(g, rim);

                // Faces whose band is 10 pixels or smaller in either direction get only the disc
                // and the gloss.
                if ((band.Width > 10) && (band.Height > 10))
                {
                    // Fine ticks every pi/16 (11.25 degrees) over one full turn starting at pi/2,
                    // which with y pointing down is the bottom of the dial. Their length is
                    // NoniusLineLength times half the face width, so 0.1 on a 200-pixel face gives
                    // 10 pixels.
                    using (Pen linePen = new Pen(Color.Black, 1.0F))
                        Control.DrawCycleNonius(g, band, linePen, rad * 0.5f, rad * 2.5f, rad / 16.0f, (int)(Control.NoniusLineLength * bounds.Width * 0.5f));

                    // Coarse 2-pixel ticks every quarter turn starting at pi/8, so they sit 22.5
                    // degrees off the axes. They are twice as long as the fine ticks.
                    using (Pen linePen = new Pen(Color.Black, 2.0F))
                        Control.DrawCycleNonius(g, band, linePen, rad * 0.125f, rad * 2.125f, rad / 4.0f, (int)(Control.NoniusLineLength * bounds.Width));

                    // Threshold band as a full 360-degree arc on the band ellipse.
                    Control.DrawCycleThresholdBand(g, band, 0, 360 );
                    // Rim goes on after the ticks and band so its wide stroke covers their outer
                    // ends; the label follows on top of everything.
                    Control.DrawCycleAmatureDim(g, rim);
                    Control.DrawLabel(g, label);
                }

                // Gloss is drawn last so the highlight lies over every cached element.
                Control.DrawCycleGloss(g, rim);
            }

            public override void PaintContent(Graphics g, Rectangle bounds)
            {
                Rectangle band = Control.MakeThresholdBandBounds(bounds);

                if ((band.Width > 10) && (band.Height > 10))
                {
                    if (Control.Enabled)
                    {
                        // "#0.00" always keeps at least one integer digit and two decimals.
                        // Padding to 7 cells right-aligns the text: 5.5 becomes "   5.50". The
                        // point takes a full cell because the digit renderer advances once per
                        // character.
                        string txt = string.Format("{0:#0.00}", Control.RotationAParam);

                        txt = txt.PadLeft(7, ' ');

                        // Readout box height is DigitHeight times the larger side of the face; the
                        // box is centred an eighth of the height below the middle.
                        Rectangle digir = Control.MakeSouthDigitBounds(bounds, Control.DigitHeight);

                        Control.DrawDigitField(g, digir, new Pad(2, 1, 2, 1), txt);
                    }

                    // The silhouette is drawn even when disabled; only the needle and the readout
                    // depend on Enabled.
                    Control.DrawAirPlaneFigure(g, band, Control.RotationAParam);

                    if (Control.Enabled)
                    {
                        Control.DrawAirPlaneNeedle(g, band, Control.RotationBParam);
                    }
                }
            }

            public override void PaintOverlay(Graphics g, Rectangle bounds)
            {
                Rectangle rim = Control.MakeRimBounds(bounds);

                Control.DrawCenterPoint(g, rim);
                // Marker triangles are an eighth of the face width deep; they are drawn after the
                // content so they always sit on top.
                Control.DrawHrzTriangleMarker(g, rim, (int)(bounds.Width * 0.125f));

                if (!Control.Enabled)
                {
                    Control.DrawDisableSign(g, rim);
                }
            }
        }

        /// <summary>
        /// Three stacked strips, each showing one of ParamMapUX, ParamMapUY and ParamMapUZ as a
        /// filled waveform around a centre line, drawn in green, blue and magenta.
        /// </summary>
        private class VibrationsAmature : AmatureBase
        {
            /// <summary>
            /// Splits the area into three rows with a 1-pixel margin at top and bottom and 2-pixel
            /// gaps. For a height of 100 each row is (100 - 2 - 4) / 3 = 31 pixels tall, with tops
            /// at offsets 1, 34 and 67.
            /// </summary>
            Rectangle SegmentBounds(Rectangle bounds, int index)
            {
                int top = 1;
                int space = 2;
                int count = 3;

                int width = bounds.Width;
                int height = (bounds.Height - 2 * top - (count - 1) * space) / count;

                return new Rectangle(bounds.X, bounds.Top + top + index * (height + space), width, height);
            }

            public override void PaintCacheContent(Graphics g, Rectangle bounds)
            {
                Rectangle rim = Control.MakeRimBounds(bounds);
                Rectangle band = Control.MakeThresholdBandBounds(bounds);
                Rectangle label = Control.MakeFarNorthLabelBounds(bounds);
                GraphicsPath path = MakePath(g, rim);

                // The plain background fill goes into the cache only when disabled or when no
                // ImageA is set. The Enabled and ImageA changes both flush the cache, so this
                // choice is re-evaluated.
                if (
                    (!Control.Enabled) ||
                    (Control.ImageA == null))
                    Control.DrawAmature(g, path);

                if ((band.Width > 10) && (band.Height > 10))
                {
                    // Graph area inside the rim, starting just under the top label; its top
                    // overlaps the label by 2 pixels.
                    Rectangle graphBounds = new Rectangle(rim.Left + 5 + 2, label.Bottom - 2, rim.Width - 8 - 6, rim.Bottom - label.Bottom - 4);

                    Control.DrawLabel(g, label);

                    // Each row gets a faint centre line and minor ticks every 6 pixels spanning 3
                    // pixels either side of it, counted outward from the row's horizontal centre.
                    using (Pen majorPen = new Pen(Color.FromArgb(60, Color.Black)))
                    using (Pen minorPen = new Pen(Color.FromArgb(30, Color.Black)))
                        for (int i = 0; i < 3; i++)
                        {
                            Rectangle barBounds = SegmentBounds(graphBounds, i);
                            int xc = barBounds.Left + barBounds.Width / 2;
                            int yc = barBounds.Top + barBounds.Height / 2;

                            Rectangle noniusBounds = new Rectangle(barBounds.Left, yc - 3, barBounds.Width, 6);

                            g.DrawLine(majorPen, barBounds.Left, yc, barBounds.Right, yc);
                            Control.DrawHorizontalNonius(g, noniusBounds, minorPen, 6, xc);
                        }

                    // Rim stroke is drawn after the grid so it covers the grid's ends at the
                    // border.
                    Control.DrawAmatureDim(g, path);
                }

                path.Dispose();
            }

            public override void PaintContent(Graphics g, Rectangle bounds)
            {
                Rectangle label = Control.MakeFarNorthLabelBounds(bounds);
                Rectangle rim = Control.MakeRimBounds(bounds);
                Rectangle band = Control.MakeThresholdBandBounds(bounds);
                GraphicsPath path = MakePath(g, rim);

                // Waveforms appear only when the control is enabled; a disabled face keeps just
                // its cached layer and the overlay cross.
                if ((band.Width > 10) && (band.Height > 10) && (Control.Enabled))
                {
                    // Clips to the rounded face. The row clips set further down replace this clip
                    // rather than intersect with it.
                    g.SetClip(path);

                    Point cc = FlighAmatureControl.Mid(rim);
                    Rectangle graphBounds = new Rectangle(rim.Left + 5, label.Bottom - 2, rim.Width - 8, rim.Bottom - label.Bottom - 4);

                    // Missing maps become empty arrays so the length test below skips them without
                    // a null check.
                    var paramMaps = new[] {
                        Control.ParamMapUX ?? new float[0],
                        Control.ParamMapUY ?? new float[0],
                        Control.ParamMapUZ ?? new float[0],
                    };
                    var colors = new[] { Color.Green, Color.Blue, Color.Magenta };
                    float minimum = 1.0f;
                    float factor = 1.50f;
                    // The third row is drawn 1.5 times taller than the other two.
                    float[] factors = new[] { minimum, minimum, factor };

                    g.SmoothingMode = SmoothingMode.AntiAlias;

                    for (int i = 0; i < 3; i++)
                    {
                        if (paramMaps[i].Length > 1)
                        {
                            Color clr = colors[i];

                            using( Brush fillBrush = new SolidBrush( Color.FromArgb( 140, clr ) ) )
                            {
                                int extX = 2;
                                Rectangle rowBounds = SegmentBounds( graphBounds, i );
                                int yc = rowBounds.Top + rowBounds.Height / 2;

                                // Maps unit space onto the row: x from 0 to 1 spans the row width
                                // plus 2 pixels on each side, and y is scaled by the row height
                                // (times the row factor) around the centre line, so a value of 0
                                // lies on that line.
                                Matrix m = new Matrix();
                                m.Translate( rowBounds.Left - extX, yc );
                                m.Scale( rowBounds.Width + extX * 2, rowBounds.Height * factors[ i ] );

                                // Walks x from 0 to 1 in one step per map entry, offsetting y by
                                // the square-root-compressed map value. Terminating pins the ends
                                // to (0,0) and (1,0) so the filled polygon closes along the centre
                                // line. For example, a value of 0.25 becomes 0.5, and -0.25
                                // becomes -0.5.
                                PointF[] pts = GetCrossMapedPolygon( m, null, paramMaps[ i ], 0, 0, 1, 0, paramMaps[ i ].Length, true, AVT_SquareRoot );

                                // Each row's fill is cut to its own rectangle so a large amplitude
                                // cannot spill into the neighbouring row.
                                g.SetClip( rowBounds );
                                g.FillPolygon( fillBrush, pts );
                            }
                        }
                    }

                    // Clip is cleared before the gloss so the gloss covers the whole rounded face.
                    g.ResetClip();

                    Control.DrawGloss(g, path);
                }

                path.Dispose();
            }

            public override void PaintOverlay(Graphics g, Rectangle bounds)
            {
                Rectangle rim = Control.MakeRimBounds(bounds);

                if (!Control.Enabled)
                {
                    Control.DrawDisableSign(g, rim);
                }
            }
        }

        /// <summary>
        /// Map face. The cached layer has the background (only when disabled or without an image),
        /// the label and the rim. Live content: ImageA near the bottom, plus two black curves,
        /// ParamMapUY plotted across the centre line and ParamMapUX plotted down the vertical
        /// centre.
        /// </summary>
        private class CmosMapAmature : AmatureBase
        {
            public override void PaintCacheContent(Graphics g, Rectangle bounds)
            {
                Rectangle rim = Control.MakeRimBounds(bounds);
                Rectangle band = Control.MakeThresholdBandBounds(bounds);
                Rectangle label = Control.MakeFarNorthLabelBounds(bounds);
                GraphicsPath path = MakePath(g, rim);

                if ((!Control.Enabled) || (Control.ImageA == null))
                    Control.DrawAmature( g, path );

                if ((band.Width > 10) && (band.Height > 10))
                {
                    Control.DrawLabel( g, label );
                    Control.DrawAmatureDim( g, path );
                }

                path.Dispose();
            }

            public override void PaintContent(Graphics g, Rectangle bounds)
            {
                Rectangle label = Control.MakeFarNorthLabelBounds(bounds);
                Rectangle rim = Control.MakeRimBounds(bounds);
                Rectangle band = Control.MakeThresholdBandBounds(bounds);
                GraphicsPath path = MakePath(g, rim);

                if ((band.Width > 10) && (band.Height > 10))
                {
                    g.SetClip(path);

                    Point cc = FlighAmatureControl.Mid(rim);
                    Rectangle graphBounds = new Rectangle(rim.Left + 5, label.Bottom, rim.Width - 8, rim.Bottom - label.Bottom);

                    if (Control.Enabled && Control.ImageA != null)
                    {
                        g.InterpolationMode = InterpolationMode.Bilinear;
                        // Image is centred horizontally on the control rather than on the face,
                        // sits 4 pixels above the control's bottom, and is drawn at ImageASize.
                        // The label is drawn again afterwards so it stays visible on top of the
                        // image.
                        g.DrawImage(Control.ImageA, (Control.Width - Control.ImageASize.Width) / 2, Control.Height - Control.ImageASize.Height - 4, Control.ImageASize.Width, Control.ImageASize.Height);

                        Control.DrawLabel(g, label);
                    }

                    // Both maps need at least two entries; a curve from fewer points would not
                    // form a line.
                    if (Control.Enabled && Control.ParamMapUX != null && Control.ParamMapUY != null &&
                        Control.ParamMapUX.Length > 1 && Control.ParamMapUY.Length > 1)
                    {
                        // Amplitude factor: one unit of map value spans 0.25 x 3 = 0.75 of the
                        // graph height (or width for the vertical curve).
                        float scale = 3.0f;

                        g.SmoothingMode = SmoothingMode.AntiAlias;
                        g.SetClip(graphBounds);

                        using (Pen linePen = new Pen(Color.FromArgb(120, Color.Black)))
                        {
                            int extX = 2;
                            {
                                Matrix m = new Matrix();
                                // Horizontal curve: x runs across the graph width and y is offset
                                // from the centre row by the ParamMapUY values, used unchanged
                                // because geometry mode is not folded.
                                m.Translate(graphBounds.Left - extX, cc.Y);
                                m.Scale(graphBounds.Width + extX * 2, graphBounds.Height * 0.25f * scale);

                                PointF[] pts = GetCrossMapedPolygon(m, null, Control.ParamMapUY, 0, 0, 1, 0, Control.ParamMapUY.Length, true, AVT_Geometry);

                                // DrawLines draws an open polyline; with at least two map entries
                                // there are at least three points.
                                g.DrawLines(linePen, pts);
                            }

                            {
                                // Vertical curve: starting at (0,0) and ending at (0,1), y runs
                                // down the graph height and x is offset from the centre column by
                                // ParamMapUX looked up at that y.
                                Matrix m = new Matrix();
                                m.Translate(cc.X, graphBounds.Top - extX);
                                m.Scale(graphBounds.Width * 0.25f * scale, graphBounds.Height + extX * 2);

                                PointF[] pts = GetCrossMapedPolygon(m, Control.ParamMapUX, null, 0, 0, 0, 1, Control.ParamMapUX.Length, true, AVT_Geometry);

                                g.DrawLines(linePen, pts);
                            }
                        }
                    }

                    g.ResetClip();

                    Control.DrawGloss(g, path);
                }

                path.Dispose();
            }

            public override void PaintOverlay(Graphics g, Rectangle bounds)
            {
                Rectangle rim = Control.MakeRimBounds(bounds);

                if (!Control.Enabled)
                {
                    Control.DrawDisableSign(g, rim);
                }
            }
        }

        /// <summary>
        /// Sensor face. The cached layer has a faint grid and a tick tube near the left edge. Live
        /// content is either a map-warped outline (when all four maps exist) or a sheared
        /// rectangle, plus error and ParamA bars in the tube and an X@Y readout.
        /// </summary>
        private class SensorAmature : AmatureBase
        {
            Rectangle MakeTubeBounds(Rectangle bounds)
            {
                // Narrow vertical tube near the left edge. For a 180 x 180 band it starts 13
                // pixels in, is 10 wide and 86 tall. Only Left, Width and Height are used, since
                // callers place it vertically themselves.
                return new Rectangle(bounds.Left + bounds.Width / 17 + 3, 0, 1 + bounds.Width / 20, bounds.Height / 2 - 4);
            }

            public override void PaintCacheContent(Graphics g, Rectangle bounds)
            {
                Rectangle rim = Control.MakeRimBounds(bounds);
                Point cc = FlighAmatureControl.Mid(rim);
                Rectangle band = Control.MakeThresholdBandBounds(bounds);
                Rectangle label = Control.MakeFarNorthLabelBounds(bounds);
                GraphicsPath path = MakePath(g, rim);

                if ((!Control.Enabled) || (Control.ImageA == null))
                    Control.DrawAmature( g, path );

                if ((band.Width > 10) && (band.Height > 10))
                {
                    // Grid and tube drawings are clipped to the rounded face so they cannot leak
                    // onto the rim corners.
                    g.SetClip( path );

                    if ((!Control.Enabled) || (Control.ImageA == null))
                    {
                        using (Pen linePen = new Pen(Color.FromArgb(20, Color.DimGray), 1))
                        {
                            // Grid spacing is a twelfth of the rim width plus one; a 184-pixel rim
                            // gives 16. Lines start at the centre and repeat outward both ways.
                            int gridStep = rim.Width / 12 + 1;

                            Control.DrawHorizontalNonius(g, rim, linePen, gridStep, cc.X);
                            Control.DrawVerticalNonius(g, rim, linePen, gridStep, cc.Y);
                        }

                        using (Brush fillBrush = new SolidBrush(Color.FromArgb(60, Color.DimGray)))
                        {
                            Rectangle tube = MakeTubeBounds(band);
                            // Tube shading spans the band's full height, not just the tube's own
                            // height.
                            Rectangle tubeBand = new Rectangle(tube.Left, band.Top, tube.Width, band.Height);

                            g.FillRectangle(fillBrush, tubeBand);

                            // Widened by 2 pixels so the ticks reach slightly past the shading.
                            // The ticks start at the centre row 3 pixels apart, and each further
                            // gap grows 1.2 times.
                            tubeBand.Width += 2;

                            using (Pen linePen = new Pen(Color.FromArgb(40, Color.Black), 1))
                                Control.DrawVerticalNonius(g, tubeBand, linePen, 3, cc.Y, 1.2f);
                        }
                    }

                    g.ResetClip();

                    // Label and rim share the background's condition, so a face showing an image
                    // caches neither.
                    if ((!Control.Enabled) || (Control.ImageA == null))
                        Control.DrawLabel(g, label);

                    if ((!Control.Enabled) || (Control.ImageA == null))
                        Control.DrawAmatureDim(g, path);
                }

                path.Dispose();
            }

            public override void PaintContent(Graphics g, Rectangle bounds)
            {
                Rectangle label = Control.MakeFarNorthLabelBounds(bounds);
                Rectangle rim = Control.MakeRimBounds(bounds);
                Rectangle band = Control.MakeThresholdBandBounds(bounds);
                GraphicsPath path = MakePath(g, rim);
                Point cc = FlighAmatureControl.Mid(rim);

                if ((band.Width > 10) && (band.Height > 10))
                {
                    g.SetClip(path);

                    // All four maps together select the warped outline; if any map is missing, the
                    // face falls back to the rectangle driven by TranslateXParam and
                    // TranslateYParam.
                    if ((Control.ParamMapUX != null && Control.ParamMapUY != null) &&
                        (Control.ParamMapVX != null && Control.ParamMapVY != null))
                        Control.DrawSensorV4Figure(g, band, Control.ParamMapUX, Control.ParamMapUY, Control.ParamMapVX, Control.ParamMapVY);
                    else
                        Control.DrawSensorV2Figure(g, band, Control.TranslateXParam, Control.TranslateYParam);

                    if (Control.Enabled)
                    {
                        Rectangle tube = MakeTubeBounds(band);
                        int xx = tube.Left + tube.Width / 2;

                        // Error bar grows down from the centre row by ErrorParam times the tube
                        // height; the Gold bar below grows up by ParamA. Values above 1 run past
                        // the tube length and are then stopped only by the face clip. Zero or
                        // negative values draw nothing.
                        if (Control.ErrorParam > 0)
                        using (Pen linePen = new Pen(Color.OrangeRed, tube.Width))
                                g.DrawLine(linePen, xx, cc.Y, xx, cc.Y + tube.Height * Control.ErrorParam);

                        if (Control.ParamA > 0)
                            using (Pen linePen = new Pen(Color.Gold, tube.Width))
                                g.DrawLine(linePen, xx, cc.Y, xx, cc.Y - tube.Height * Control.ParamA);
                    }

                    if (Control.Enabled)
                    {
                        // Values are shown times 100 with no decimals, each padded to 4 cells and
                        // joined by '@'. The '@' lights no segment and skips the dim background
                        // too, leaving a gap. For 0.12 and -0.5 the text is "  12@ -50".
                        string txt1 = string.Format("{0:#0}", Control.TranslateXParam * 100);
                        string txt2 = string.Format("{0:#0}", Control.TranslateYParam * 100);

                        txt1 = txt1.PadLeft(4, ' ');
                        txt2 = txt2.PadLeft(4, ' ');

                        string txt = txt1 + "@" + txt2;
                        Rectangle digir = Control.MakeFarSouthDigitBounds( bounds, Control.DigitHeight );

                        Control.DrawDigitField(g, digir, new Pad( 2, 1, 2, 1), txt);
                    }

                    g.ResetClip();

                    Control.DrawGloss(g, path);
                }

                path.Dispose();
            }

            public override void PaintOverlay(Graphics g, Rectangle bounds)
            {
                Rectangle rim = Control.MakeRimBounds(bounds);

                if (!Control.Enabled)
                {
                    Control.DrawDisableSign(g, rim);
                }
            }
        }

        /// <summary>
        /// Translation face. The cached layer has fine centre-line tick strips and a dashed cross.
        /// Live content: a dot offset by TranslateXParam and TranslateYParam, a shaded circle whose
        /// radius is the offset length, axis bars following the offset, and an X@Y readout.
        /// </summary>
        private class PlaneTranslation : AmatureBase
        {
            public override void PaintCacheContent(Graphics g, Rectangle bounds)
            {
                Rectangle rim = Control.MakeRimBounds(bounds);
                Point cc = FlighAmatureControl.Mid(rim);
                Rectangle band = Control.MakeThresholdBandBounds(bounds);
                Rectangle label = Control.MakeFarNorthLabelBounds(bounds);
                GraphicsPath path = MakePath(g, rim);

                Control.DrawAmature(g, path);

                if ((band.Width > 10) && (band.Height > 10))
                {
                    g.SetClip( path );

                    using (Pen linePen = new Pen(Color.FromArgb(60, Color.DimGray), 1))
                    {
                        // Fine ticks start 6 pixels from the centre, and each next gap is 1.25
                        // times the previous. The strip is 2 + (shorter side / 32) pixels each
                        // side of the centre line.
                        int size = 6;
                        int width = 2 + Math.Min( rim.Width, rim.Height ) / 32;

                        Control.DrawHorizontalNonius( g, new Rectangle( rim.Left, cc.Y - width, rim.Width, width * 2 ), linePen, size, cc.X, 1.25f );
                        Control.DrawVerticalNonius( g, new Rectangle( cc.X - width, rim.Top, width * 2, rim.Height ), linePen, size, cc.X, 1.25f );
                    }

                    using (Pen linePen = new Pen(Color.FromArgb(80, Color.Black), 1))
                    {
                        linePen.DashStyle = DashStyle.Dash;

                        // A step of width plus height is longer than the rim, so each call draws
                        // only the line at the centre; the result is one dashed horizontal and one
                        // dashed vertical line.
                        int step = rim.Width + rim.Height;

                        Control.DrawHorizontalNonius( g, rim, linePen, step, cc.X );
                        Control.DrawVerticalNonius( g, rim, linePen, step, cc.Y );
                    }

                    g.ResetClip();

                    Control.DrawLabel(g, label);
                    Control.DrawAmatureDim(g, path);
                }

                path.Dispose();
            }

            public override void PaintContent(Graphics g, Rectangle bounds)
            {
                Rectangle rim = Control.MakeRimBounds(bounds);
                Rectangle band = Control.MakeThresholdBandBounds(bounds);
                GraphicsPath path = MakePath(g, rim);

                if ((band.Width > 10) && (band.Height > 10))
                {
                    g.SetClip(path);

                    if (Control.Enabled)
                    {
                        Control.DrawPlaneTranslationFigure(g, band, Control.TranslateXParam, Control.TranslateYParam);
                    }

                    if (Control.Enabled)
                    {
                        string txt1 = string.Format("{0:#0}", Control.TranslateXParam * 100);
                        string txt2 = string.Format("{0:#0}", Control.TranslateYParam * 100);

                        txt1 = txt1.PadLeft(4, ' ');
                        txt2 = txt2.PadLeft(4, ' ');

                        string txt = txt1 + "@" + txt2;
                        Rectangle digir = Control.MakeFarSouthDigitBounds( bounds, Control.DigitHeight );

                        Control.DrawDigitField(g, digir, new Pad( 2, 1, 2, 1), txt);
                    }

                    g.ResetClip();

                    Control.DrawGloss(g, path);
                }

                path.Dispose();
            }

            public override void PaintOverlay(Graphics g, Rectangle bounds)
            {
                Rectangle rim = Control.MakeRimBounds(bounds);

                if (!Control.Enabled)
                {
                    Control.DrawDisableSign(g, rim);
                }
            }
        }

        /// <summary>
        /// Tilt face. A unit square at depth -1.5 is rotated by Euler angles taken from the three
        /// Translate parameters and projected; a thick needle runs from a far point to the square's
        /// centre, with thin lines to each corner. Readout: X and Y angles in degrees.
        /// </summary>
        private class TiltAmature : AmatureBase
        {
            Matrix4 CameraMatrix()
            {
                // Combines the fixed frustum matrix with a rotation built from TranslateXParam,
                // TranslateYParam and TranslateZParam used as Euler angles; every paint rebuilds
                // it from the current values.
                return Frustum.FrustumMatrix( -1, 1, 1.4f, -1.4f, 1, 200 ) *
                       Quaternion.FromEulerAngles( Control.TranslateXParam, Control.TranslateYParam, Control.TranslateZParam ).ToRotationMatrix4();
            }

            PointF[] ProjectPoints( Matrix4 m, Point3D[] points, float ox, float oy, float scale )
            {
                // Projects each point through the matrix and divides x and y by z. For example, a
                // transformed point (0.3, -0.15, 1.5) with scale 30 and centre (100, 100) lands at
                // (106, 97).
                PointF[] pts = new PointF[points.Length];

                for( int i = 0 ; i < points.Length ; i ++ )
                {
                    Point3D pdst = m.TransformPoint( points[i] );

                    // A z of exactly 0 skips the divide so the projection never divides by zero;
                    // the point is then only scaled and centred.
                    if( pdst.Z == 0 )
                    {
                        pts[i] = new PointF( pdst.X * scale + ox, pdst.Y * scale + oy );
                    }
                    else
                    {
                        pts[i] = new PointF( ox + scale * pdst.X / pdst.Z, oy + scale * pdst.Y / pdst.Z ); // projection
                    }
                }

                return pts;
            }

            public override void PaintCacheContent(Graphics g, Rectangle bounds)
            {
                Rectangle rim = Control.MakeRimBounds(bounds);
                Rectangle band = Control.MakeThresholdBandBounds(bounds);
                Rectangle label = Control.MakeFarNorthLabelBounds(bounds);
                GraphicsPath path = MakePath(g, rim);

                Control.DrawAmature(g, path);

                if ((band.Width > 10) && (band.Height > 10))
                {
                    Control.DrawLabel(g, label);
                    Control.DrawAmatureDim(g, path);
                }

                path.Dispose();
            }

            public override void PaintContent(Graphics g, Rectangle bounds)
            {
                Rectangle rim = Control.MakeRimBounds(bounds);
                Rectangle band = Control.MakeThresholdBandBounds(bounds);
                GraphicsPath path = MakePath(g, rim);
                Point cc = FlighAmatureControl.Mid(rim);

                if ((band.Width > 10) && (band.Height > 10) && (Control.Enabled))
                {
                    g.SetClip( path );

                    // Projected unit coordinates are scaled to 15 percent of the rim width.
                    float scale = rim.Width * 0.15f;
                    float zoom = -1.5f;
                    float far = 1000.0f;

                    // Corners of a 2 x 2 square at depth zoom; after rotation it shows the tilt.
                    Point3D[] ptsPlane = {
                        new Point3D( -1, -1, zoom ),
                        new Point3D( +1, -1, zoom ),
                        new Point3D( +1, +1, zoom ),
                        new Point3D( -1, +1, zoom ),
                    };

                    // Needle from a far point on the z axis to the square's centre; the far point
                    // also serves as the apex for the corner lines.
                    Point3D[] ptsNeedle = {
                        new Point3D( 0, 0, far ),
                        new Point3D( 0, 0, zoom ),
                    };

                    Matrix4 mat = CameraMatrix();
                    PointF[] ptsPlaneDst = ProjectPoints( mat, ptsPlane, cc.X, cc.Y, scale );
                    PointF[] ptsNeedleDst = ProjectPoints( mat, ptsNeedle, cc.X, cc.Y, scale );

                    // Plane fill uses fast rendering; lines use anti-aliasing for smooth
                    // diagonals.
                    g.SmoothingMode = SmoothingMode.HighSpeed;

                    using( Brush fillBrush = new SolidBrush( Color.FromArgb( 80, Color.Blue ) ) )
                        g.FillPolygon( fillBrush, ptsPlaneDst );

                    g.SmoothingMode = SmoothingMode.AntiAlias;

                    using( Pen linePen = new Pen( Color.FromArgb( 60, Color.Black ) ) )
                    {
                        g.DrawLine( linePen, ptsNeedleDst[ 0 ], ptsPlaneDst[ 0 ] );
                        g.DrawLine( linePen, ptsNeedleDst[ 0 ], ptsPlaneDst[ 1 ] );
                        g.DrawLine( linePen, ptsNeedleDst[ 0 ], ptsPlaneDst[ 2 ] );
                        g.DrawLine( linePen, ptsNeedleDst[ 0 ], ptsPlaneDst[ 3 ] );
                    }

                    using( Pen linePen = new Pen( Color.FromArgb( 180, Color.Black ) ) )
                        g.DrawPolygon( linePen, ptsPlaneDst );

                    using( Pen linePen = new Pen( Color.FromArgb( 180, Color.Black ), 3 ) )
                        g.DrawLine( linePen, ptsNeedleDst[ 0 ], ptsNeedleDst[ 1 ] );

                    // Converts radians to degrees with 3.1415 and shows whole degrees; 0.5 becomes
                    // about 28.65 and is shown as " 29" after padding.
                    string txt1 = string.Format("{0:#0}", Control.TranslateXParam * 180 / 3.1415f);
                    string txt2 = string.Format("{0:#0}", Control.TranslateYParam * 180 / 3.1415f);

                    txt1 = txt1.PadLeft( 4, ' ' );
                    txt2 = txt2.PadLeft( 4, ' ' );

                    string txt = txt1 + "@" + txt2;
                    Rectangle digir = Control.MakeFarSouthDigitBounds( bounds, Control.DigitHeight );

                    Control.DrawDigitField( g, digir, new Pad( 2, 1, 2, 1 ), txt );

                    g.ResetClip();
                    Control.DrawGloss( g, path );
                }

                path.Dispose();
            }

            public override void PaintOverlay(Graphics g, Rectangle bounds)
            {
                Rectangle rim = Control.MakeRimBounds(bounds);

                if (!Control.Enabled)
                {
                    Control.DrawDisableSign(g, rim);
                }
            }
        }

        /// <summary>
        /// G-force face. The cached layer has fine tick strips and a dashed cross. Live content:
        /// pipes from the centre along x and y set by TranslateXParam and TranslateYParam, with
        /// arrowheads, and a magnitude readout.
        /// </summary>
        private class GForce : AmatureBase
        {
            float MaxValue
            {
                // Length of the (TranslateXParam, TranslateYParam) vector; (0.3, 0.4) gives 0.5,
                // shown as " 5.0" after the times-10 scaling and "#0.0" format.
                get { return (float)Math.Sqrt( Control.TranslateXParam * Control.TranslateXParam + Control.TranslateYParam * Control.TranslateYParam ); }
            }

            public override void PaintCacheContent(Graphics g, Rectangle bounds)
            {
                Rectangle rim = Control.MakeRimBounds(bounds);
                Point cc = FlighAmatureControl.Mid(rim);
                Rectangle band = Control.MakeThresholdBandBounds(bounds);
                Rectangle label = Control.MakeFarNorthLabelBounds(bounds);
                GraphicsPath path = MakePath(g, rim);

                Control.DrawAmature(g, path);

                if ((band.Width > 10) && (band.Height > 10))
                {
                    g.SetClip(path);

                    using (Pen linePen = new Pen(Color.FromArgb(60, Color.DimGray), 1))
                    {
                        // Fine ticks start 2 pixels from the centre and grow 1.75 times per gap,
                        // in strips 2 + (shorter side / 64) pixels each side of the axes.
                        int size = 2;
                        int width = 2 + Math.Min( rim.Width, rim.Height ) / 64;

                        Control.DrawHorizontalNonius( g, new Rectangle( rim.Left, cc.Y - width, rim.Width, width * 2 ), linePen, size, cc.X, 1.75f );
                        Control.DrawVerticalNonius( g, new Rectangle( cc.X - width, rim.Top, width * 2, rim.Height ), linePen, size, cc.X, 1.75f );
                    }

                    using (Pen linePen = new Pen(Color.FromArgb(80, Color.Black), 1))
                    {
                        linePen.DashStyle = DashStyle.Dash;

                        // Same one-line trick as the translation face: the step exceeds the rim
                        // size, so only the dashed centre lines are drawn.
                        int step = rim.Width + rim.Height;

                        Control.DrawHorizontalNonius( g, rim, linePen, step, cc.X );
                        Control.DrawVerticalNonius( g, rim, linePen, step, cc.Y );
                    }

                    g.ResetClip();

                    Control.DrawLabel(g, label);
                    Control.DrawAmatureDim(g, path);
                }

                path.Dispose();
            }

            public override void PaintContent(Graphics g, Rectangle bounds)
            {
                Rectangle rim = Control.MakeRimBounds(bounds);
                Rectangle band = Control.MakeThresholdBandBounds(bounds);
                GraphicsPath path = MakePath(g, rim);

                if ((band.Width > 10) && (band.Height > 10))
                {
                    g.SetClip(path);

                    if (Control.Enabled)
                    {
                        Control.DrawGForceFigure(g, band, Control.TranslateXParam, Control.TranslateYParam);
                    }

                    if (Control.Enabled)
                    {
                        string txt1 = string.Format("{0:#0.0}", MaxValue * 10);

                        txt1 = txt1.PadLeft(4, ' ');

                        Rectangle digir = Control.MakeFarSouthDigitBounds( bounds, Control.DigitHeight );

                        Control.DrawDigitField( g, digir, new Pad( 2, 1, 2, 1 ), txt1 );
                    }

                    g.ResetClip();
                    Control.DrawGloss( g, path );
                }

                path.Dispose();
            }

            public override void PaintOverlay(Graphics g, Rectangle bounds)
            {
                Rectangle rim = Control.MakeRimBounds(bounds);

                if (!Control.Enabled)
                {
                    Control.DrawDisableSign(g, rim);
                }
            }
        }

        /// <summary>
        /// Bar chart face. Each Param1D entry is a column whose height is its magnitude, capped at
        /// full scale, between a baseline and a red full-scale line. Columns at or above 0.99 turn
        /// black. Readout: ParamA times 100.
        /// </summary>
        private class Suppress : AmatureBase
        {
            int GetMaxline(Rectangle bounds)
            {
                // Full-scale line a quarter of the way down; for a rim 184 tall starting at 8 it
                // is at 54.
                return bounds.Top + bounds.Height / 4;
            }

            int GetBaseline(Rectangle bounds)
            {
                // Baseline at three quarters of the height less 8; for the same rim, 8 + (176 x 3)
                // / 4 = 140.
                return bounds.Top + ((bounds.Height - 8) * 3) / 4;
            }

            Rectangle GetPipeBounds(Rectangle bounds, int index, int count)
            {
                // Integer division places column edges so neighbours meet with no gaps and the
                // last column ends exactly at the right edge. For a width of 100 and 3 columns the
                // edges are 0, 33, 66 and 100.
                int a = bounds.Left + bounds.Width * index / count;
                int b = bounds.Left + bounds.Width * (index + 1) / count;

                return new Rectangle(a, bounds.Top, b - a, bounds.Height);
            }

            Rectangle GetChartBounds(Rectangle bounds, int maxline, int baseline)
            {
                // Chart area between the full-scale line and the baseline, full width of the given
                // bounds.
                return new Rectangle(bounds.Left, maxline, bounds.Width, baseline - maxline);
            }

            public override void PaintCacheContent(Graphics g, Rectangle bounds)
            {
                Rectangle rim = Control.MakeRimBounds(bounds);
                Point cc = FlighAmatureControl.Mid(rim);
                Rectangle band = Control.MakeThresholdBandBounds(bounds);
                Rectangle label = Control.MakeFarNorthLabelBounds(bounds);
                int baseline = GetBaseline(rim);
                int maxline = GetMaxline(rim);
                GraphicsPath path = MakePath(g, rim);

                Control.DrawAmature(g, path);

                if ((band.Width > 10) && (band.Height > 10))
                {
                    g.SetClip(path);

                    g.SmoothingMode = SmoothingMode.HighSpeed;

                    // draw pipe

                    if ((Control.Param1D != null) && (Control.Param1D.Length > 2))
                    using( Brush fillBrush = new SolidBrush( Color.FromArgb( 20, Color.Black ) ) )
                        {
                            // Faint shading behind the column at index Length / 2; with 5 entries
                            // that is column 2. It needs more than two entries and uses the length
                            // seen when the cache was built.
                            Rectangle chartBounds = GetChartBounds(band, maxline, baseline);

                            g.FillRectangle(fillBrush, GetPipeBounds(chartBounds, Control.Param1D.Length / 2, Control.Param1D.Length));
                        }

                    // draw basic scale

                    using (Pen linePen = new Pen(Color.FromArgb(60, Color.DimGray), 1))
                    {
                        // Scale ticks every 4 pixels and 3 pixels tall, just below the baseline,
                        // counted outward from the centre.
                        int tickStep = 4;
                        int tickHeight = 3;

                        Control.DrawHorizontalNonius( g, new Rectangle( band.Left, baseline + 1, band.Width, tickHeight ), linePen, tickStep, cc.X );
                    }

                    // draw impact threshold markers

                    g.SmoothingMode = SmoothingMode.HighSpeed;

                    // Baseline drawn 2 pixels thick; the 4-pixel orange-red line below marks full
                    // scale at maxline.
                    using (Pen linePen = new Pen(Color.FromArgb(80, Color.Black), 2))
                        g.DrawLine(linePen, band.Left, baseline + 1, band.Right, baseline + 1);

                    using (Pen linePen = new Pen(Color.FromArgb(80, Color.OrangeRed), 4))
                        g.DrawLine(linePen, band.Left, maxline, band.Right, maxline);

                    g.ResetClip();

                    Control.DrawLabel(g, label);
                    Control.DrawAmatureDim(g, path);
                }

                path.Dispose();
            }

            public override void PaintContent(Graphics g, Rectangle bounds)
            {
                Rectangle rim = Control.MakeRimBounds(bounds);
                Rectangle band = Control.MakeThresholdBandBounds(bounds);
                GraphicsPath path = MakePath(g, rim);

                int baseline = GetBaseline(rim);
                int maxline = GetMaxline(rim);

                if ((band.Width > 10) && (band.Height > 10))
                {
                    g.SetClip( path );

                    if (Control.Enabled)
                    {
                        // draw pipe elements

                        if ((Control.Param1D != null) && (Control.Param1D.Length > 2))
                        {
                            g.SmoothingMode = SmoothingMode.HighSpeed;

                            Rectangle chartBounds = GetChartBounds(band, maxline, baseline);
                            // Columns are drawn from the last index down to 0; order matters only
                            // where anti-aliased edges would touch.
                            int n = Control.Param1D.Length;

                            while ((--n) >= 0)
                            {
                                Rectangle b = GetPipeBounds(chartBounds, n, Control.Param1D.Length);

                                // Each bar is narrowed by a quarter of its column and centred, and
                                // grows up from the column bottom. For a column 20 wide in an
                                // 86-pixel chart, a value of -0.5 gives a bar inset by 2, 15 wide
                                // and 43 tall.
                                int dt = b.Width / 4;
                                // Sign is ignored and the height is capped at full scale, so
                                // values beyond -1 or 1 draw a full column.
                                float param = Math.Abs(Control.Param1D[n]);
                                int height = (int)(b.Height * Math.Min(1, param));

                                b.X += dt / 2;
                                b.Width -= dt;
                                b.Y = b.Bottom - height;
                                b.Height = height;

                                Color clr = Control.SymbolFillColor;

                                // Columns at or above 0.99 draw black to mark saturation.
                                if(param >= 0.99f )
                                        clr = Color.Black;

                                using( Brush fillBrush = new SolidBrush( Color.FromArgb( 180, clr ) ) )
                                    g.FillRectangle( fillBrush, b );
                            }
                        }
                    }

                    if (Control.Enabled)
                    {
                        // ParamA shown as a whole percentage padded to 3 cells, so 0.42 reads "
                        // 42".
                        string txt1 = string.Format("{0:#0}", Control.ParamA * 100);


                        txt1 = txt1.PadLeft(3, ' ');

                        Rectangle digir = Control.MakeFarSouthDigitBounds(bounds, Control.DigitHeight);

                        Control.DrawDigitField(g, digir, new Pad(2, 1, 2, 1), txt1);
                    }

                    g.ResetClip();

                    Control.DrawGloss(g, path);
                }

                path.Dispose();
            }

            public override void PaintOverlay(Graphics g, Rectangle bounds)
            {
                Rectangle rim = Control.MakeRimBounds(bounds);

                if (!Control.Enabled)
                {
                    Control.DrawDisableSign(g, rim);
                }
            }
        }

        /// <summary>
        /// Trail face. Each paint fades and hue-shifts the previous picture in a persistent bitmap
        /// and then draws the current Param2D polyline on top, so older positions linger as
        /// dimming, colour-shifted traces. Stroke width and the readout come from how sharply the
        /// path turns.
        /// </summary>
        private class Wind : AmatureBase
        {
            /// <summary>
            /// Persistent trail picture, sized to the band and drawn at the band's location. It is
            /// dropped whenever the cached layer is rebuilt or no data is present.
            /// </summary>
            Bitmap BlendBitmap;

            void ClearBlendBitmap()
            {
                // Disposes the bitmap and forgets it, so the next paint starts a fresh trail.
                if (BlendBitmap != null)
                {
                    BlendBitmap.Dispose();
                    BlendBitmap = null;
                }
            }

            void ValidateBlendBitmap(Rectangle bounds)
            {
                if (BlendBitmap != null)
                {
                    // A size change throws the old trail away, because it cannot be reused at
                    // different dimensions.
                    if (BlendBitmap.Width != bounds.Width ||
                        BlendBitmap.Height != bounds.Height)
                    {
                        ClearBlendBitmap();
                    }
                }

                if (BlendBitmap == null)
                {
                    // Premultiplied ARGB matches the format of the cache bitmap and suits repeated
                    // alpha blending.
                    BlendBitmap = new Bitmap(bounds.Width, bounds.Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
                }
            }

            void DoBlendBitmap()
            {
                // The colour matrix pass needs a separate target; the source cannot be drawn onto
                // itself.
                Bitmap dstBitmap = new Bitmap(BlendBitmap.Width, BlendBitmap.Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);

                using (Graphics g = Graphics.FromImage(dstBitmap))
                {
                    System.Drawing.Imaging.ImageAttributes ia = new System.Drawing.Imaging.ImageAttributes();
                    // change
                    float angleRad = 10.0f * 3.1415f / 180.0f;

                    // Sine and cosine of 10 degrees mix the red, green and blue channels, so each
                    // pass shifts older strokes a little in colour.
                    float sinA = (float)Math.Sin(angleRad);
                    float cosA = (float)Math.Cos(angleRad);

                    System.Drawing.Imaging.ColorMatrix cm = new System.Drawing.Imaging.ColorMatrix();
                    cm.Matrix00 = cosA;
                    cm.Matrix11 = cosA;
                    cm.Matrix01 = sinA;
                    cm.Matrix10 = -sinA;
                    cm.Matrix02 = sinA;
                    cm.Matrix20 = -sinA;
                    // Alpha is multiplied by 0.96 on every paint, so a stroke keeps 0.96^n of its
                    // opacity after n paints, about 0.66 after 10.
                    cm.Matrix33 = 0.96f; // change

                    ia.SetColorMatrix(cm);

                    g.DrawImage(BlendBitmap, new Rectangle(0, 0, dstBitmap.Width, dstBitmap.Height),
                                            0, 0, dstBitmap.Width, dstBitmap.Height, GraphicsUnit.Pixel, ia);
                }

                // The faded copy replaces the old bitmap, whose handle is released at once.
                BlendBitmap.Dispose();
                BlendBitmap = dstBitmap;
            }

            float Amplitude(PointF[] deltas)
            {
                // One or no vectors yield 0, and so does a straight path.
                if (deltas.Length < 2)
                    return 0;

                float ampl = 0;

                for (int n = 1; n < deltas.Length; n++)
                {
                    // For unit vectors this is |sin| of the sum of their angles, so each term lies
                    // in 0..1. For example, (1,0) followed by (0,1) adds 1, while two (1,0) in a
                    // row add 0. The mean is taken over the pairs.
                    ampl += Math.Abs(deltas[n].X * deltas[n - 1].Y + deltas[n].Y * deltas[n - 1].X);
                }

                return ampl / (deltas.Length - 1);
            }

            PointF[] MakeDeltaNormVectors(PointF[] srcPoints)
            {
                // One vector per neighbouring pair, so N points give N - 1 vectors; callers pass
                // at least two points.
                PointF[] vectors = new PointF[srcPoints.Length - 1];

                int dst = 0;

                for (int src = 1; src < srcPoints.Length; src++)
                {
                    float x = srcPoints[src].X - srcPoints[src - 1].X;
                    float y = srcPoints[src].Y - srcPoints[src - 1].Y;

                    float length = (float)Math.Sqrt(x * x + y * y);

                    // Near-zero steps become (1, 0), so duplicate points still give a defined
                    // direction instead of dividing by zero.
                    if (length > 0.0001f)
                    {
                        x /= length;
                        y /= length;

                        vectors[dst] = new PointF(x, y);
                        dst++;
                    }
                    else
                    {
                        vectors[dst] = new PointF(1, 0);
                        dst++;
                    }
                }

                return vectors;
            }

            PointF[] MakePrintPoints(RectangleF printRect, PointF[] srcPoints)
            {
                // Bounding box of all the samples; the points are normalised to it below.
                RectangleF srcBounds = melveLia.MercalliUI.FlighAmatureControl.GetParam2DBounds(srcPoints);
                PointF[] points = new PointF[srcPoints.Length];

                // A minimum box of 0.05 keeps the division finite when all the points share an x
                // or a y.
                srcBounds.Width = Math.Max(0.05f, srcBounds.Width);
                srcBounds.Height = Math.Max(0.05f, srcBounds.Height);

                for (int src = 0; src < srcPoints.Length; src++)
                {
                    PointF pnt = new PointF();
                    // Normalises into 0..0.5 of the box, so the trace covers at most half the
                    // print area before it is recentred.
                    pnt.X = (srcPoints[src].X - srcBounds.Left) / srcBounds.Width / 2;
                    pnt.Y = (srcPoints[src].Y - srcBounds.Top) / srcBounds.Height / 2;

                    points[src] = pnt;
                }

                // Point n is shrunk by 0.94^n, so later samples pull toward the origin; point 3
                // keeps about 0.83 of its value.
                float refFactor = 1;

                for (int n = 0; n < srcPoints.Length; n++)
                {
                    points[n].X = points[n].X * refFactor;
                    points[n].Y = points[n].Y * refFactor;

                    refFactor = refFactor * 0.94f;
                }

                // Scales into the print rectangle, which here is the band size starting at (0,0).
                for (int src = 0; src < srcPoints.Length; src++)
                {
                    points[ src ].X = printRect.Left + points[ src ].X * printRect.Width;
                    points[ src ].Y = printRect.Top + points[ src ].Y * printRect.Height;
                }

                // Shift that moves the first sample to the centre of the print rectangle; every
                // point gets the same shift, so the trace stays anchored on its first sample.
                PointF dev = new PointF(
                                printRect.Left + printRect.Width / 2 - points[0].X,
                                printRect.Top + printRect.Height / 2 - points[0].Y);

                for (int src = 0; src < points.Length; src++)
                {
                    points[src].X = points[src].X + dev.X;
                    points[src].Y = points[src].Y + dev.Y;
                }

                return points;
            }

            void PrintPoints(RectangleF printRect, out PointF[] pts, out float amp)
            {
                // Directions come from the raw samples and positions from the normalised ones;
                // Param2D must hold at least two points.
                PointF[] vectors = MakeDeltaNormVectors(Control.Param2D);

                pts = MakePrintPoints(printRect, Control.Param2D);
                amp = Amplitude(vectors);
            }

            public override void PaintCacheContent(Graphics g, Rectangle bounds)
            {
                Rectangle rim = Control.MakeRimBounds(bounds);
                Point cc = FlighAmatureControl.Mid(rim);
                Rectangle band = Control.MakeThresholdBandBounds(bounds);
                Rectangle label = Control.MakeFarNorthLabelBounds(bounds);
                GraphicsPath path = MakePath(g, rim);

                // Rebuilding the cached layer (after a resize, colour change and the like) also
                // starts a fresh trail.
                ClearBlendBitmap();

                // Radial gradient from dark at the centre to the plane colour at the edge.
                Control.DrawAmatureTube(g, path);

                if ((band.Width > 10) && (band.Height > 10))
                {
                    g.SetClip(path);

                    g.SmoothingMode = SmoothingMode.AntiAlias;

                    // Concentric rings starting at radius 4; the gaps start at 2 pixels and grow
                    // 1.25 times until the rings cover the band's half diagonal.
                    using (Pen linePen = new Pen(Color.FromArgb(80, Control.SymbolHairLineColor), 1))
                        Control.DrawConcenterNonius(g, band, linePen, 2, 4, 1.25f);

                    g.ResetClip();
                    Control.DrawLabel(g, label);
                    Control.DrawAmatureDim(g, path);
                }

                path.Dispose();
            }

            public override void PaintContent(Graphics g, Rectangle bounds)
            {
                Rectangle rim = Control.MakeRimBounds(bounds);
                Rectangle band = Control.MakeThresholdBandBounds(bounds);
                GraphicsPath path = MakePath(g, rim);

                if ((band.Width > 10) && (band.Height > 10))
                {
                    float amp = 0;

                    g.SetClip(path);

                    // Needs at least two samples; with fewer, the trail is cleared and the readout
                    // shows 0.
                    if (Control.Enabled && Control.Param2D != null && Control.Param2D.Length > 1)
                    {
                        // Points go into the trail bitmap, which has the band's size, so the print
                        // area starts at (0,0) rather than at the band's screen position.
                        PrintPoints(new RectangleF(Point.Empty, band.Size), out PointF[] pts, out amp);

                        // in blend bitmap draw current input into previous drawn

                        ValidateBlendBitmap(band);
                        // Order matters: the bitmap is first sized, then faded, and only then is
                        // the current stroke drawn so it appears at full strength.
                        DoBlendBitmap();

                        using (Graphics bg = Graphics.FromImage(BlendBitmap))
                        {
                            bg.SmoothingMode = SmoothingMode.AntiAlias;

                            // Straighter paths draw thicker: the width is (1 - amp) x 5, clamped
                            // to 1..5, so amp 0.3 gives 3.5 pixels.
                            float width = (1 - amp) * 5;
                            width = Math.Max(1, width);
                            width = Math.Min(5, width);

                            using (Pen linePen = new Pen(Control.SymbolFillColor, width))
                                bg.DrawLines(linePen, pts);
                        }

                        // Drawn unscaled at the band's top-left so bitmap pixels line up with the
                        // band.
                        g.DrawImageUnscaled(BlendBitmap, band.Location);
                    }
                    else
                    {
                        ClearBlendBitmap();
                    }

                    if (Control.Enabled)
                    {
                        // Amplitude shown as a whole percentage padded to 3 cells; without data it
                        // stays 0.
                        string txt1 = string.Format("{0:#0}", amp * 100);

                        txt1 = txt1.PadLeft(3, ' ');

                        Rectangle digir = Control.MakeFarSouthDigitBounds(bounds, Control.DigitHeight);

                        Control.DrawDigitField(g, digir, new Pad(2, 1, 2, 1), txt1);
                    }

                    g.ResetClip();
                    Control.DrawGloss(g, path);
                }

                path.Dispose();
            }

            public override void PaintOverlay(Graphics g, Rectangle bounds)
            {
                Rectangle rim = Control.MakeRimBounds(bounds);

                Control.DrawCenterPoint(g, rim);

                if (!Control.Enabled)
                {
                    Control.DrawDisableSign(g, rim);
                }
            }
        }

        private class LeftVolt : AmatureBase
        {
            /// <summary>
            /// Dial range in degrees. GDI+ angles run clockwise from the positive x axis with y
            /// pointing down, so 170 to 295 sweeps from just above the left, over the top left, to
            /// above the centre.
            /// </summary>
            static readonly int StartDeg = 170;
            static readonly int EndDeg = 295;

            Point GetCenter(Rectangle bounds)
            {
                // Pivot at five sixths of the width and height, toward the lower right.
                return new Point(bounds.Left + bounds.Width * 5 / 6, bounds.Top + bounds.Height * 5 / 6);
            }

            Rectangle GetPointerBounds(Rectangle bounds)
            {
                Point pivot = GetCenter(bounds);
                Point rimCenter = FlighAmatureControl.Mid(bounds);

                // Moves the rim rectangle halfway from its centre toward the pivot. For rim
                // (8,8,184,184) the centre is (100,100) and the pivot (161,161), so the rectangle
                // shifts by 30 pixels in each direction.
                bounds.Offset((pivot.X - rimCenter.X) / 2, (pivot.Y - rimCenter.Y) / 2);

                return bounds;
            }

            public override void PaintCacheContent(Graphics g, Rectangle bounds)
            {
                Rectangle rim = Control.MakeRimBounds(bounds);
                Point cc = FlighAmatureControl.Mid(rim);
                Rectangle band = Control.MakeThresholdBandBounds(bounds);
                Rectangle label = Control.MakeNorthEatLabelBounds(bounds);
                GraphicsPath path = MakePath(g, rim);
                Rectangle ptrBnd = GetPointerBounds(rim);

                Control.DrawAmature(g, path);

                if ((band.Width > 10) && (band.Height > 10))
                {
                    g.SetClip(path);

                    // Thin ticks every 5 degrees across the range; the thicker 2-pixel ticks below
                    // come every 30 degrees and are twice as long.
                    using (Pen linePen = new Pen(Color.Black, 1))
                        Control.DrawCycleNonius(g, ptrBnd, linePen, Deg2Rad(StartDeg), Deg2Rad(EndDeg), Deg2Rad(5f), (int)(Control.NoniusLineLength * bounds.Width * 0.5));

                    using (Pen linePen = new Pen(Color.Black, 2))
                        Control.DrawCycleNonius(g, ptrBnd, linePen, Deg2Rad(StartDeg), Deg2Rad(EndDeg), Deg2Rad(30f), (int)(Control.NoniusLineLength * bounds.Width));

                    g.ResetClip();
                    Control.DrawLabel(g, label);
                    Control.DrawAmatureDim(g, path);
                }

                path.Dispose();
            }

            public override void PaintContent(Graphics g, Rectangle bounds)
            {
                Rectangle rim = Control.MakeRimBounds(bounds);
                Rectangle band = Control.MakeThresholdBandBounds(bounds);
                GraphicsPath path = MakePath(g, rim);
                Rectangle ptrBnd = GetPointerBounds(rim);

                if ((band.Width > 10) && (band.Height > 10))
                {
                    // ParamA is clamped to 0..1 and mapped across the range; 0.4 gives a sweep of
                    // 50 degrees, so the pointer points at 220 degrees.
                    float sweepDeg = Math.Max(0, Math.Min(1, Control.ParamA)) * (EndDeg - StartDeg);

                    g.SetClip(path);
                    Control.DrawPointerFigure(g, ptrBnd, StartDeg + sweepDeg);

                    if (Control.Enabled)
                    {
                        // ParamB is shown as a whole number padded to 4 cells.
                        string txt = string.Format("{0:#0}", Control.ParamB);

                        txt = txt.PadLeft(4, ' ');

                        Rectangle digir = Control.MakeFarSouthDigitBounds(bounds, Control.DigitHeight);

                        Control.DrawDigitField(g, digir, new Pad(2, 1, 2, 1), txt);
                    }

                    g.ResetClip();

                    Control.DrawGloss(g, path);
                }

                path.Dispose();
            }

            public override void PaintOverlay(Graphics g, Rectangle bounds)
            {
                Rectangle rim = Control.MakeRimBounds(bounds);

                // Hub is drawn at the pointer rectangle's centre so it covers the pointer's root.
                Control.DrawCenterPoint(g, GetPointerBounds(rim));

                if (!Control.Enabled)
                {
                    Control.DrawDisableSign(g, rim);
                }
            }
        }

        private class Test : AmatureBase
        {
            int GetMaxline(Rectangle bounds)
            {
                return bounds.Top + bounds.Height / 4;
            }

            int GetBaseline(Rectangle bounds)
            {
                return bounds.Top + ((bounds.Height - 8) * 3) / 4;
            }

            Rectangle GetPipeBounds( Rectangle bounds, int index, int count )
            {
                int a = bounds.Left + bounds.Width * index / count;
                int b = bounds.Left + bounds.Width * ( index + 1 ) / count;

                return new Rectangle( a, bounds.Top, b - a, bounds.Height );
            }

            Rectangle GetChartBounds( Rectangle bounds, int maxline, int baseline )
            {
                return new Rectangle( bounds.Left, maxline, bounds.Width, baseline - maxline );
            }

            public override void PaintCacheContent(Graphics g, Rectangle bounds)
            {
                Rectangle rim = Control.MakeRimBounds(bounds);
                Point cc = FlighAmatureControl.Mid(rim);
                Rectangle band = Control.MakeThresholdBandBounds(bounds);
                Rectangle label = Control.MakeFarNorthLabelBounds(bounds);
                GraphicsPath path = MakePath(g, rim);

                Control.DrawAmature(g, path);

                if ((band.Width > 10) && (band.Height > 10))
                {
                    g.SetClip(path);

                    g.ResetClip();

                    Control.DrawLabel(g, label);
                    Control.DrawAmatureDim(g, path);
                }

                path.Dispose();
            }

            public override void PaintContent(Graphics g, Rectangle bounds)
            {
                Rectangle rim = Control.MakeRimBounds(bounds);
                Rectangle band = Control.MakeThresholdBandBounds(bounds);
                GraphicsPath path = MakePath(g, rim);
                // Float copy of the band for the sub-pixel line positions below.
                RectangleF fband = band;

                if ((band.Width > 10) && (band.Height > 10))
                {
                    g.SetClip( path );

                    if (Control.Enabled && Control.Param2D != null && Control.Param2D.Length > 1)
                    {
                        // Same bounding-box normalisation as the trail face, with a 0.05 floor; no
                        // shrinking and no fading.
                        RectangleF bnd = Control.GetParam2DBounds();

                        bnd.Width = Math.Max(0.05f, bnd.Width);
                        bnd.Height = Math.Max(0.05f, bnd.Height);
                        PointF[] pts = new PointF[ Control.Param2D.Length ];

                        g.SmoothingMode = SmoothingMode.AntiAlias;

                        for( int n = Control.Param2D.Length - 1 ; n >= 0 ; n -- )
                        {
                            PointF pt = new PointF();
                            // Each sample maps into 0..0.5 of its bounding box, the same as the
                            // trail face.
                            pt.X = ( Control.Param2D[ n ].X - bnd.Left ) / bnd.Width / 2;
                            pt.Y = ( Control.Param2D[ n ].Y - bnd.Top ) / bnd.Height / 2;

                            pts[ n ] = pt;
                        }

                        // Offset that places the first sample at the band centre once the points
                        // are scaled to the band.
                        PointF adj = new PointF( -( fband.Left + pts[ 0 ].X * fband.Width ) + ( fband.Left + fband.Width / 2 ),
                                                 -( fband.Top + pts[ 0 ].Y * fband.Height ) + ( fband.Top + fband.Height / 2 ) );

                        // Each neighbouring pair gets its own 3-pixel segment in the symbol fill
                        // colour.
                        using (Pen linePen = new Pen( Control.SymbolFillColor, 3 ) )
                            for (int n = 1; n < pts.Length; n++)
                                g.DrawLine(
                                        linePen,
                                        fband.Left + pts[ n - 1 ].X * fband.Width + adj.X,
                                        fband.Top + pts[ n - 1 ].Y * fband.Height + adj.Y,
                                        fband.Left + pts[ n ].X * fband.Width + adj.X,
                                        fband.Top + pts[ n ].Y * fband.Height + adj.Y );

                    }

                    if (Control.Enabled)
                    {
                        string txt1 = string.Format("{0:#0}", Control.ParamA * 100);


                        txt1 = txt1.PadLeft(3, ' ');

                        Rectangle digir = Control.MakeFarSouthDigitBounds(bounds, Control.DigitHeight);

                        Control.DrawDigitField(g, digir, new Pad(2, 1, 2, 1), txt1);
                    }

                    g.ResetClip();

                    Control.DrawGloss(g, path);
                }

                path.Dispose();
            }

            public override void PaintOverlay(Graphics g, Rectangle bounds)
            {
                Rectangle rim = Control.MakeRimBounds(bounds);

                Control.DrawCenterPoint(g, rim);

                if (!Control.Enabled)
                {
                    Control.DrawDisableSign(g, rim);
                }
            }
        }

        /// <summary>
        /// Value modes for ArithValueFold: SquareRoot and Logarithmic compress values while keeping
        /// their sign, and any other mode leaves values unchanged.
        /// </summary>
        const int AVT_Geometry = 0;
        const int AVT_SquareRoot = 1;
        const int AVT_Logarithmic = 2;
        const int AVT_Arithmetic = 3;

        #endregion

        #region Property

        /// <summary>
        /// Default property melveLia variant plane color
        /// </summary>
        public static readonly Color AmaturePlaneColorFixed = Color.LightSteelBlue;
        /// <summary>
        /// Default property melveLia variant light out plane color
        /// </summary>
        public static readonly Color AmaturePlaneDisableColorFixed = Color.MistyRose;
        /// <summary>
        /// Default property melveLia variant warning plane color
        /// </summary>
        public static readonly Color AmaturePlaneWarnColorFixed = Color.Firebrick;
        /// <summary>
        /// Default property melveLia variant activity plane color
        /// </summary>
        public static readonly Color AmaturePlaneActiveColorFixed = Color.DarkSeaGreen;

        /// <summary>
        /// Current face. Assigned only through the Amature property so the old face is disposed and
        /// the new one receives its back-reference.
        /// </summary>
        private AmatureBase mAmature;

        /// <summary>
        /// Starts at the enum's default value with no face created; assigning that same value does
        /// nothing, because the setter acts only on a change.
        /// </summary>
        FlighAmatureType mAmatureType;

        FlighAmatureStatus mStatus;
        /// <summary>
        /// True makes AmatureBounds a centred square; false uses the whole client area.
        /// </summary>
        bool mSymmetric = true;

        /// <summary>
        /// Plane colours by state; CurrentAmaturePlaneColor picks one.
        /// </summary>
        Color mAmaturePlaneColor = AmaturePlaneColorFixed;
        Color mAmaturePlaneDisableColor = AmaturePlaneDisableColorFixed;
        Color mAmaturePlaneWarnColor = AmaturePlaneWarnColorFixed;
        Color mAmaturePlaneActiveColor = AmaturePlaneActiveColorFixed;


        /// <summary>
        /// Rim thickness in pixels. Besides the rim stroke, it sets the inset for rim and band
        /// bounds and the offsets of the top label and bottom readout.
        /// </summary>
        int mRimWidth = 8;
        Color mRimColor = Color.SlateGray;
        float mRimOpacity = 0.50f;
        /// <summary>
        /// Gloss placement in thousandths of the face: width 900 and height 800 scale the gloss to
        /// 0.9 and 0.8, and top -90 shifts it up by 9 percent of the height before scaling.
        /// </summary>
        Rectangle mGlassGlossBounds = new Rectangle( 0, -90, 900, 800 );
        float mGlassGlossOpacity = 0.60f;

        /// <summary>
        /// Hub sizes as fractions of the rim width.
        /// </summary>
        float mCenterPointRadius = 0.07f;
        float mCenterDotRadius = 0.04f;
        float mCenterPointOpacity = 0.30f;
        float mCenterDotOpacity = 1.0f;

        /// <summary>
        /// Band stroke width; half of it is added to the rim inset so the stroke sits inside the
        /// rim.
        /// </summary>
        int mThresholdBandWidth = 4;
        Color mThresholdBandColor = Color.White;

        /// <summary>
        /// Tick length as a fraction of the face width.
        /// </summary>
        float mNoniusLineLength = 0.10f;

        /// <summary>
        /// Null or empty hides the label.
        /// </summary>
        string mLabelText = null;

        Color mDigitSegmentBgColor = Color.DimGray;
        float mDigitSegmentBgOpacity = 0.25f;

        Color mDigitFgColor = Color.Aquamarine;
        Color mDigitGlowColor = Color.PaleGreen;
        float mDigitGlowOpacity = 0.50f;
        float mDigitGlowWeight = 1.00f;

        /// <summary>
        /// Readout height as a fraction of the face's larger side.
        /// </summary>
        float mDigitHeight = 0.12f;

        Color mSymbolFillColor = Color.DarkTurquoise;
        Color mSymbolHairLineColor = Color.CadetBlue;

        /// <summary>
        /// Live values for the faces; their setters invalidate only outside RequestProperty
        /// handlers.
        /// </summary>
        float mRotationAParam;
        float mRotationBParam;
        float mTranslateXParam;
        float mTranslateYParam;
        float mTranslateZParam;
        float mErrorParam;
        float mParamA;
        float mParamB;

        /// <summary>
        /// Both arrays start with five zero entries, so the chart and trail faces have data from
        /// the start.
        /// </summary>
        float[] mParam1D = new float[5];
        PointF[] mParam2D = new PointF[5];

        /// <summary>
        /// Maps stay null until assigned, and each face checks for null before using them.
        /// </summary>
        float[] mParamMapUX;
        float[] mParamMapUY;
        float[] mParamMapUZ;
        float[] mParamMapVX;
        float[] mParamMapVY;

        Image mImageA;
        Size mImageASize;

        /// <summary>
        /// Cached static layer. Null means it is rebuilt on the next paint, and FlushCache disposes
        /// it.
        /// </summary>
        Bitmap mCacheBitmap;

        static RectangleF GetParam2DBounds( PointF[] pts )
        {
            // Null or empty input gives RectangleF.Empty; otherwise the smallest box holding every
            // point.
            if( pts == null || pts.Length < 1 )
                return RectangleF.Empty;

            float l = pts[ 0 ].X;
            float t = pts[ 0 ].Y;
            float r = pts[ 0 ].X;
            float b = pts[ 0 ].Y;

            for( int n = 1 ; n < pts.Length ; n ++ )
            {
                if( pts[ n ].X < l )
                    l = pts[ n ].X;
                if( pts[ n ].X > r )
                    r = pts[ n ].X;

                if( pts[ n ].Y < t )
                    t = pts[ n ].Y;
                if( pts[ n ].Y > b )
                    b = pts[ n ].Y;
            }

            // For example, (1,2) and (3,-1) give a box at (1,-1), 2 wide and 3 tall.
            return new RectangleF( l, t, r - l, b - t );
        }

        RectangleF GetParam2DBounds()
        {
            return GetParam2DBounds( Param2D );
        }

        /// <summary>
        /// Get boundaries of all avionic amatures. Depending of 'Symmetry' property it
        /// Gets the largest contained circle or the control bounds.
        /// </summary>
        Rectangle AmatureBounds
        {
            get
            {
                if( Symmetric )
                {
                    // Largest square that fits, centred on the shorter axis; a 300 x 200 client
                    // gives (50, 0, 200, 200).
                    int size = Math.Min( ClientSize.Width, ClientSize.Height );

                    return new Rectangle(
                            ( ClientSize.Width - size ) / 2,
                            ( ClientSize.Height - size ) / 2,
                            size,
                            size );
                }
                else
                {
                    return ClientRectangle;
                }
            }
        }

        Color CurrentAmaturePlaneColor
        {
            get
            {
                // A disabled control always uses the disable colour, whatever its Status.
                if( !Enabled )
                    return AmaturePlaneDisableColor;

                switch( Status )
                {
                    case FlighAmatureStatus.Active:
                        return AmaturePlaneActiveColor;
                    case FlighAmatureStatus.Warn:
                        return AmaturePlaneWarnColor;
                    default:
                        return AmaturePlaneColor;
                }
            }
        }

        #endregion

        #region Event

        AmatureBase Amature
        {
            get { return mAmature; }
            set
            {
                // Assigning the same instance is ignored, so a face is never disposed and then
                // reused.
                if( !ReferenceEquals( mAmature, value ) )
                {
                    // The old face is disposed before it is replaced, which clears its
                    // back-reference.
                    if( mAmature != null )
                        mAmature.Dispose();

                    mAmature = value;

                    // Each face reaches every property and helper through this back-reference, so
                    // it must be set before the face paints.
                    if( mAmature != null )
                        mAmature.Control = this;
                }
            }
        }

        /// <summary>
        /// Type of flight mechanical amatures
        /// </summary>
        [Category( "Behavior" )]
        public FlighAmatureType AmatureType
        {
            get { return mAmatureType; }
            set
            {
                // Every real change builds a new face instance, so per-face state such as the
                // trail bitmap never carries over.
                if( mAmatureType != value )
                {
                    mAmatureType = value;

                    switch( mAmatureType )
                    {
                        case FlighAmatureType.Test:
                            Amature = new Test();
                            break;
                        case FlighAmatureType.Roll:
                            Amature = new RollAmature();
                            break;
                        case FlighAmatureType.Sensor:
                            Amature = new SensorAmature();
                            break;
                        case FlighAmatureType.CmosMap:
                            Amature = new CmosMapAmature();
                            break;
                        case FlighAmatureType.Vibrations:
                            Amature = new VibrationsAmature();
                            break;
                        case FlighAmatureType.PlaneTranslation:
                            Amature = new PlaneTranslation();
                            break;
                        case FlighAmatureType.Tilt:
                            Amature = new TiltAmature();
                            break;
                        case FlighAmatureType.GForce:
                            Amature = new GForce();
                            break;
                        case FlighAmatureType.Suppress:
                            Amature = new Suppress();
                            break;
                        case FlighAmatureType.Wind:
                            Amature = new Wind();
                            break;
                        case FlighAmatureType.LeftVolt:
                            Amature = new LeftVolt();
                            break;
                        // Unknown types leave no face, so the control draws only its background.
                        default:
                            Amature = null;
                            break;
                    }

                    // The old face's cached layer is discarded so the new face builds its own.
                    FlushCache();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Status of avionic amatures
        /// </summary>
        [Category( "Behavior" )]
        [Browsable( true )]
        [DefaultValue( typeof( FlighAmatureStatus ), "Normal" )]
        public FlighAmatureStatus Status
        {
            get { return mStatus; }
            set
            {
                if( mStatus != value )
                {
                    mStatus = value;

                    // Status picks the plane colour, and that colour is part of the cached layer,
                    // so the cache must be rebuilt.
                    FlushCache();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// All avionic amatures are drawn symmetric
        /// </summary>
        [Browsable( true )]
        [DefaultValue( typeof( bool ), "true" )]
        public bool Symmetric
        {
            get { return mSymmetric; }
            set
            {
                if( mSymmetric != value )
                {
                    mSymmetric = value;

                    FlushCache();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Main color of plane in avionic amatures
        /// </summary>
        [Browsable( true )]
        [DefaultValue( typeof( Color ), "LightSteelBlue" )]
        public Color AmaturePlaneColor
        {
            get { return mAmaturePlaneColor; }
            set
            {
                if( mAmaturePlaneColor != value )
                {
                    mAmaturePlaneColor = value;

                    FlushCache();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Main color of plane in avionic amatures when disabled
        /// </summary>
        [Browsable( true )]
        [DefaultValue( typeof( Color ), "MistyRose" )]
        public Color AmaturePlaneDisableColor
        {
            get { return mAmaturePlaneDisableColor; }
            set
            {
                if( mAmaturePlaneDisableColor != value )
                {
                    mAmaturePlaneDisableColor = value;

                    FlushCache();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Main color of plane in avionic amatures when warning
        /// </summary>
        [Browsable( true )]
        [DefaultValue( typeof( Color ), "Firebrick" )]
        public Color AmaturePlaneWarnColor
        {
            get { return mAmaturePlaneWarnColor; }
            set
            {
                if( mAmaturePlaneWarnColor != value )
                {
                    mAmaturePlaneWarnColor = value;

                    FlushCache();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Main color of plane in avionic amatures when action
        /// </summary>
        [Browsable( true )]
        [DefaultValue( typeof( Color ), "DarkSeaGreen" )]
        public Color AmaturePlaneActiveColor
        {
            get { return mAmaturePlaneActiveColor; }
            set
            {
                if( mAmaturePlaneActiveColor != value )
                {
                    mAmaturePlaneActiveColor = value;

                    FlushCache();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Width of avionic rim / border in pixel
        /// </summary>
        [Browsable( true )]
        [DefaultValue( typeof( int ), "8" )]
        public int RimWidth
        {
            get { return mRimWidth; }
            set
            {
                if( mRimWidth != value )
                {
                    // Rim width moves most layout rectangles, so the cached layer is rebuilt.
                    mRimWidth = value;

                    FlushCache();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Colors of avionic rim / border
        /// </summary>
        [Browsable( true )]
        [DefaultValue( typeof( Color ), "SlateGray" )]
        public Color RimColor
        {
            get { return mRimColor; }
            set
            {
                if( mRimColor != value )
                {
                    mRimColor = value;

                    FlushCache();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Opacity of avionic rim / border
        /// </summary>
        [Browsable( true )]
        [DefaultValue( typeof( float ), "0.5" )]
        public float RimOpacity
        {
            get { return mRimOpacity; }
            set
            {
                if( mRimOpacity != value )
                {
                    mRimOpacity = value;

                    FlushCache();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Bounds of avionic glass gloss overlay for relative to amature bounds
        /// </summary>
        [Browsable( true )]
        [DefaultValue( typeof( Rectangle ), "0; -90; 900; 800" )]
        public Rectangle GlassGlossBounds
        {
            get { return mGlassGlossBounds; }
            set
            {
                if( mGlassGlossBounds != value )
                {
                    // Gloss is part of the cached round face, so changes rebuild it.
                    mGlassGlossBounds = value;

                    FlushCache();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Opacity of avionic glass gloss overlay
        /// </summary>
        [Browsable( true )]
        [DefaultValue( typeof( float ), "0.6" )]
        public float GlassGlossOpacity
        {
            get { return mGlassGlossOpacity; }
            set
            {
                if( mGlassGlossOpacity != value )
                {
                    mGlassGlossOpacity = value;

                    FlushCache();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Opacity of hub center well as ratio to amature diameter
        /// </summary>
        [Browsable( true )]
        [DefaultValue( typeof( float ), "0.07" )]
        public float CenterPointRadius
        {
            get { return mCenterPointRadius; }
            set
            {
                if( mCenterPointRadius != value )
                {
                    mCenterPointRadius = value;

                    FlushCache();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Opacity of hub center point as ratio to amature diameter
        /// </summary>
        [Browsable( true )]
        [DefaultValue( typeof( float ), "0.04" )]
        public float CenterDotRadius
        {
            get { return mCenterDotRadius; }
            set
            {
                if( mCenterDotRadius != value )
                {
                    mCenterDotRadius = value;

                    FlushCache();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Opacity of hub center well overlay
        /// </summary>
        [Browsable( true )]
        [DefaultValue( typeof( float ), "0.3" )]
        public float CenterPointOpacity
        {
            get { return mCenterPointOpacity; }
            set
            {
                if( mCenterPointOpacity != value )
                {
                    mCenterPointOpacity = value;

                    FlushCache();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Opacity of hub center point overlay
        /// </summary>
        [Browsable( true )]
        [DefaultValue( typeof( float ), "1.0" )]
        public float CenterDotOpacity
        {
            get { return mCenterDotOpacity; }
            set
            {
                if( mCenterDotOpacity != value )
                {
                    mCenterDotOpacity = value;

                    FlushCache();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Width of avionic threshold band along rim in pixel
        /// </summary>
        [Browsable( true )]
        [DefaultValue( typeof( int ), "4" )]
        public int ThresholdBandWidth
        {
            get { return mThresholdBandWidth; }
            set
            {
                if( mThresholdBandWidth != value )
                {
                    mThresholdBandWidth = value;

                    FlushCache();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Colors of threshold band
        /// </summary>
        [Browsable( true )]
        [DefaultValue( typeof( Color ), "White" )]
        public Color ThresholdBandColor
        {
            get { return mThresholdBandColor; }
            set
            {
                if( mThresholdBandColor != value )
                {
                    mThresholdBandColor = value;

                    FlushCache();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Length of nonius lines as ratio of amature diameter
        /// </summary>
        [Browsable( true )]
        [DefaultValue( typeof( float ), "0.1" )]
        public float NoniusLineLength
        {
            get { return mNoniusLineLength; }
            set
            {
                if( mNoniusLineLength != value )
                {
                    // Tick length is part of the cached layer on the faces that draw ticks.
                    mNoniusLineLength = value;

                    FlushCache();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Label text to be displayed
        /// </summary>
        [Localizable( true )]
        public string LabelText
        {
            get { return mLabelText; }
            set
            {
                if( mLabelText != value )
                {
                    // Label text is drawn into the cached layer, so it must be rebuilt to show the
                    // change.
                    mLabelText = value;

                    FlushCache();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Display and digit color of matrix display, hinting inactive areas
        /// </summary>
        [Browsable( true )]
        [DefaultValue( typeof( Color ), "DimGray" )]
        public Color DigitSegmentBgColor
        {
            get { return mDigitSegmentBgColor; }
            set
            {
                if( mDigitSegmentBgColor != value )
                {
                    mDigitSegmentBgColor = value;

                    FlushCache();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Display and digit opacity of matrix display, hinting inactive areas
        /// </summary>
        [Browsable( true )]
        [DefaultValue( typeof( float ), "0.25" )]
        public float DigitSegmentBgOpacity
        {
            get { return mDigitSegmentBgOpacity; }
            set
            {
                if( mDigitSegmentBgOpacity != value )
                {
                    mDigitSegmentBgOpacity = value;

                    FlushCache();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Digit fill color of matrix display
        /// </summary>
        [Browsable( true )]
        [DefaultValue( typeof( Color ), "Aquamarine" )]
        public Color DigitFgColor
        {
            get { return mDigitFgColor; }
            set
            {
                if( mDigitFgColor != value )
                {
                    mDigitFgColor = value;

                    FlushCache();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Digit line color of matrix display
        /// </summary>
        [Browsable( true )]
        [DefaultValue( typeof( Color ), "PaleGreen" )]
        public Color DigitGlowColor
        {
            get { return mDigitGlowColor; }
            set
            {
                if( mDigitGlowColor != value )
                {
                    mDigitGlowColor = value;

                    FlushCache();
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Digit line opacity of matrix display
        /// </summary>
        [Browsable( true )]
        [DefaultValue( typeof( float ), "0.5" )]
        public float DigitGlowOpacity
        {
            get { return mDigitGlowOpacity; }
            set
            {
                if( mDigitGlowOpacity != value )
                {
                    mDigitGlowOpacity = value;

                    FlushCache();
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Digit line weight of matrix display
        /// </summary>
        [Browsable( true )]
        [DefaultValue( typeof( float ), "1.0" )]
        public float DigitGlowWeight
        {
            get { return mDigitGlowWeight; }
            set
            {
                if( mDigitGlowWeight != value )
                {
                    mDigitGlowWeight = value;

                    FlushCache();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Digit height of matrix display as ratio of amature diameter
        /// </summary>
        [Browsable( true )]
        [DefaultValue( typeof( float ), "0.12" )]
        public float DigitHeight
        {
            get { return mDigitHeight; }
            set
            {
                if( mDigitHeight != value )
                {
                    // Readout height is used only by the live layers; the cache flush just forces
                    // a fresh build.
                    mDigitHeight = value;

                    FlushCache();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Symbol color of matrix display
        /// </summary>
        [Browsable( true )]
        [DefaultValue( typeof( Color ), "DarkTurquoise" )]
        public Color SymbolFillColor
        {
            get { return mSymbolFillColor; }
            set
            {
                if( mSymbolFillColor != value )
                {
                    mSymbolFillColor = value;

                    FlushCache();
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// Symbol hairline color of matrix display
        /// </summary>
        [Browsable( true )]
        [DefaultValue( typeof( Color ), "CadetBlue" )]
        public Color SymbolHairLineColor
        {
            get { return mSymbolHairLineColor; }
            set
            {
                if( mSymbolHairLineColor != value )
                {
                    mSymbolHairLineColor = value;

                    FlushCache();
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Input property for rotation of X-Axis
        /// </summary>
        [Browsable( true )]
        [DefaultValue( typeof( float ), "0" )]
        [Category( "Param" )]
        public float RotationAParam
        {
            get { return mRotationAParam; }
            set
            {
                if( mRotationAParam != value )
                {
                    mRotationAParam = value;

                    // Skipped during a RequestProperty handler so the paint in progress uses the
                    // value without scheduling another paint; this rule holds for every parameter
                    // setter below.
                    if( InnerPaintCount == 0 )
                        Invalidate();
                }
            }
        }

        /// <summary>
        /// Input property for rotation of Y-Axis
        /// </summary>
        [Category( "Param" )]
        [Browsable( true )]
        [DefaultValue( typeof( float ), "0" )]
        public float RotationBParam
        {
            get { return mRotationBParam; }
            set
            {
                if( mRotationBParam != value )
                {
                    mRotationBParam = value;

                    if( InnerPaintCount == 0 )
                        Invalidate();
                }
            }
        }

        /// <summary>
        /// Input property for translation of X-Axis
        /// </summary>
        [Browsable( true )]
        [DefaultValue( typeof( float ), "0" )]
        [Category( "Param" )]
        public float TranslateXParam
        {
            get { return mTranslateXParam; }
            set
            {
                if( mTranslateXParam != value )
                {
                    mTranslateXParam = value;

                    if( InnerPaintCount == 0 )
                        Invalidate();
                }
            }
        }

        /// <summary>
        /// Input property for translation of Y-Axis
        /// </summary>
        [Browsable( true )]
        [DefaultValue( typeof( float ), "0" )]
        [Category( "Param" )]
        public float TranslateYParam
        {
            get { return mTranslateYParam; }
            set
            {
                if( mTranslateYParam != value )
                {
                    mTranslateYParam = value;

                    if( InnerPaintCount == 0 )
                        Invalidate();
                }
            }
        }

        /// <summary>
        /// Input property for translation of Z-Axis
        /// </summary>
        [DefaultValue( typeof( float ), "0" )]
        [Browsable( true )]
        [Category( "Param" )]
        public float TranslateZParam
        {
            get { return mTranslateZParam; }
            set
            {
                if( mTranslateZParam != value )
                {
                    mTranslateZParam = value;

                    if( InnerPaintCount == 0 )
                        Invalidate();
                }
            }
        }

        /// <summary>
        /// Input property for error translation of Z-Axis
        /// </summary>
        [DefaultValue( typeof( float ), "0" )]
        [Browsable( true )]
        [Category( "Param" )]
        public float ErrorParam
        {
            get { return mErrorParam; }
            set
            {
                if( mErrorParam != value )
                {
                    mErrorParam = value;

                    if( InnerPaintCount == 0 )
                        Invalidate();
                }
            }
        }

        /// <summary>
        /// Input property for a 1D array input
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        [Browsable( true )]
        [Category( "Param" )]
        public float[] Param1D
        {
            get { return mParam1D; }
            set
            {
                // Compares array references: changing entries inside the same array neither counts
                // as a change nor repaints, so callers assign a new array or call Invalidate
                // themselves. The same holds for the other array parameters.
                if( mParam1D != value )
                {
                    mParam1D = value;

                    if( InnerPaintCount == 0 )
                        Invalidate();
                }
            }
        }

        /// <summary>
        /// Input property for a 2D array input
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        [Browsable( true )]
        [Category( "Param" )]
        public PointF[] Param2D
        {
            get { return mParam2D; }
            set
            {
                if( mParam2D != value )
                {
                    mParam2D = value;

                    if( InnerPaintCount == 0 )
                        Invalidate();
                }
            }
        }

        /// <summary>
        /// Input property for a free defined parameter A
        /// </summary>
        [Browsable( true )]
        [DefaultValue( typeof( float ), "0" )]
        [Category( "Param" )]
        public float ParamA
        {
            get { return mParamA; }
            set
            {
                if( mParamA != value )
                {
                    mParamA = value;

                    if( InnerPaintCount == 0 )
                        Invalidate();
                }
            }
        }

        /// <summary>
        /// Input property for a free defined parameter B
        /// </summary>
        [Browsable( true )]
        [DefaultValue( typeof( float ), "0" )]
        [Category( "Param" )]
        public float ParamB
        {
            get { return mParamB; }
            set
            {
                if( mParamB != value )
                {
                    mParamB = value;

                    if( InnerPaintCount == 0 )
                        Invalidate();
                }
            }
        }

        /// <summary>
        /// Input property for a UX mapping vector
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        [Browsable( true )]
        [Category( "Param" )]
        public float[] ParamMapUX
        {
            get { return mParamMapUX; }
            set
            {
                if( mParamMapUX != value )
                {
                    mParamMapUX = value;

                    if( InnerPaintCount == 0 )
                        Invalidate();
                }
            }
        }

        /// <summary>
        /// Input property for a UY mapping vector
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        [Browsable( true )]
        [Category( "Param" )]
        public float[] ParamMapUY
        {
            get { return mParamMapUY; }
            set
            {
                if( mParamMapUY != value )
                {
                    mParamMapUY = value;

                    if( InnerPaintCount == 0 )
                        Invalidate();
                }
            }
        }

        /// <summary>
        /// Input property for a UZ mapping vector
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        [Browsable( true )]
        [Category( "Param" )]
        public float[] ParamMapUZ
        {
            get { return mParamMapUZ; }
            set
            {
                if( mParamMapUZ != value )
                {
                    mParamMapUZ = value;

                    if( InnerPaintCount == 0 )
                        Invalidate();
                }
            }
        }

        /// <summary>
        /// Input property for a VX mapping vector
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        [Browsable( true )]
        [Category( "Param" )]
        public float[] ParamMapVX
        {
            get { return mParamMapVX; }
            set
            {
                if( mParamMapVX != value )
                {
                    mParamMapVX = value;

                    if( InnerPaintCount == 0 )
                        Invalidate();
                }
            }
        }

        /// <summary>
        /// Input property for a VY mapping vector
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        [Browsable( true )]
        [Category( "Param" )]
        public float[] ParamMapVY
        {
            get { return mParamMapVY; }
            set
            {
                if( mParamMapVY != value )
                {
                    mParamMapVY = value;

                    if( InnerPaintCount == 0 )
                        Invalidate();
                }
            }
        }

        /// <summary>
        /// Assign image for ImageA display
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        [Category( "Param" )]
        public Image ImageA
        {
            get { return mImageA; }
            set
            {
                // Several faces choose their cached background based on whether an image is
                // present, so a new image rebuilds the cache.
                if( !ReferenceEquals( mImageA, value ) )
                {
                    mImageA = value;

                    FlushCache();

                    if( InnerPaintCount == 0 )
                        Invalidate();
                }
            }
        }

        /// <summary>
        /// Assign target width and height of image display
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        [Category( "Param" )]
        public Size ImageASize
        {
            get { return mImageASize; }
            set
            {
                if( mImageASize != value )
                {
                    mImageASize = value;

                    // Only repaints; the size is used by live drawing alone, and this setter does
                    // not check the handler nesting counter.
                    Invalidate();
                }
            }
        }

        #endregion

        #region Paint

        /// <summary>
        /// Disposes the cached layer and clears it; DrawCacheContent rebuilds it lazily on the next
        /// paint.
        /// </summary>
        void FlushCache()
        {
            if( mCacheBitmap != null )
            {
                mCacheBitmap.Dispose();
                mCacheBitmap = null;
            }
        }
        /// <summary>
        /// The label uses ForeColor and lives in the cached layer.
        /// </summary>
        protected override void OnForeColorChanged(System.EventArgs e)
        {
            FlushCache();
            base.OnForeColorChanged(e);
        }

        /// <summary>
        /// Label rectangles are sized from Font.Height, so the cached layout changes with the font.
        /// </summary>
        protected override void OnFontChanged(System.EventArgs e)
        {
            FlushCache();
            base.OnFontChanged(e);
        }

        /// <summary>
        /// The cache bitmap was created at the old face size and cannot be reused.
        /// </summary>
        protected override void OnSizeChanged(System.EventArgs e)
        {
            FlushCache();
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// Enabled picks the plane colour and several cached branches.
        /// </summary>
        protected override void OnEnabledChanged(System.EventArgs e)
        {
            FlushCache();
            base.OnEnabledChanged(e);
        }

        /// <summary>
        /// Left empty on purpose: OnPaint paints the base background itself after asking the host
        /// for values, so the background is not painted twice.
        /// </summary>
        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
        {
            // do nothing
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // Face bounds are taken before the handler runs; a handler that resizes the control
            // takes effect on the next paint.
            Rectangle bounds = AmatureBounds;

            // Gives subscribers a chance to set parameter values right before drawing, without
            // each of them triggering another repaint.
            OnRequestProperty( EventArgs.Empty );

            base.OnPaintBackground(e);

            // Faces of 15 pixels or less are not drawn at all, which keeps the rim and band insets
            // from going negative.
            if (bounds.Width > 15 && bounds.Height > 15)
            {
                // Fixed layer order: cached static parts, then live content, then overlay markers
                // on top.
                DrawCacheContent(e.Graphics, bounds);
                DrawContent(e.Graphics, bounds);
                DrawOverlay(e.Graphics, bounds);
            }
        }

        #endregion

        #region Helper

        /// <summary>
        /// Draws the dim all-segments pattern under each character except '@', advancing one cell
        /// per character, so '@' leaves a blank gap.
        /// </summary>
        void DrawDigitSegments(Graphics g, DigitsFont fnt, PointF location, Pen outlinePen, Brush fillBrush, string txt)
        {
            float spacing = fnt.Spacing;

            for (int i = 0; i < txt.Length; i++)
            {
                if( txt[i] != '@' )
                    fnt.DrawSegments(g, location, outlinePen, fillBrush);
                location.X += spacing;
            }
        }

        /// <summary>
        /// Draws the lit segments for each character, skipping spaces but still advancing a cell
        /// for them, so padded text stays right-aligned.
        /// </summary>
        void DrawDigit(Graphics g, DigitsFont fnt, PointF location, Pen outlinePen, Brush fillBrush, string txt)
        {
            float spacing = fnt.Spacing;

            for (int i = 0; i < txt.Length; i++)
            {
                if( txt[i] != ' ' )
                    fnt.DrawDigit(g, location, txt[i], outlinePen, fillBrush);
                location.X += spacing;
            }
        }

        /// <summary>
        /// Glyph height is the box height minus the vertical padding. For a 24-pixel box with 1
        /// pixel top and bottom, the cells are 15.4 x 22 and advance about 12.83 pixels, so 7
        /// characters need about 92.4 pixels and are centred horizontally.
        /// </summary>
        void DrawDigitField( Graphics g, Rectangle bounds, Pad pad, Brush grndFillBrush, Brush segmFillBrush, Pen outlinePen, Brush fillBrush, string txt)
        {
            DigitsFont fnt = new DigitsFont(bounds.Height - pad.Vertical);

            float width = txt.Length * fnt.Spacing + fnt.BearingEnd;
            // One extra pixel of width makes the ground fill cover the rounded-off fraction of the
            // text width.
            Rectangle txtBounds = new Rectangle( bounds.Left + (bounds.Width - (int)width) / 2, bounds.Top, (int)width + 1, bounds.Height);
            PointF location = new PointF( txtBounds.Left + pad.Left, txtBounds.Top + pad.Top );

            if( grndFillBrush != null )
                g.FillRectangle( grndFillBrush, txtBounds );

            // Unlit pattern first, without outline, then the lit segments with glow outline on
            // top.
            DrawDigitSegments(g, fnt, location, null, segmFillBrush, txt);

            DrawDigit(g, fnt, location, outlinePen, fillBrush, txt);
        }

        /// <summary>
        /// Builds the brushes and pen from the digit properties; opacities in 0..1 become alpha
        /// values by multiplying by 255, so 0.25 gives 63. Values above 1 give an alpha over 255,
        /// which Color.FromArgb rejects with an exception.
        /// </summary>
        void DrawDigitField( Graphics g, Rectangle bounds, Pad pad, string txt)
        {
            using (Brush grndFillBrush = new SolidBrush(Color.FromArgb(20, Color.DimGray)))
            using (Brush segmFillBrush = new SolidBrush(Color.FromArgb( (int)( 255 * DigitSegmentBgOpacity ), DigitSegmentBgColor )))
            using (Brush fillBrush = new SolidBrush(Color.FromArgb(255, DigitFgColor)))
            using (Pen outlinePen = new Pen(Color.FromArgb( (int)( 255 * DigitGlowOpacity ), DigitGlowColor ), DigitGlowWeight))
                DrawDigitField(g, bounds, pad, grndFillBrush, segmFillBrush, outlinePen, fillBrush, txt);
        }

        private static GraphicsPath CreateRoundRectanglePath(Graphics g, Rectangle bounds, int radius)
        {
            // Shrinks by one pixel so the right and bottom edges fall inside the area being filled
            // or clipped.
            bounds.Width--;
            bounds.Height--;

            GraphicsPath gp = new GraphicsPath();

            // top left
            gp.AddArc(bounds.Left, bounds.Top, radius, radius, 180, 90);

            // Corner arcs of size radius in each corner are joined by straight edges; CloseFigure
            // then joins the last edge back to the first arc.
            gp.AddLine(bounds.Left + radius, bounds.Top, bounds.Right - radius, bounds.Top);

            // top right
            gp.AddArc(bounds.Right - radius, bounds.Top, radius, radius, 270, 90);

            gp.AddLine(bounds.Right, bounds.Top + radius, bounds.Right, bounds.Bottom - radius);

            // bottom right
            gp.AddArc(bounds.Right - radius, bounds.Bottom - radius, radius, radius, 0, 90);

            gp.AddLine(bounds.Right - radius, bounds.Bottom, bounds.Left + radius, bounds.Bottom);

            // bottom left
            gp.AddArc(bounds.Left, bounds.Bottom - radius, radius, radius, 90, 90);

            gp.AddLine(bounds.Left, bounds.Bottom - radius, bounds.Left, bounds.Top + radius);

            gp.CloseFigure();

            return gp;
        }

        /// <summary>
        /// Square box around a centre; for centre (100,100) and radius 7 it is (93, 93, 14, 14).
        /// </summary>
        private static Rectangle MakeEllipseRect(int mx, int my, int radius)
        {
            return new Rectangle( mx - radius, my - radius, radius * 2, radius * 2);
        }


        /// <summary>
        /// Same square box, centred on the rectangle's integer centre.
        /// </summary>
        private static Rectangle MakeEllipseRect(Rectangle r, int radius)
        {
            int xCenter = r.Left + r.Width / 2;
            int yCenter = r.Top + r.Height / 2;

            return MakeEllipseRect( xCenter, yCenter, radius );
        }


        private static PointF RotatePoint(PointF p, float theta)
        {
            float sinTheta = (float)Math.Sin(theta);
            float cosTheta = (float)Math.Cos(theta);

            return new PointF(cosTheta * p.X + sinTheta * p.Y,
                              cosTheta * p.Y - sinTheta * p.X);
        }


        /// <summary>
        /// Float centre of a rectangle.
        /// </summary>
        private static PointF Mid( RectangleF r )
        {
            return new PointF( r.Left + r.Width / 2.0f, r.Top + r.Height / 2.0f );
        }


        /// <summary>
        /// Integer centre; odd sizes round down, so (0,0,5,5) gives (2,2).
        /// </summary>
        private static Point Mid( Rectangle r )
        {
            return new Point( r.Left + r.Width / 2, r.Top + r.Height / 2 );
        }


        /// <summary>
        /// Shrinks the rectangle by the border on every side; a 200 square at (0,0) with border 8
        /// gives (8, 8, 184, 184). A border wider than half the size gives a negative width.
        /// </summary>
        private static Rectangle MakeBorderBounds(Rectangle ctrlBounds, int border)
        {
            return new Rectangle(
                    ctrlBounds.Left + border,
                    ctrlBounds.Top + border,
                    ctrlBounds.Width - border * 2,
                    ctrlBounds.Height - border * 2 );
        }


        /// <summary>
        /// Degrees to radians using 3.1415 for pi; 180 gives 3.1415.
        /// </summary>
        private static float Deg2Rad( float deg )
        {
            return deg * 3.1415f / 180;
        }


        /// <summary>
        ///
        ///     mapping funktion always have positive value additive, negative value substractive
        ///     u: value
        ///
        /// </summary>
        private static float LinearValue(float[] map, float u)
        {
            int n = map.Length;

            if (n == 0)
                return 0;

            if (u <= 0)
            {
                return map[0];
            }
            else if (u >= 1)
            {
                return map[n - 1];
            }

            // Linear lookup into a map that covers u from 0 to 1. Values outside that range clamp
            // to the first or last entry, and an empty map yields 0. For example, with 4 entries
            // and u 0.6, l is 2 and r is 3, fac is 2.4 − 2 = 0.4, and the result is map[2] + 0.4
            // × (map[3] − map[2]).
            int l = (int)Math.Floor(u * n);
            // The right neighbour is capped at the last index, so the top slice is flat: with 4
            // entries and u 0.9, l and r are both 3 and the result is map[3].
            int r = Math.Min(l + 1, n - 1);

            float fac = u * n - l;
            return map[l] + (map[r] - map[l]) * fac;
        }


        /// <summary>
        /// Sign-preserving compression. Square root: 0.25 becomes 0.5 and -4 becomes -2. Logarithm:
        /// the natural log of |v| + 1, so 1 becomes about 0.693 and 0 stays 0. Other modes return
        /// the value unchanged.
        /// </summary>
        private static float ArithValueFold(float value, int mode)
        {
            switch (mode)
            {
                case AVT_SquareRoot:
                    value = Math.Sign(value) * (float)Math.Sqrt(Math.Abs(value));
                    break;
                case AVT_Logarithmic:
                    value = Math.Sign(value) * (float)Math.Log(Math.Abs(value) + 1);
                    break;
            }

            return value;
        }


        /// <summary>
        /// Displaces a unit-square point by the four maps. All four must be non-null, since each
        /// lookup reads the map length; DrawSensorV4Figure is the only caller and is only reached
        /// when all four exist.
        /// </summary>
        private static PointF CrossMapPoint(
                float x, float y,
                float[] uxMap, float[] uyMap,
                float[] vxMap, float[] vyMap,
                float scaleX, float scaleY)
        {
            float u = 0;
            float v = 0;
            float dstX = x;
            float dstY = y;

            // iterate to get more exact point

            for (int i = 0; i <= 2; i++)
            {
                // The x displacement reads the ux map at y plus the vx map at x, and the y
                // displacement reads the uy map at x plus the vy map at y.
                u = LinearValue(uxMap, y) + LinearValue(vxMap, x);
                v = LinearValue(uyMap, x) + LinearValue(vyMap, y);

                // Three passes each move the point by half the current displacement and look it up
                // again at the moved position, so strong maps bend the result further.
                x += u * 0.5f;
                y += v * 0.5f;
            }

            // gather deltas and reduce amount

            u = x - dstX;
            // Total movement away from the starting point after the three passes.
            v = y - dstY;

            // Compression keeps the sign and grows slowly: a movement of 3 becomes sqrt(4) - 1 =
            // 1, which the scale then multiplies (8 in the caller gives 8).
            u = Math.Sign(u) * (float)(Math.Sqrt((Math.Abs(u) + 1)) - 1);
            v = Math.Sign(v) * (float)(Math.Sqrt((Math.Abs(v) + 1)) - 1);

            return new PointF(dstX + scaleX * u, dstY + scaleY * v);
        }


        /// <summary>
        /// Samples a straight line from start to end and bends it by the maps, then optionally
        /// transforms the result by the matrix. mapX is read at the point's current y, and mapY is
        /// read at x after the x offset, so the order of the two lookups changes the result when
        /// both are given.
        /// </summary>
        private static PointF[] GetCrossMapedPolygon(
                    Matrix m,
                    float[] mapX, float[] mapY,
                    float startX, float startY,
                    float endX, float endY,
                    int steps,
                    bool terminate,
                    int valueMode)
        {
            // At least one step, so the output always has two or more points.
            steps = Math.Max(1, steps);

            // steps + 1 points; for 4 steps they sit at parameters 0, 0.25, 0.5, 0.75 and 1.
            PointF[] pts = new PointF[steps + 1];

            for (int n = 0; n <= steps; n++)
            {
                float param = (float)n / steps;

                float xx = startX + (endX - startX) * param;
                float yy = startY + (endY - startY) * param;

                if (mapX != null)
                    xx += ArithValueFold(LinearValue(mapX, yy), valueMode);

                if (mapY != null)
                    yy += ArithValueFold(LinearValue(mapY, xx), valueMode);

                pts[n] = new PointF(xx, yy);

            }

            // Terminating overwrites the first and last points with the unbent ends, so a filled
            // shape closes back on the baseline.
            if (terminate)
            {
                pts[0] = new PointF(startX, startY);
                pts[steps] = new PointF(endX, endY);
            }

            // Transforms in place, so the returned points are already in device pixels.
            if (m != null)
                m.TransformPoints(pts);

            return pts;
        }

        /// <summary>
        /// Rim ellipse or rounded rectangle: the face inset by RimWidth, so a 200 face with rim 8
        /// gives 184.
        /// </summary>
        private Rectangle MakeRimBounds(Rectangle ctrlBounds)
        {
            return MakeBorderBounds(ctrlBounds, RimWidth);
        }

        /// <summary>
        /// Band inset by the rim plus half the band width (8 + 2 gives a 180 square), so a stroke
        /// of ThresholdBandWidth centred on it stays inside the rim.
        /// </summary>
        private Rectangle MakeThresholdBandBounds(Rectangle ctrlBounds)
        {
            return MakeBorderBounds(ctrlBounds, RimWidth + ThresholdBandWidth / 2);
        }

        private Rectangle MakeSouthLabelBounds(Rectangle ctrlBounds)
        {
            int h = Font.Height;
            int yc = ctrlBounds.Top + ctrlBounds.Height / 2 + ctrlBounds.Height / 8;

            return new Rectangle(ctrlBounds.Left, yc - h / 2, ctrlBounds.Width, h);
        }

        /// <summary>
        /// Label strip one font height tall, centred a sixth of the height above the middle, full
        /// width.
        /// </summary>
        private Rectangle MakeNorthLabelBounds(Rectangle ctrlBounds)
        {
            int h = Font.Height;
            int yc = ctrlBounds.Top + ctrlBounds.Height / 2 - ctrlBounds.Height / 6;

            return new Rectangle(ctrlBounds.Left, yc - h / 2, ctrlBounds.Width, h);
        }

        /// <summary>
        /// Label strip just inside the top rim, 2 pixels below it.
        /// </summary>
        private Rectangle MakeFarNorthLabelBounds(Rectangle ctrlBounds)
        {
            int h = Font.Height;

            return new Rectangle(ctrlBounds.Left, ctrlBounds.Top + RimWidth + 2, ctrlBounds.Width, h );
        }

        /// <summary>
        /// Label strip on the left half, centred a sixth of the way down, starting after the rim.
        /// </summary>
        private Rectangle MakeNorthEatLabelBounds(Rectangle ctrlBounds)
        {
            int h = Font.Height;
            int yc = ctrlBounds.Top + ctrlBounds.Height / 6;

            return new Rectangle(ctrlBounds.Left + RimWidth, yc - h / 2, ctrlBounds.Width / 2, h);
        }

        /// <summary>
        /// Readout box DigitHeight times the larger side, centred an eighth below the middle; a 200
        /// face with 0.12 gives a 24-pixel box at top 113.
        /// </summary>
        private Rectangle MakeSouthDigitBounds(Rectangle ctrlBounds, float heightFac)
        {
            int height = (int)(heightFac * Math.Max(ctrlBounds.Width, ctrlBounds.Height));
            int yc = ctrlBounds.Top + ctrlBounds.Height / 2 + ctrlBounds.Height / 8;

            return new Rectangle(ctrlBounds.Left, yc - height / 2, ctrlBounds.Width, height);
        }

        /// <summary>
        /// Readout box near the bottom: its centre sits two rim widths plus a twelfth of the height
        /// above the bottom. A 200 face with rim 8 centres at 168, so a 24-pixel box starts at 156.
        /// </summary>
        private Rectangle MakeFarSouthDigitBounds(Rectangle ctrlBounds, float heightFac)
        {
            int height = (int)(heightFac * Math.Max(ctrlBounds.Width, ctrlBounds.Height));
            int yc = ctrlBounds.Top + ctrlBounds.Height - RimWidth * 2 - ctrlBounds.Height / 12;

            return new Rectangle(ctrlBounds.Left, yc - height / 2, ctrlBounds.Width, height);
        }


        /// <summary>
        /// Matrix calls prepend by default, so points are moved to the centre, shifted by the
        /// offset, scaled, and moved back. For a 180 box at (10,10) with the defaults, the gloss
        /// spans x 19..181 and y about 15..159.
        /// </summary>
        private Matrix GlossMatrix( RectangleF bounds )
        {
            Matrix m = new Matrix();

            float xc = bounds.Left + bounds.Width / 2;
            float yc = bounds.Top + bounds.Height / 2;

            // Scale and offset are read in thousandths of GlassGlossBounds; the offset is scaled
            // together with the shape because it is applied before the scale.
            m.Translate( xc, yc );
            m.Scale( GlassGlossBounds.Width * 0.001f, GlassGlossBounds.Height * 0.001f );
            m.Translate( bounds.Width * GlassGlossBounds.Left * 0.001f, bounds.Height * GlassGlossBounds.Top * 0.001f );
            m.Translate( -xc, -yc );

            return m;
        }


        /// <summary>
        /// Builds the cache bitmap lazily at the face size, lets the face paint into it starting at
        /// (0,0), then blits it unscaled to the face location on every paint. With no face nothing
        /// is cached or drawn.
        /// </summary>
        private void DrawCacheContent( Graphics g, Rectangle bounds )
        {
            if (Amature != null)
            {
                if (mCacheBitmap == null)
                {
                    // Premultiplied ARGB keeps transparent parts transparent and blits quickly.
                    mCacheBitmap = new Bitmap(bounds.Width, bounds.Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);

                    using (Graphics g2 = Graphics.FromImage(mCacheBitmap))
                        Amature.PaintCacheContent(g2, new Rectangle(0, 0, mCacheBitmap.Width, mCacheBitmap.Height));
                }

                // Unscaled draw keeps the cached pixels aligned with the live layers drawn at the
                // same bounds.
                if (mCacheBitmap != null)
                    g.DrawImageUnscaled(mCacheBitmap, bounds.Location);
            }
        }


        private void DrawContent(Graphics g, Rectangle bounds)
        {
            if (Amature != null)
            {
                Amature.PaintContent( g, bounds );
            }
        }

        // draw a overlay

        private void DrawOverlay(Graphics g, Rectangle bounds)
        {
            // Overlay runs after content so markers and the disabled cross stay visible.
            if (Amature != null)
            {
                Amature.PaintOverlay( g, bounds );
            }
        }

        private void DrawCycleAmature(Graphics g, Rectangle bounds)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // Disc filled with the state plane colour at alpha 120, so the parent shows through
            // partly.
            using (Brush fillBrush = new SolidBrush(Color.FromArgb(120, CurrentAmaturePlaneColor)))
                g.FillEllipse(fillBrush, bounds);
        }

        private void DrawCycleAmatureDim(Graphics g, Rectangle bounds)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // Wide translucent rim stroke centred on the edge, then a 1-pixel solid line in the
            // same colour on top for a crisp border.
            using (Pen linePen = new Pen(Color.FromArgb((int)(RimOpacity * 255), RimColor), RimWidth))
                g.DrawEllipse(linePen, bounds);

            using (Pen linePen = new Pen( RimColor ))
                g.DrawEllipse(linePen, bounds);
        }

        private void DrawCycleGloss(Graphics g, Rectangle bounds)
        {
            Matrix gm = GlossMatrix(bounds);
            Matrix m = g.Transform.Clone();
            Color clr1 = Color.FromArgb((int)(GlassGlossOpacity * 255), Color.White);
            Color clr2 = Color.FromArgb(0, Color.Transparent);

            // The gloss matrix replaces the current transform instead of combining with it; the
            // original is restored at the end.
            g.Transform = gm;

            if (bounds.Width > 4 && bounds.Height > 4)
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;

                using (Brush fillBrush = new LinearGradientBrush(bounds, clr1, clr2, LinearGradientMode.Vertical))
                {
                    // Shrunk by one pixel after the brush is made, so the gradient covers the
                    // whole ellipse up to its edge.
                    bounds.Width--;
                    bounds.Height--;

                    g.FillEllipse(fillBrush, bounds);
                }
            }

            g.Transform = m;
        }


        private void DrawAmature(Graphics g, GraphicsPath path)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // Rounded face filled with the state plane colour at alpha 120.
            using (Brush fillBrush = new SolidBrush(Color.FromArgb(120, CurrentAmaturePlaneColor)))
                g.FillPath(fillBrush, path);
        }

        private void DrawAmatureTube(Graphics g, GraphicsPath path)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // Path gradient runs from dark at the centre to the plane colour at the edge.
            using (PathGradientBrush fillBrush = new PathGradientBrush(path))
            {
                fillBrush.CenterColor = Color.FromArgb(120, Color.Black);
                fillBrush.SurroundColors = new Color[] { Color.FromArgb(120, CurrentAmaturePlaneColor) };
                g.FillPath(fillBrush, path);
            }
        }

        private void DrawAmatureDim(Graphics g, GraphicsPath path)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // Same two-stroke rim as the round face, following the rounded path.
            using (Pen linePen = new Pen(Color.FromArgb((int)(RimOpacity * 255), RimColor), RimWidth))
                g.DrawPath(linePen, path);
            using (Pen linePen = new Pen(RimColor))
                g.DrawPath(linePen, path);
        }

        private void DrawGloss(Graphics g, GraphicsPath path)
        {
            // Works on a clone so the caller's path is not transformed and the caller can still
            // clip or stroke with it.
            using( GraphicsPath pp = (GraphicsPath)path.Clone() )
            {
                pp.Transform( GlossMatrix( path.GetBounds() ) );

                RectangleF bnd = pp.GetBounds();
                Color clr1 = Color.FromArgb((int)(GlassGlossOpacity * 255), Color.White);
                Color clr2 = Color.FromArgb(0, Color.Transparent);

                if (bnd.Width > 4 && bnd.Height > 4)
                {
                    // Gradient box grows by one pixel so the fill does not show a seam at the
                    // bottom edge.
                    bnd.Width += 1;
                    bnd.Height += 1;

                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    using( Brush fillBrush = new LinearGradientBrush( bnd, clr1, clr2, LinearGradientMode.Vertical ) )
                        g.FillPath( fillBrush, pp );
                }
            }
        }

        private void DrawLabel(Graphics g, Rectangle bounds)
        {
            if (string.IsNullOrEmpty(LabelText))
                return;

            // Label uses a fixed 6.5-point generic sans-serif font, so the control's Font only
            // affects where the label rectangles are placed.
            using( Font font = new Font( FontFamily.GenericSansSerif, 6.5f ) )
            {
                // Centred horizontally by measured width, top-aligned in the given rectangle.
                SizeF size = g.MeasureString( LabelText, font );
                RectangleF rect = new RectangleF( bounds.Left + ( bounds.Width - size.Width ) / 2, bounds.Top, size.Width, size.Height );
                using( Brush fillBrush = new SolidBrush( ForeColor ) )
                    g.DrawString( LabelText, font, fillBrush, rect);
            }
        }

        private void DrawCenterPoint(Graphics g, Rectangle bounds)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // Inner dot radius is CenterDotRadius times the width; 0.04 on a 184 rim gives 7. The
            // larger well (0.07 gives 12) is drawn after it, translucent, on top.
            RectangleF radBnd = MakeEllipseRect(bounds, (int)(bounds.Width * CenterDotRadius));
            Color radClr1 = Color.FromArgb((int)(CenterDotOpacity * 255), Color.Black);
            Color radClr2 = Color.FromArgb((int)(CenterDotOpacity * 255), RimColor);

            // Skipped when the box is 4 pixels or less in both directions, which keeps the
            // gradient brush out of tiny rectangles.
            if (radBnd.Width > 4 || radBnd.Height > 4)
                using( Brush fillBrush = new LinearGradientBrush( radBnd, radClr1, radClr2, LinearGradientMode.ForwardDiagonal ) )
                {
                    // Shrinking after the brush is created keeps the gradient covering the whole
                    // ellipse.
                    radBnd.Width -= 1;
                    radBnd.Height -= 1;
                    g.FillEllipse(fillBrush, radBnd);
                }

            RectangleF rd2Bnd = MakeEllipseRect(bounds, (int)(bounds.Width * CenterPointRadius));
            Color rd2Clr1 = Color.FromArgb((int)(CenterPointOpacity * 255), RimColor);
            Color rd2Clr2 = Color.FromArgb((int)(CenterPointOpacity * 255), Color.Black);

            if (rd2Bnd.Width > 4 || rd2Bnd.Height > 4)
                using( Brush fillBrush = new LinearGradientBrush( rd2Bnd, rd2Clr1, rd2Clr2, LinearGradientMode.Vertical ) )
                {
                    rd2Bnd.Width -= 1;
                    rd2Bnd.Height -= 1;
                    g.FillEllipse(fillBrush, rd2Bnd);
                }
        }


        /// <summary>
        /// Cycle values should start at mid +pi and end between mid +pi and mid +3pi
        /// </summary>
        private void DrawCycleThresholdBand(Graphics g, Rectangle bounds, float startAngle, float endAngle )
        {
            // Arc angles are in degrees, clockwise from the positive x axis; the band colour is
            // drawn at alpha 200.
            using (Pen linePen = new Pen(Color.FromArgb(200, ThresholdBandColor), ThresholdBandWidth))
                g.DrawArc(linePen, bounds, startAngle, endAngle - startAngle );
        }

        /// <summary>
        /// Ticks run inward from the ellipse edge by lineLength along each angle. The radii follow
        /// the ellipse, so on non-square bounds the ticks trace an oval. Angles are radians, and
        /// with y pointing down, a growing angle turns clockwise.
        /// </summary>
        private void DrawCycleNonius(Graphics g, Rectangle bounds, Pen linePen, float startRad, float endRad, float radStep, int lineLength)
        {
            int mx = bounds.Left + bounds.Width / 2;
            int my = bounds.Top + bounds.Height / 2;
            PointF median = new PointF(bounds.Width / 2, bounds.Height / 2);
            PointF inner = median;
            inner.X -= lineLength;
            inner.Y -= lineLength;

            for (float rad = startRad; rad <= endRad; rad += radStep)
            {
                float sinTheta = (float)Math.Sin(rad);
                float cosTheta = (float)Math.Cos(rad);

                // For a 180 square, length 10 and angle pi/2, the tick runs from 90 to 80 pixels
                // below the centre.
                PointF begin = new PointF(median.X * cosTheta, median.Y * sinTheta);
                PointF end = new PointF(inner.X * cosTheta, inner.Y * sinTheta);

                g.DrawLine(linePen,
                    mx + begin.X,
                    my + begin.Y,
                    mx + end.X,
                    my + end.Y);
            }
        }

        /// <summary>
        /// Triangles at the left and right edges pointing inward at mid height, each clipped to the
        /// ellipse so no tip pokes outside the face. The gradient is darkest at the tip. Their
        /// height is twice triWidth.
        /// </summary>
        private void DrawHrzTriangleMarker(Graphics g, Rectangle bounds, int triWidth)
        {
            int midY = bounds.Top + bounds.Height / 2;
            int a = triWidth;

            Color radClr1 = Color.FromArgb((int)(CenterDotOpacity * 255), Color.Black);
            Color radClr2 = Color.FromArgb((int)(CenterDotOpacity * 255), RimColor);

            g.SmoothingMode = SmoothingMode.AntiAlias;

            using (GraphicsPath gp = new GraphicsPath())
            {
                gp.AddEllipse(bounds);

                // left side

                Rectangle lbnd = new Rectangle(bounds.Left, midY - triWidth, triWidth, triWidth);

                Point[] lpts = {
                                   new Point(bounds.Left, midY - a),
                                   new Point(bounds.Left + triWidth, midY),
                                   new Point(bounds.Left, midY + a) };

                using (GraphicsPath lpath = new GraphicsPath())
                {
                    lpath.AddPolygon(lpts);

                    using (Region region = new Region(lpath))
                    {
                        region.Intersect(gp);

                        // Replaces any earlier clip with the triangle inside the ellipse.
                        g.SetClip(region, CombineMode.Replace);

                        using (Brush fillBrush = new LinearGradientBrush(lbnd, radClr2, radClr1, LinearGradientMode.Horizontal))
                            g.FillPolygon(fillBrush, lpts);

                        using (Pen linePen = new Pen(Color.FromArgb(120, Color.Black), 2.0f))
                            g.DrawPolygon(linePen, lpts);

                        // Clip is cleared completely, not restored, so later drawing is unclipped.
                        g.ResetClip();
                    }
                }


                // right side

                Rectangle rbnd = new Rectangle(bounds.Right - triWidth, midY - triWidth, triWidth, triWidth);

                Point[] rpts = {
                                   new Point(bounds.Right, midY - a),
                                   new Point(bounds.Right - triWidth, midY),
                                   new Point(bounds.Right, midY + a) };

                using (GraphicsPath rpath = new GraphicsPath())
                {
                    rpath.AddPolygon(rpts);

                    using (Region region = new Region(rpath))
                    {
                        region.Intersect(gp);

                        g.SetClip(region, CombineMode.Replace);

                        using (Brush fillBrush = new LinearGradientBrush(rbnd, radClr1, radClr2, LinearGradientMode.Horizontal))
                            g.FillPolygon(fillBrush, rpts);

                        using (Pen linePen = new Pen(Color.FromArgb(120, Color.Black), 2.0f))
                            g.DrawPolygon(linePen, rpts);

                        g.ResetClip();
                    }
                }
            }
        }


        /// <summary>
        /// Silhouette in a design space 200 units wide (plus or minus d) scaled to half the shorter
        /// side; a 180 band gives a scale of 0.9. The nose points up (negative y) and the wing tips
        /// lie on the horizontal axis.
        /// </summary>
        private void DrawAirPlaneFigure(Graphics g, Rectangle bounds, float degrees)
        {
            float d = 100.0f;
            float wingWidth = 12;
            float wingHeigth = 4;
            float innerLeftWigWidth = 32;
            // Nose sits above the wing line: -(12 x 1.6 + 2) = -21.2 design units.
            float noseRelZ = -(wingWidth * 1.6f + wingHeigth / 2);

            PointF[] pts = new PointF[]
            {
                new PointF(0, noseRelZ),
                new PointF(wingWidth, -wingHeigth),
                new PointF(d - innerLeftWigWidth, -wingHeigth),
                new PointF(d, 0),
                new PointF(d - innerLeftWigWidth, wingHeigth),
                new PointF(innerLeftWigWidth - d, wingHeigth),
                new PointF(-d, 0),
                new PointF(innerLeftWigWidth - d, -wingHeigth),
                new PointF(-wingWidth, -wingHeigth)
            };

            using (GraphicsPath path = new GraphicsPath())
            {
                Matrix m = new Matrix();

                // Scale fits the wing span across the shorter side of the band.
                float scale = 0.5f * Math.Min(bounds.Width, bounds.Height) / d;

                // Prepended transforms apply in reverse order: each point is rotated, then scaled,
                // then moved to the centre.
                m.Translate(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2);
                m.Scale(scale, scale);
                // Matrix.Rotate takes degrees, so the parameter is an angle in degrees.
                m.Rotate(degrees);

                path.AddPolygon(pts);
                path.CloseFigure();
                path.Transform(m);

                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.FillPath(Brushes.Black, path);

                using (Pen linePen = new Pen(Color.FromArgb(100, RimColor), 3.0f))
                    g.DrawPath(linePen, path);
            }
        }

        private void DrawAirPlaneNeedle(Graphics g, Rectangle bounds, float degrees)
        {
            float d = 100.0f;

            // Three points make a closed polygon that runs out to one wing tip and back, which
            // draws as a line through the centre across the full span.
            PointF[] pts = new PointF[]
            {
                new PointF(d, 0),
                new PointF(-d, 0),
                new PointF(d, 0)
            };

            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (GraphicsPath path = new GraphicsPath())
            {
                Matrix m = new Matrix();

                float scale = 0.5f * Math.Min(bounds.Width, bounds.Height) / d;

                // Negative angles are moved into 0..360 before rotating.
                if (degrees < 0)
                    degrees += 360;

                m.Translate(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2);
                m.Scale(scale, scale);
                m.Rotate(degrees);

                path.AddPolygon(pts);
                path.Transform(m);

                using (Pen linePen = new Pen(Color.FromArgb(255, Color.Red), 1.0f ))
                    g.DrawPath(linePen, path);
            }
        }

        private void DrawHorizontalNonius(Graphics g, Rectangle bounds, Pen linePen, int step, int start )
        {
            // required final drawing performance

            g.SmoothingMode = SmoothingMode.HighSpeed;

            // Vertical lines every step starting at start and spreading outward both ways within
            // the bounds; step must be positive or the loops never end. With start 100 and step 16
            // in 8..192, lines fall at 100 up to 180, then 84 down to 20.
            for (int x = start; x <= bounds.Right; x += step)
            {
                g.DrawLine(linePen, x, bounds.Top, x, bounds.Bottom);
            }
            // The outward-left pass starts one step left of start, so the start line is drawn only
            // once.
            for (int x = start - step; x >= bounds.Left; x -= step)
            {
                g.DrawLine(linePen, x, bounds.Top, x, bounds.Bottom);
            }
        }

        private void DrawVerticalNonius(Graphics g, Rectangle bounds, Pen linePen, int step, int start )
        {
            // required final drawing performance

            g.SmoothingMode = SmoothingMode.HighSpeed;

            // Horizontal lines spaced vertically, the same way as the vertical-line version.
            for (int y = start; y <= bounds.Bottom; y += step)
            {
                g.DrawLine(linePen, bounds.Left, y, bounds.Right, y);
            }
            for (int y = start - step; y >= bounds.Top; y -= step)
            {
                g.DrawLine(linePen, bounds.Left, y, bounds.Right, y);
            }
        }

        private void DrawHorizontalNonius(Graphics g, Rectangle bounds, Pen linePen, float step, float start, float stepFactor )
        {
            // required final drawing performance

            g.SmoothingMode = SmoothingMode.HighSpeed;

            // Each next gap is stepFactor times the previous one; with step 6 and factor 1.25,
            // lines fall at start, +6, +13.5, +22.9 and so on.
            for( float step1 = step, x = start ; x <= bounds.Right ; x += step1, step1 *= stepFactor )
                g.DrawLine(linePen, x, bounds.Top, x, bounds.Bottom);

            // The left side starts one step away, then grows its gaps the same way.
            for( float step1 = step, x = start - step ; x >= bounds.Left ; x -= step1, step1 *= stepFactor )
                g.DrawLine(linePen, x, bounds.Top, x, bounds.Bottom);
        }

        private void DrawVerticalNonius(Graphics g, Rectangle bounds, Pen linePen, float step, float start, float stepFactor )
        {
            // required final drawing performance

            g.SmoothingMode = SmoothingMode.HighSpeed;

            // Horizontal lines with growing gaps, going out from start in both directions.
            for( float step1 = step, y = start ; y <= bounds.Bottom ; y += step1, step1 *= stepFactor )
                g.DrawLine(linePen, bounds.Left, y, bounds.Right, y);

            for( float step1 = step, y = start - step ; y >= bounds.Top ; y -= step1, step1 *= stepFactor )
                g.DrawLine(linePen, bounds.Left, y, bounds.Right, y);
        }

        private void DrawConcenterNonius(Graphics g, Rectangle bounds, Pen linePen, float step, float start, float stepFactor )
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;

            Point cc = Mid( bounds );
            // Radius limit is half the diagonal, so the rings reach into the corners.
            float r = (float)Math.Sqrt( bounds.Width * bounds.Width + bounds.Height * bounds.Height ) / 2;

            // Ring radii are start plus the cumulative gaps; with step 2, factor 1.25 and start 4
            // the radii are 4, 6, 8.5, 11.6 and so on.
            for( float step1 = step, ll = 0 ; ll <= r ; ll += step1, step1 *= stepFactor )
            {
                float r2 = ll + start;
                g.DrawEllipse( linePen, cc.X - r2, cc.Y - r2, 2 * r2, 2 * r2 );
            }
        }

        private void DrawPointerFigure(Graphics g, Rectangle bounds, float degrees)
        {
            float d = 100.0f;
            float r = 4.0f;
            float z = 64.0f;

            // Pointer from the pivot to a tip 100 units out: the shaft is 8 units wide and tapers
            // to the tip over its last 64 units. Rotation is in degrees, clockwise from the
            // positive x axis.
            PointF[] pts = new PointF[]
            {
                new PointF(0, -r),
                new PointF(d - z, -r),
                new PointF(d, 0),
                new PointF(d - z, r),
                new PointF(0, r),
                new PointF(0, -r)
            };

            using (GraphicsPath path = new GraphicsPath())
            {
                Matrix m = new Matrix();
                // Scale makes the tip reach half the shorter side of the bounds.
                float scale = 0.5f * Math.Min(bounds.Width, bounds.Height) / d;

                m.Translate(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2);
                m.Scale(scale, scale);
                m.Rotate(degrees);

                path.AddPolygon(pts);
                path.CloseFigure();
                path.Transform(m);

                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.FillPath(Brushes.Black, path);
            }
        }

        private void DrawSensorV2Figure(Graphics g, Rectangle bounds, float tx, float ty )
        {
            PointF[] pts = new PointF[]
            {
                new PointF(-1, 0.6f),
                new PointF(1, 0.6f ),
                new PointF(1, -0.6f ),
                new PointF(-1, -0.6f )
            };

            using (GraphicsPath path = new GraphicsPath())
            {
                Matrix m = new Matrix();
                // Rectangle of plus or minus 1 by plus or minus 0.6 units scaled to 0.3 of the
                // shorter side; a 180 band gives 54.
                float scale = 0.3f * Math.Min(bounds.Width, bounds.Height);

                m.Translate(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2);
                // Vertical scale grows with ty; ty 0.5 makes it 81, so the rectangle is 108 wide
                // and about 97 tall.
                m.Scale(scale, scale + scale * ty);
                // Prepended shear moves x by tx times y before scaling, so the top and bottom
                // edges slide in opposite directions.
                m.Shear(tx, 0);

                path.AddPolygon(pts);
                path.CloseFigure();
                path.Transform(m);

                using (Brush fillBrush = new SolidBrush(Color.FromArgb(60, SymbolFillColor)))
                    g.FillPath(fillBrush, path);

                using (Pen linePen = new Pen(Color.FromArgb(200, SymbolFillColor)))
                    g.DrawPath(linePen, path);

                using (Pen linePen = new Pen(Color.FromArgb(150, SymbolHairLineColor)))
                {
                    // Ladder dimensions in figure units: a is the half-height of the centre stem,
                    // f and q are the half-widths of short and long rungs, and b to e are rung
                    // heights.
                    const float a = 0.5f;
                    const float b = 0.1f;
                    const float c = 0.2f;
                    const float d = 0.3f;
                    const float e = 0.4f;
                    const float f = 0.2f;
                    const float q = 0.4f;

                    // Each pair of points is one segment: the centre stem, end caps, then short
                    // and long rungs alternating on both sides.
                    PointF[] lpts = new PointF[]
                    {
                        new PointF(0, -a),
                        new PointF(0, +a),
                        new PointF(-f, +a),
                        new PointF(+f, +a),
                        new PointF(-f, -a),
                        new PointF(+f, -a),

                        new PointF(-f, +b),
                        new PointF(+f, +b),
                        new PointF(-f, -b),
                        new PointF(+f, -b),

                        new PointF(-q, +c),
                        new PointF(+q, +c),
                        new PointF(-q, -c),
                        new PointF(+q, -c),

                        new PointF(-f, +d),
                        new PointF(+f, +d),
                        new PointF(-f, -d),
                        new PointF(+f, -d),

                        new PointF(-q, +e),
                        new PointF(+q, +e),
                        new PointF(-q, -e),
                        new PointF(+q, -e)
                    };

                    g.SmoothingMode = SmoothingMode.HighSpeed;
                    m.TransformPoints(lpts);
                    // Points are read in pairs, so the array must have an even length.
                    for (int n = 0; n < lpts.Length; n += 2)
                        g.DrawLine(linePen, lpts[n + 0], lpts[n + 1]);
                }

                g.SmoothingMode = SmoothingMode.AntiAlias;
                using (Pen linePen = new Pen(Color.FromArgb(100, RimColor), 3.0f))
                    g.DrawPath(linePen, path);
            }
        }

        /// <summary>
        /// Outline of the unit square bent by all four maps and centred on the band, with a ladder
        /// mapped the same way.
        /// </summary>
        private void DrawSensorV4Figure(Graphics g, Rectangle bounds,
                    float[] uxMap, float[] uyMap,
                    float[] vxMap, float[] vyMap)
        {
            const int stepsU = 16;
            const int stepsV = 16;

            using (GraphicsPath path = new GraphicsPath())
            {
                // 65 points trace the square. Edge y = 0 runs with x from 0 to just under 1; edge
                // x = 1 runs with y from 0 to 1; edge y = 1 goes back from x just under 1 to 0;
                // edge x = 0 goes back from y just under 1 to 0.
                PointF[] pts = new PointF[(stepsU * 2 + stepsV * 2 + 1)];
                int p = 0;
                Matrix m = new Matrix();
                // Unit square scaled to 0.6 of the shorter side, with the height squeezed to 0.8
                // of that.
                float scale = 0.6f * Math.Min(bounds.Width, bounds.Height);
                float extend = 8;

                m.Translate(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2);
                m.Scale(scale, scale * 0.8f);

                // Each outline point is displaced through the maps with an extend factor of 8 on
                // both axes.
                for (int i = 0; i < stepsU; i++)
                    pts[p++] = CrossMapPoint((float)i / stepsU, 0, uxMap, uyMap, vxMap, vyMap, extend, extend);
                for (int i = 0; i <= stepsV; i++)
                    pts[p++] = CrossMapPoint(1, (float)i / stepsV, uxMap, uyMap, vxMap, vyMap, extend, extend);

                for( int i = stepsU ; ( i -= 1 ) >= 0 ; )
                    pts[p++] = CrossMapPoint((float)i / stepsU, 1, uxMap, uyMap, vxMap, vyMap, extend, extend);
                for( int i = stepsV ; ( i -= 1 ) >= 0 ; )
                    pts[p++] = CrossMapPoint(0, (float)i / stepsV, uxMap, uyMap, vxMap, vyMap, extend, extend);

                // center

                float cenX = 0;
                float cenY = 0;

                // Averages the outline points to find its centroid.
                for( int i = pts.Length ; ( i -= 1 ) >= 0 ; )
                {
                    cenX += pts[ i ].X;
                    cenY += pts[ i ].Y;
                }

                cenX /= pts.Length;
                cenY /= pts.Length;

                // Prepended, so the centroid is subtracted before scaling; the bent outline
                // therefore sits centred on the band, whatever the maps do.
                m.Translate( -cenX, -cenY );
                path.AddPolygon(pts);
                path.CloseFigure();
                path.Transform(m);

                using (Brush fillBrush = new SolidBrush(Color.FromArgb(60, SymbolFillColor)))
                    g.FillPath(fillBrush, path);

                g.SmoothingMode = SmoothingMode.AntiAlias;

                using (Pen linePen = new Pen(Color.FromArgb(200, SymbolFillColor)))
                    g.DrawPath(linePen, path);

                using (Pen linePen = new Pen(Color.FromArgb(150, SymbolHairLineColor)))
                {
                    const float a = 0.5f;
                    const float b = 0.1f;
                    const float c = 0.2f;
                    const float d = 0.3f;
                    const float e = 0.4f;
                    const float f = 0.2f;
                    const float q = 0.4f;

                    PointF[] lpts = new PointF[]
                    {
                        new PointF(0, -a),
                        new PointF(0, +a),
                        new PointF(-f, +a),
                        new PointF(+f, +a),
                        new PointF(-f, -a),
                        new PointF(+f, -a),

                        new PointF(-f, +b),
                        new PointF(+f, +b),
                        new PointF(-f, -b),
                        new PointF(+f, -b),

                        new PointF(-q, +c),
                        new PointF(+q, +c),
                        new PointF(-q, -c),
                        new PointF(+q, -c),

                        new PointF(-f, +d),
                        new PointF(+f, +d),
                        new PointF(-f, -d),
                        new PointF(+f, -d),

                        new PointF(-q, +e),
                        new PointF(+q, +e),
                        new PointF(-q, -e),
                        new PointF(+q, -e)
                    };

                    // Ladder points in plus or minus 0.5 figure units are mapped into the unit
                    // square by times 0.7 plus 0.5 and bent by the same maps, so the rungs follow
                    // the outline's warp.
                    for (int i = lpts.Length; (i -= 1) >= 0;)
                    {
                        // Mapping keeps the pair order, so the later DrawLine loop still pairs the
                        // right ends.
                        lpts[i] = CrossMapPoint(
                                    lpts[i].X * 0.7f + 0.5f,
                                    lpts[i].Y * 0.7f + 0.5f,
                                    uxMap, uyMap, vxMap, vyMap,
                                    extend, extend);
                    }

                    g.SmoothingMode = SmoothingMode.HighSpeed;
                    m.TransformPoints(lpts);

                    for (int n = 0; n < lpts.Length; n += 2)
                        g.DrawLine(linePen, lpts[n + 0], lpts[n + 1]);
                }

                g.SmoothingMode = SmoothingMode.AntiAlias;
                using (Pen linePen = new Pen(Color.FromArgb(100, RimColor), 3.0f))
                    g.DrawPath(linePen, path);
            }
        }

        private void DrawDisableSign(Graphics g, Rectangle bounds)
        {
            g.SmoothingMode = SmoothingMode.HighSpeed;

            Point cc = Mid(bounds);
            // Cross arms reach a quarter of the shorter side from the centre; the line is a
            // 7-pixel orange-red stroke.
            int size = Math.Min(bounds.Width, bounds.Height) / 4;

            using (Pen linePen = new Pen(Color.OrangeRed, 7.0f))
            {
                g.DrawLine(linePen, cc.X - size, cc.Y - size, cc.X + size, cc.Y + size);
                g.DrawLine(linePen, cc.X + size, cc.Y - size, cc.X - size, cc.Y + size);
            }
        }

        private void DrawPlaneTranslationFigure(Graphics g, Rectangle bounds, float tx, float ty)
        {
            Point cc = Mid(bounds);
            int radius = Math.Min(bounds.Width, bounds.Height) / 2;
            // Mark sizes grow with the face in integer steps; with radius 90, locSize is 4,
            // locRing 9 and locRingOfs 19.
            int locSize = 2 + (radius + 20) / 40;
            int cenSize = locSize;
            int locRing = 4 + (radius + 10) / 20;
            int locRingOfs = 4 + (radius + 3) / 6;
            // Offsets are the parameters times half the shorter side; tx 0.5 with radius 90 moves
            // 45 pixels.
            int xx = (int)(tx * radius);
            int yy = (int)(ty * radius);
            // Circle radius is the offset distance, so it widens as the dot moves away from the
            // centre.
            float len = (float)Math.Sqrt(xx * xx + yy * yy);

            // required final drawing performance

            g.SmoothingMode = SmoothingMode.HighSpeed;

            // Horizontal bars stay on the centre row and follow only the x offset; vertical bars
            // stay on the centre column and follow only the y offset.
            using (Pen linePen = new Pen(SymbolHairLineColor, locSize))
            {
                g.DrawLine(linePen,
                    cc.X - locRing + xx - locRingOfs, cc.Y,
                    cc.X - locRing + xx, cc.Y);
                g.DrawLine(linePen,
                    cc.X + locRing + xx + locRingOfs, cc.Y,
                    cc.X + locRing + xx, cc.Y);

                g.DrawLine(linePen,
                    cc.X, cc.Y - locRing + yy - locRingOfs,
                    cc.X, cc.Y - locRing + yy);
                g.DrawLine(linePen,
                    cc.X, cc.Y + locRing + yy + locRingOfs,
                    cc.X, cc.Y + locRing + yy);
            }

            using (Brush fillBrush = new SolidBrush(Color.FromArgb(18, SymbolHairLineColor)))
                g.FillEllipse(fillBrush, cc.X - len, cc.Y - len, len * 2, len * 2);

            g.SmoothingMode = SmoothingMode.AntiAlias;

            using (Pen linePen2 = new Pen(Color.FromArgb(80, SymbolHairLineColor)))
                g.DrawEllipse(linePen2, cc.X - len, cc.Y - len, len * 2, len * 2);

            g.SmoothingMode = SmoothingMode.AntiAlias;

            // Dot drawn last at the full offset so it sits on top of the bars and circle.
            using (Brush fillBrush = new SolidBrush(Color.FromArgb(255, SymbolFillColor)))
                g.FillEllipse(fillBrush, cc.X - cenSize + xx, cc.Y - cenSize + yy, cenSize * 2, cenSize * 2);
        }

        private void DrawGForceFigure(Graphics g, Rectangle bounds, float tx, float ty)
        {
            Point cc = Mid(bounds);
            int radius = Math.Min(bounds.Width, bounds.Height) / 2;
            // Pipe width grows with the face; radius 90 gives 6.
            int pipeWidth = 3 + (radius + 16) / 32;
            int cenSize = pipeWidth;
            int locSize = pipeWidth * 2;
            int xx = (int)(tx * radius);
            int yy = (int)(ty * radius);

            // required final drawing performance

            g.SmoothingMode = SmoothingMode.HighSpeed;

            using (Pen linePen = new Pen(SymbolHairLineColor, pipeWidth))
            {
                // A zero offset on an axis draws no pipe for that axis.
                if (xx != 0) g.DrawLine(linePen, cc.X, cc.Y, cc.X + xx, cc.Y);
                if (yy != 0) g.DrawLine(linePen, cc.X, cc.Y, cc.X, cc.Y + yy);
            }

            g.SmoothingMode = SmoothingMode.AntiAlias;

            using (Brush fillBrush = new SolidBrush(Color.FromArgb(255, SymbolFillColor)))
            {
                int xp = cc.X + xx;
                int yp = cc.Y + yy;

                Point[] pts = null;

                // An arrowhead appears only once the pipe is longer than twice its width; with
                // radius 90 that means |tx| above about 0.133. The head is locSize tall and
                // cenSize deep, pointing outward.
                if (xx > pipeWidth * 2) pts = new Point[]
                {
                    new Point(xp, cc.Y - locSize/2),
                    new Point(xp + cenSize, cc.Y),
                    new Point(xp, cc.Y + locSize/2),
                    new Point(xp, cc.Y - locSize/2),
                };
                else if (xx < -pipeWidth * 2) pts = new Point[]
                {
                    new Point(xp, cc.Y - locSize/2),
                    new Point(xp - cenSize, cc.Y),
                    new Point(xp, cc.Y + locSize/2),
                    new Point(xp, cc.Y - locSize/2),
                };

                if (pts != null)
                {
                    g.FillPolygon(fillBrush, pts);
                }

                pts = null;

                // Same rule for the vertical pipe, with the head pointing up or down.
                if (yy > pipeWidth * 2) pts = new Point[]
                {
                    new Point(cc.X - locSize/2, yp),
                    new Point(cc.X, yp + cenSize),
                    new Point(cc.X + locSize/2, yp),
                    new Point(cc.X - locSize/2, yp),
                };
                else if (yy < -pipeWidth * 2) pts = new Point[]
                {
                    new Point(cc.X - locSize/2, yp),
                    new Point(cc.X, yp - cenSize),
                    new Point(cc.X + locSize/2, yp),
                    new Point(cc.X - locSize/2, yp),
                };


                if( pts != null )
                {
                    g.FillPolygon(fillBrush, pts);
                }
            }
        }


        #endregion
    }
}
