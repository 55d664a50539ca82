/*
 * A Windows Forms user control stacks a collection of MagnitudeChart items vertically and paints
 * them inside a black rounded rectangle, giving each chart a share of the height in proportion to
 * its LayoutWeight. Inserting, removing, reordering or clearing charts updates each chart's
 * Control back-reference and marks the layout as stale, and size or margin changes do the same.
 * Layout is deferred: the NeedLayouting flag is only acted on in OnPaint. OnPaint lays the charts
 * out, fills the background, paints every chart's background, then every chart, then the border.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using melveLia.pSystemClr.ContainerClr;

namespace melveLia.MercalliUI
{
    public class MagnitudeChartControl : UserControl, ISupportInitialize
    {
        /// <summary>
        /// Charts shown by this control; the handlers wired in the constructor keep each member's
        /// Control pointing here.
        /// </summary>
        private ContainerCollection<MagnitudeChart> mCharts;
        /// <summary>
        /// Set by any change that affects chart bounds and cleared only by LayoutCharts, which runs
        /// from OnPaint.
        /// </summary>
        private bool NeedLayouting;
        /// <summary>
        /// True between BeginInit and EndInit; only RelayoutCharts consults it.
        /// </summary>
        private bool IsInitializing;
        private Padding mChartMargin = new Padding(1);
        private decimal mTimeOffset = 0;

        public MagnitudeChartControl()
        {

            // ResizeRedraw repaints the whole control on every size change, so the deferred layout
            // runs right after a resize.
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            BackColor = Color.Transparent;

            mCharts = new ContainerCollection<MagnitudeChart>();
            mCharts.Clearing += new EventHandler(mCharts_Clearing);
            mCharts.ItemInserted += new ContainerCollectionItemHandler<MagnitudeChart>(mCharts_Inserting);
            mCharts.ItemRemoving += new ContainerCollectionItemHandler<MagnitudeChart>(mCharts_Removing);
            mCharts.Reordered += new EventHandler(mCharts_Reordered);

            InitializeComponent();
        }
        /// <summary>
        /// Handlers are detached before Clear, so clearing here neither runs mCharts_Clearing nor
        /// invalidates a control that is being disposed.
        /// </summary>
        private void PrvDispose()
        {
            mCharts.Clearing -= new EventHandler(mCharts_Clearing);
            mCharts.ItemInserted -= new ContainerCollectionItemHandler<MagnitudeChart>(mCharts_Inserting);
            mCharts.ItemRemoving -= new ContainerCollectionItemHandler<MagnitudeChart>(mCharts_Removing);
            mCharts.Reordered -= new EventHandler(mCharts_Reordered);
            mCharts.Clear();
        }

        void ISupportInitialize.BeginInit()
        {
            IsInitializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            IsInitializing = false;
            // Invalidates unconditionally, so any relayout requested during initialization takes
            // effect on the next paint.
            Invalidate();
        }
        [Category("Behavior")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ContainerCollection<MagnitudeChart> Charts
        {
            get { return mCharts; }
        }
        [Category("Behavior")]
        [DefaultValue(typeof(Padding), "1,1,1,1")]
        public Padding ChartMargin
        {
            get { return mChartMargin; }
            set
            {
                // Assigning an equal margin does nothing; a new margin only marks the layout stale
                // and repaints.
                if (mChartMargin != value)
                {
                    mChartMargin = value;
                    RelayoutCharts();
                }
            }
        }

        [Category("Behavior")]
        [Browsable(true)]
        [DefaultValue(typeof(decimal), "0")]
        public decimal TimeOffset
        {
            get { return mTimeOffset; }
            set
            {
                if (mTimeOffset!=value)
                {
                    mTimeOffset = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// For a 100x50 client area this yields (1, 1, 98, 48).
        /// </summary>
        private Rectangle PrintBounds
        {
            // creates rectangle to fit into client bounds with thickness 1 px to make gap for border line
            get { return new Rectangle(1, 1, ClientRectangle.Width - 2, ClientRectangle.Height - 2); }
        }
        /// <summary>
        /// Only marks the layout stale; the charts' bounds are recomputed on the next paint, not
        /// here.
        /// </summary>
        public void RelayoutCharts()
        {
            NeedLayouting = true;

            if (!IsInitializing)
            {
                Invalidate();
            }
        }
        public void ClearValues()
        {
            foreach (MagnitudeChart chart in Charts)
            {
                chart.ClearValues();
            }
        }

        /// <summary>
        /// Each slot runs from the cumulative weight before a chart to the cumulative weight after
        /// it. For example, take bounds with top 1 and height 48, weights 1 and 3 (sum 4), and a
        /// margin of 1. Chart 0 spans 1 to 13, giving rectangle top 2 and height 10. Chart 1 spans
        /// 13 to 49. Because each bottom is the next chart's top, integer truncation leaves no
        /// gaps, and the last bottom lands on bounds.Bottom.
        /// </summary>
        private void LayoutCharts(Rectangle bounds)
        {
            NeedLayouting = false;

            float LayoutWeightSum = 0;

            foreach (MagnitudeChart chart in Charts)
            {
                LayoutWeightSum += chart.LayoutWeight;
            }

            float runningWeight = 0;
            for (int i = 0; i < Charts.Count; i++)
            {
                int top = (int)(bounds.Top + bounds.Height * runningWeight / LayoutWeightSum);
                runningWeight += Charts[i].LayoutWeight;
                int bottom = (int)(bounds.Top + bounds.Height * runningWeight / LayoutWeightSum);

                Charts[i].Bounds = new Rectangle(
                    bounds.Left + ChartMargin.Left,
                    top + ChartMargin.Top,
                    bounds.Width - ChartMargin.Horizontal,
                    bottom - top - ChartMargin.Vertical
                    );
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // ensure charts are relayouted when size changes
            // we cant use Resize event because it is not invoked when control is minimized or maximized from minimized state
            NeedLayouting = true;
            base.OnSizeChanged(e);
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // nothing drawn here, all we do is in OnPaint
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // The OnPaintBackground override draws nothing, so the base background is painted here
            // at the start of OnPaint instead.
            base.OnPaintBackground(e);

            // determine bounds where border, background and charts are drawn
            Rectangle PrintBounds = this.PrintBounds;

            // Several changes between paints cost a single layout pass, done here with the same
            // bounds used for drawing.
            if (NeedLayouting)
            {
                LayoutCharts(PrintBounds);
            }

            // One path with corner value 6 is shared by the fill and the border and is disposed
            // after the border is drawn.
            using (System.Drawing.Drawing2D.GraphicsPath path = CreateRoundRectanglePath(e.Graphics, PrintBounds, 6))
            {
                DrawBackground(e.Graphics, PrintBounds, path);

                // All chart backgrounds are drawn before any chart content, so no chart's
                // background covers content already drawn by another chart.
                foreach (MagnitudeChart chart in Charts)
                {
                    chart.PaintBackground(e);
                }

                foreach (MagnitudeChart chart in Charts)
                {
                    chart.Paint(e);
                }

                DrawBorder(e.Graphics, PrintBounds, path);
            }
        }
        /// <summary>
        /// AddArc takes radius as the arc's bounding width and height, so each corner is a quarter
        /// circle of diameter radius.
        /// </summary>
        internal System.Drawing.Drawing2D.GraphicsPath CreateRoundRectanglePath(Graphics g, Rectangle bounds, int radius)
        {
            bounds.Width -= 1;
            bounds.Height -= 1;
            // path bounds are shrinked about 1 px to avoid cutting border

            // here is path drawing process as specified in SDK documentation http://msdn.microsoft.com/en-us/library/system.drawing.drawing2d.graphicspath.addarc.aspx
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            path.AddArc(bounds.Left, bounds.Top, radius, radius, 180, 90);	// top left rounded corner
            path.AddLine(bounds.Left + radius, bounds.Top, bounds.Right - radius, bounds.Top);	// upper part
            path.AddArc(bounds.Right - radius, bounds.Top, radius, radius, 270, 90);	// top right rounded corner
            path.AddLine(bounds.Right, bounds.Top + radius, bounds.Right, bounds.Bottom - radius);	// right part
            path.AddArc(bounds.Right - radius, bounds.Bottom - radius, radius, radius, 0, 90);	// bottom right rounded corner
            path.AddLine(bounds.Right - radius, bounds.Bottom, bounds.Left + radius, bounds.Bottom);	// bottom part
            path.AddArc(bounds.Left, bounds.Bottom - radius, radius, radius, 90, 90);	// bottom left rounded corner
            path.AddLine(bounds.Left, bounds.Bottom - radius, bounds.Left, bounds.Top + radius);	// left part
            path.CloseFigure();
            return path;
        }

        private void DrawBackground(Graphics g, Rectangle bounds, System.Drawing.Drawing2D.GraphicsPath p)
        {
            // Fills the rounded path with antialiasing, so the curved corners blend into the
            // transparent surroundings.
            using (Brush brush = new SolidBrush(Color.Black))
            {

                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                g.FillPath(brush, p);
            }
        }

        private void DrawBorder(Graphics g, Rectangle bounds, System.Drawing.Drawing2D.GraphicsPath path)
        {
            // shrink bounds to compensate border line thickness, otherwise right and bottom border lines would be draw partially outside of control
            bounds.Width -= 1;
            bounds.Height -= 1;

            // The 2 px pen is centred on the path, so half its width lies outside it; the 1 px gap
            // left by PrintBounds keeps that half inside the client area.
            using (Pen pen = new Pen(Color.Black, 2))
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                g.DrawPath(pen, path);
            }
        }

        /// <summary>
        /// Order decides each chart's vertical slot, so a reorder needs a fresh layout.
        /// </summary>
        private void mCharts_Reordered(object sender, EventArgs e)
        {
            NeedLayouting = true;
            Invalidate();
        }

        private void mCharts_Removing(object sender, ContainerCollectionItemEventArgs<MagnitudeChart> e)
        {
            // The chart loses its back-reference to this control as it leaves the collection.
            e.Item.Control = null;
            NeedLayouting = true;
            Invalidate();
        }

        private void mCharts_Inserting(object sender, ContainerCollectionItemEventArgs<MagnitudeChart> e)
        {
            e.Item.Control = this;
            NeedLayouting = true;
            Invalidate();
        }
        /// <summary>
        /// Detaches every chart the collection still holds, then requests a relayout and repaint.
        /// </summary>
        private void mCharts_Clearing(object sender, EventArgs e)
        {
            foreach (MagnitudeChart chart in Charts)
            {
                chart.Control = null;
            }
            NeedLayouting = true;
            Invalidate();
        }
        #region Component Designer generated code

        /// <summary>
        /// The components container is created in InitializeComponent, which the constructor calls,
        /// so PrvDispose runs on a normal dispose call.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && (components != null) )
            {
                PrvDispose();
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
