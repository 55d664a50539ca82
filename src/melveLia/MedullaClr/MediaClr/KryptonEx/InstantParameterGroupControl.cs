/*
 * Stacks child controls top to bottom without wrapping, stretches each to the panel's width, and
 * acts as one keyframe element for the children that are keyframe elements. BeginInit creates a
 * private CManager, and each child added after it is registered with that manager; children added
 * before BeginInit are passed a null manager. The CManager counts state touches and passes each
 * one on to the manager registered on the panel, so a change in any child reaches it. Neutralized
 * combines the children's tri-state values and Reset is passed on to each child.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using melveLia.pSystemClr;

namespace melveLia.MedullaClr.MediaClr.KryptonEx {
  public class InstantParameterGroupControl : FlowLayoutPanel, ISupportInitialize, IInstantKeyframeElement {
    private IContainer components;

    /// <summary>
    /// PrvDispose drops both manager links before the components and the base class are disposed.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing)
        PrvDispose();
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      SuspendLayout();
      Name = "InstantParameterGroupControl";
      Margin = new Padding(0);
      AutoSize = true;
      ResumeLayout(false);
    }




    /// <summary>
    /// False only between BeginInit and EndInit.
    /// </summary>
    private bool Initialized = true;


    /// <summary>
    /// Guards OnLayout against reentry: while it is nonzero, the layouts caused by resizing
    /// children or by setting AutoScrollMinSize go straight to the base class.
    /// </summary>
    private int DisableLayoutCount = 0;

    private CManager Manager;

    public InstantParameterGroupControl() {
      InitializeComponent();
      FlowDirection = FlowDirection.TopDown;
      WrapContents = false;
    }

    private void PrvDispose() {
      Manager = null;
      RegisteredManager = null;
    }



    /// <summary>
    /// Builds a new CManager with no CoManager, so a manager registered earlier is not linked to
    /// it. Registering the same manager again does nothing, because the setter skips values that
    /// are equal.
    /// </summary>
    public void BeginInit() {
      Initialized = false;
      Manager = new CManager();
    }

    public void EndInit() {
      Initialized = true;
    }

    [DefaultValue(typeof(Padding), "0,0,0,0")]
    [Browsable(true)]
    public new Padding Margin {
      get { return base.Margin; }
      set { base.Margin = value; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new Size Size {
      get { return base.Size; }
      set { base.Size = value; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public new Size MinimumSize {
      get { return base.MinimumSize; }
      set { base.MinimumSize = value; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new Size MaximumSize {
      get { return base.MaximumSize; }
      set { base.MaximumSize = value; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public new bool WrapContents {
      get { return base.WrapContents; }
      set { base.WrapContents = value; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new FlowDirection FlowDirection {
      get { return base.FlowDirection; }
      set { base.FlowDirection = value; }
    }

    private IInstantManager mRegisteredManager;
    private IInstantManager RegisteredManager {
      [System.Diagnostics.DebuggerStepThrough]
      get { return mRegisteredManager; }
      // Only a changed value is passed on, by setting it as the CManager's CoManager.
      set {
        if (mRegisteredManager != value) {
          mRegisteredManager = value;
          if (Manager != null)
            Manager.CoManager = value;
        }
      }
    }

    [Browsable(false)]
    public TripleBoolean Neutralized {
      [System.Diagnostics.DebuggerStepThrough]
      get {
        // Null children are skipped, the first other value is kept while later ones match, and any
        // disagreement gives True, which then sticks. Example: False, Null, False gives False;
        // False, True gives True; all Null gives Null.
        TripleBoolean ret = TripleBoolean.Null;
        foreach (Control ctl in Controls) {
          if (ctl is IInstantKeyframeElement) {
            TripleBoolean t = ((IInstantKeyframeElement)ctl).Neutralized;
            if (t != TripleBoolean.Null && ret != TripleBoolean.True) {
              if (ret == t || ret == TripleBoolean.Null)
                ret = t;
              else
                ret = TripleBoolean.True;
            }
          }
        }
        return ret;
      }
    }

    public void Reset() {
      foreach (Control ctl in Controls) {
        IInstantKeyframeElement instCtl = ctl as IInstantKeyframeElement;
        if (instCtl != null)
          instCtl.Reset();
      }
    }

    public void Register(IInstantManager manager) {
      RegisteredManager = manager;
    }

    /// <summary>
    /// Clears the registered manager whatever argument is passed.
    /// </summary>
    public void Unregister(IInstantManager manager) {
      RegisteredManager = null;
    }

    /// <summary>
    /// Fixes each child's width at the display width minus the child's horizontal margin:
    /// MinimumSize.Width is pinned and MaximumSize is cleared. Returns true if any child's minimum
    /// width had to change. Example: display width 300 and margins of 3 on each side give 294.
    /// </summary>
    private bool SizeChilds() {
      bool sizeChanged = false;
      // The display area leaves out a shown scrollbar (Mono's client area holds it).
      Size clientSize = DisplayRectangle.Size;
      clientSize.Height = 0;

      // When the scroll extent is taller than the panel, the width shrinks by 8, so 300 becomes
      // 292.
      if (AutoScroll) {
        Size autoScrollSize = AutoScrollMinSize;
        if (autoScrollSize.Height > Height)
          clientSize.Width -= 8;
      }

      int width;
      foreach (Control ctl in Controls) {
        width = clientSize.Width - ctl.Margin.Horizontal;
        Size size = ctl.MinimumSize;
        if (size.Width != width) {
          sizeChanged = true;

          ctl.MinimumSize = new Size(width, ctl.MinimumSize.Height);
          ctl.MaximumSize = new Size(0, 0);
          ctl.Size = new Size(width, ctl.Size.Height);
          // AutoSize is turned off on UserControl children other than header controls, so the set
          // width is not recomputed.
          if (ctl is UserControl && !(ctl is InstantParameterHeaderControl))
            ((UserControl)ctl).AutoSize = false;
        }
      }
      return sizeChanged;
    }

    protected override void OnLayout(LayoutEventArgs levent) {
      if (DisableLayoutCount == 0 && !DesignMode && !Medulla.IsInDesigner) {
        DisableLayoutCount++;
        // For a single child, a scroll extent taller than that child is cut back to the child's
        // height.
        if (levent.AffectedProperty == "PreferredSize" && AutoScroll && Controls.Count == 1) {
          if (AutoScrollMinSize.Height > Controls[0].Height) {
            AutoScrollMinSize = new Size(0, Controls[0].Height);
          }
        }

        // Children are sized before the base layout so the flow places them at their final width.
        // They are sized again afterwards because the new scroll extent can change the width used.
        if (levent.AffectedProperty == "Bounds" || levent.AffectedProperty == "PreferredSize" || levent.AffectedProperty == "Visible") {
          SizeChilds();
          base.OnLayout(levent);
          if (AutoScroll) {
            // Mono leaves docked children out of the scroll area, so it is held at their extent.
            int bottom = 0;
            foreach (Control ctl in Controls)
              if (ctl.Visible)
                bottom = System.Math.Max(bottom, ctl.Bottom + ctl.Margin.Bottom - AutoScrollPosition.Y);
            AutoScrollMinSize = new Size(0, bottom);
          }
          SizeChilds();
        }
        DisableLayoutCount--;
      }
      base.OnLayout(levent);
    }

    /// <summary>
    /// Children are docked and have their size limits cleared before they are registered;
    /// SizeChilds sets their width later.
    /// </summary>
    protected override void OnControlAdded(ControlEventArgs e) {
      e.Control.Dock = DockStyle.Fill;
      e.Control.MinimumSize = Size.Empty;
      e.Control.MaximumSize = Size.Empty;
      if (e.Control is IInstantKeyframeElement)
        ((IInstantKeyframeElement)e.Control).Register(Manager);
      base.OnControlAdded(e);
    }

    protected override void OnControlRemoved(ControlEventArgs e) {
      base.OnControlRemoved(e);
      if (Manager != null && e.Control is IInstantKeyframeElement) {
        ((IInstantKeyframeElement)e.Control).Unregister(Manager);
      }
    }




    /// <summary>
    /// Counts TouchState calls from the children and passes each one on to the panel's registered
    /// manager, when there is one.
    /// </summary>
    private class CManager : IInstantManager {
      private uint mModifyCount = 0;
      public uint ModifyCount {
        get { return mModifyCount; }
      }

      public void TouchState() {
        mModifyCount++;
        if (CoManager != null)
          CoManager.TouchState();
      }


      public IInstantManager CoManager;
    }
  }
}
