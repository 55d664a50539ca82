/*
 * Shows a fixed two-level tree of checkable nodes and maps each leaf, plus the childless top
 * nodes, to a Mercalli filter parameter ID stored as a bool in a value-set COM object. Setup fills
 * the checkboxes from Filter, creating an empty set when none is given, then derives the parent
 * and All-box states; Apply writes every mapped node back into Filter. DisableNotityCount is a
 * shared re-entrancy counter: code that changes checks raises it so the resulting AfterCheck
 * events skip the cascade. When the user checks a node, its state spreads to its children, parents
 * become checked if any child is, and the All box shows checked, unchecked or indeterminate.
 */
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr.Service;
using ComponentFactory.Krypton.Toolkit;
using System;
using System.Drawing;
using System.Windows.Forms;


namespace ProdrenalinApplication
{
  public class PresetFilterPropPage : System.Windows.Forms.UserControl, System.ComponentModel.ISupportInitialize, IPropertryPage
  {
    /// <summary>
    /// Nesting counter: the AfterCheck and All-box handlers act only while it is zero, so checks
    /// set by code do not cascade again; each increment here is paired with a decrement.
    /// </summary>
    private int DisableNotityCount = 0;
    /// <summary>
    /// Set to false between BeginInit and EndInit; while false, the tree and All-box handlers do
    /// nothing.
    /// </summary>
    private bool Initialized = true;
    /// <summary>
    /// Filter IDs that start unchecked when Filter holds no value for them; any other mapped ID
    /// without a value starts checked.
    /// </summary>
    private Guid[] DefaultUncheckedIDs;

    /// <summary>
    /// Value set holding one bool per filter ID; Setup creates an empty one if this is null, and
    /// Apply writes into it.
    /// </summary>
    public ComObject Filter = null;

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TreeView treeView;
    private KryptonCheckBox allCheckBox;
    private KryptonBorderEdge kryptonBorderEdge1;

    /// <summary>
    /// Links one tree node to the filter parameter ID that its checked state stands for.
    /// </summary>
    private class Item
    {
      public Guid Filter;
      public TreeNode Node;
    }
    /// <summary>
    /// Only nodes listed here are read from and written to Filter; group nodes that have children
    /// are not listed, and their state is derived from their children.
    /// </summary>
    private System.Collections.Generic.List<Item> Items
      = new System.Collections.Generic.List<Item>();

    public PresetFilterPropPage()
    {
      InitializeComponent();

      // Must follow InitializeComponent, because it adds nodes to treeView, which that call
      // creates.
      CreateNodes();
      // Replaces the literal "All" set by InitializeComponent with the localized text.
      allCheckBox.Values.Text = Localize.Standard_All_D8EA5B65003B44BD971652C20725D398;
    }

    private void PrvDispose()
    {
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
        PrvDispose();
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.treeView = new System.Windows.Forms.TreeView();
      this.allCheckBox = new KryptonCheckBox();
      this.kryptonBorderEdge1 = new KryptonBorderEdge();
      this.SuspendLayout();
      // 
      // treeView
      // 
      this.treeView.BackColor = Color.FromArgb(113, 113, 113);
      this.treeView.BorderStyle = BorderStyle.None;
      this.treeView.CheckBoxes = true;
      this.treeView.Dock = DockStyle.Fill;
      this.treeView.ForeColor = Color.Gainsboro;
      this.treeView.FullRowSelect = true;
      this.treeView.ItemHeight = 18;
      this.treeView.Location = new Point(0, 0);
      this.treeView.Name = "treeView";
      this.treeView.ShowPlusMinus = false;
      this.treeView.Size = new Size(251, 319);
      this.treeView.TabIndex = 0;
      this.treeView.AfterCheck += new TreeViewEventHandler(this.treeView_AfterCheck);
      this.treeView.BeforeCollapse += new TreeViewCancelEventHandler(this.treeView_BeforeCollapse);
      this.treeView.AfterSelect += new TreeViewEventHandler(this.treeView_AfterSelect);
      this.treeView.Click += new EventHandler(this.treeView_Click);
      // 
      // allCheckBox
      // 
      this.allCheckBox.Dock = DockStyle.Bottom;
      this.allCheckBox.LabelStyle = LabelStyle.NormalPanel;
      this.allCheckBox.Location = new Point(0, 319);
      this.allCheckBox.Name = "allCheckBox";
      this.allCheckBox.Size = new Size(251, 19);
      this.allCheckBox.TabIndex = 1;
      this.allCheckBox.Values.Text = "All";
      this.allCheckBox.Click += new EventHandler(this.allCheckBox_Click);
      // 
      // kryptonBorderEdge1
      // 
      this.kryptonBorderEdge1.Dock = DockStyle.Bottom;
      this.kryptonBorderEdge1.Location = new Point(0, 318);
      this.kryptonBorderEdge1.Name = "kryptonBorderEdge1";
      this.kryptonBorderEdge1.Size = new Size(251, 1);
      this.kryptonBorderEdge1.Text = "kryptonBorderEdge1";
      // 
      // PresetFilterPropPage
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.AutoSize = true;
      this.BackColor = Color.FromArgb(113, 113, 113);
      this.Controls.Add(this.kryptonBorderEdge1);
      this.Controls.Add(this.treeView);
      this.Controls.Add(this.allCheckBox);
      this.MinimumSize = new Size(250, 300);
      this.Name = "PresetFilterPropPage";
      this.Size = new Size(251, 338);
      this.Load += new EventHandler(this.PresetFilterPropPage_Load);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    public void BeginInit()
    {
      this.Initialized = false;
    }
    public void EndInit()
    {
      this.Initialized = true;
    }

    private void AddItem(TreeNode node, Guid filter)
    {
      Item item = new Item();
      item.Node = node;
      item.Filter = filter;
      Items.Add(item);
    }

    private void CreateNodes()
    {
      // Nodes are built without text and labelled in the SetText region below; the child indices
      // used there and in AddItem must match, e.g. Nodes[0] is white balance and Nodes[1] is basic
      // colors.
      var colorNode = new TreeNode("") { Nodes = { new TreeNode(), new TreeNode(), new TreeNode(), new TreeNode(), new TreeNode(), new TreeNode(), }, };
      var enhancerNode = new TreeNode("") { Nodes = { new TreeNode(), new TreeNode(), }, };
      var locationNode = new TreeNode();
      var vignetteNode = new TreeNode();
      var spotlightNode = new TreeNode("") { Nodes = { new TreeNode(), new TreeNode(), new TreeNode(), }, };
      var opticsNode = new TreeNode("") { Nodes = { new TreeNode(), new TreeNode(), }, };
      var cameraNode = new TreeNode("") { Nodes = { new TreeNode(), new TreeNode(), }, };

      // Display order puts the enhancer group before the color group, unlike the order the
      // variables are declared in.
      this.treeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] { enhancerNode, colorNode, locationNode, vignetteNode, spotlightNode, opticsNode, cameraNode, });
      this.DefaultUncheckedIDs = new Guid[] { MercalliParam.ParameterFilter_ColorEnhancer, MercalliParam.ParameterFilter_WhiteBalance, MercalliParam.ParameterFilter_ColorNoise, MercalliParam.ParameterFilter_CameraSourceIntrinsic, MercalliParam.ParameterFilter_CameraTargetIntrinsic, MercalliParam.ParameterFilter_CameraSmooth, MercalliParam.ParameterFilter_Rollingshutter };
      AddItem(colorNode.Nodes[1], MercalliParam.ParameterFilter_ColorBasic);
      AddItem(enhancerNode.Nodes[0], MercalliParam.ParameterFilter_ColorEnhancer);
      AddItem(colorNode.Nodes[0], MercalliParam.ParameterFilter_WhiteBalance);
      AddItem(colorNode.Nodes[2], MercalliParam.ParameterFilter_ColorTune);
      AddItem(colorNode.Nodes[3], MercalliParam.ParameterFilter_ColorToneCurve);
      AddItem(colorNode.Nodes[4], MercalliParam.ParameterFilter_ColorSplitToning);
      AddItem(colorNode.Nodes[5], MercalliParam.ParameterFilter_ColorChannel);
      AddItem(enhancerNode.Nodes[1], MercalliParam.ParameterFilter_ColorNoise);
      AddItem(locationNode, MercalliParam.ParameterFilter_Location);
      AddItem(vignetteNode, MercalliParam.ParameterFilter_Vignette);
      AddItem(spotlightNode.Nodes[0], MercalliParam.ParameterFilter_SpotlightBasic);
      AddItem(spotlightNode.Nodes[1], MercalliParam.ParameterFilter_SpotlightLocation);
      AddItem(spotlightNode.Nodes[2], MercalliParam.ParameterFilter_SpotlightTint);
      AddItem(opticsNode.Nodes[0], MercalliParam.ParameterFilter_CameraSourceIntrinsic);
      AddItem(opticsNode.Nodes[1], MercalliParam.ParameterFilter_CameraTargetIntrinsic);
      AddItem(cameraNode.Nodes[0], MercalliParam.ParameterFilter_CameraSmooth);
      AddItem(cameraNode.Nodes[1], MercalliParam.ParameterFilter_Rollingshutter);

      #region SetText

      enhancerNode.Text = Localize.ParamTitle_Enhancer_45D24A5D5E9545E3BEDA75E3742152DC;
      colorNode.Text = Localize.ParamTitle_Color_54C504824DCE441AA9B90A0411635189;
      colorNode.Nodes[0].Text = Localize.Param_WhiteBalance_4953A976CD22459E9444D0ADB3A3448B;
      enhancerNode.Nodes[0].Text = Localize.ParamTitle_ColorEnhancers_009E42B3C324426FBD581F0FBE4F558E;
      colorNode.Nodes[1].Text = Localize.ParamTitle_BasicColors_B3DAEEB6B1DC44E1A934421BF700E321;
      colorNode.Nodes[2].Text = Localize.ParamTitle_Tune_F230B12685B544B39BF616E60FC12330;
      colorNode.Nodes[3].Text = Localize.ParamTitle_ToneCurve_7AB31A4B6FB44F97A9C1A0BAEF860015;
      colorNode.Nodes[4].Text = Localize.ParamTitle_SplitToning_BE2F651EF18844A6B626C6C2054308F5;
      colorNode.Nodes[5].Text = Localize.ParamTitle_Channel_F8ECAB6E71194D9DA96FBBEC5575E0D9;
      enhancerNode.Nodes[1].Text = Localize.ParamTitle_DenoiseSharpen_2F16B44324904222A77DFE1608522782;
      locationNode.Text = Localize.ParamTitle_Layout_9871325A666B4BAF8EB6763D57808FF1;
      vignetteNode.Text = Localize.ParamTitle_Vignette_4433389B16CC4B21B1DED4EA9E3130A8;
      spotlightNode.Text = Localize.ParamTitle_Spotlight_82D829E9F92D475C82EA9EDB301D2FBB;
      spotlightNode.Nodes[0].Text = Localize.ParamTitle_BasicValues_15C34ABBEA1F4B63845AD08933459618;
      spotlightNode.Nodes[1].Text = Localize.ParamTitle_Location_0E0893D5CEFA4B7DBA542F33E1E5B4FE;
      spotlightNode.Nodes[2].Text = Localize.ParamTitle_Tint_24FDA80BF8C04835B450C4456D874896;
      opticsNode.Text = Localize.ParamTitle_Optics_4C1049EB1418450FB01A81410361EF99;
      opticsNode.Nodes[0].Text = Localize.Title_CameraOptics_80E1ECEFA7274D87BE2794FDF458088A;
      opticsNode.Nodes[1].Text = Localize.Title_OutputOptics_FCF9E2DA6811405CBBB2509203064E3D;
      cameraNode.Text = Localize.Title_Camera_5F4B0E615D534247AF8F851E7FB61B70;
      cameraNode.Nodes[0].Text = Localize.Title_Stabilization_7B0B18D5AE2B48BE8AE916A6E78CED7E;
      cameraNode.Nodes[1].Text = Localize.Standard_RollingShutterCompenstation_171D851B1CD44D7FA5CF7F5EAAC1FE4B;
      #endregion
    }

    #region IPropertryPage implementation

    /// <summary>
    /// Always reports modified and never undoable, and Undo does nothing, so changes reach Filter
    /// only through Apply.
    /// </summary>
    public bool Modified { get { return true; } }
    public bool UndoAble { get { return false; } }
    public void Setup()
    {
      // The try/finally lowers the counter even if reading Filter throws. Leaf states must be set
      // before UpdateNodeCheckedState derives the parent states, and both before the All box is
      // computed.
      try
      {
        DisableNotityCount++;
        if (Filter == null)
        {
          Filter = CreateDefaultFilter();
        }
        UpdateNodesByFilter();
        UpdateNodeCheckedState();

        UpdateAllCheckBoxState();
      }
      finally
      {
        DisableNotityCount--;
      }
    }
    public void Undo()
    {
    }
    public void Apply()
    {
      UpdateFilterFromNodes();
    }
    #endregion

    /// <summary>
    /// Sets every node in the collection and all of its descendants, at any depth, to the same
    /// state.
    /// </summary>
    private void CheckAll(TreeNodeCollection col, bool set)
    {
      foreach (TreeNode node in col)
      {
        node.Checked = set;
        CheckAll(node.Nodes, set);
      }
    }

    private void CheckAll(bool set)
    {
      // Raised so the AfterCheck event fired for each node does not start its own cascade; the All
      // box itself is not recomputed here.
      DisableNotityCount++;
      CheckAll(treeView.Nodes, set);
      DisableNotityCount--;
    }
    /// <summary>
    /// Counts nodes and checked nodes over all descendants. Example: the color group's six children
    /// with two checked give countNodes 6 and countCheckedNodes 2.
    /// </summary>
    private void GetSubNodeCounts(TreeNodeCollection col, out int countNodes, out int countCheckedNodes)
    {
      int nodeCount = 0;
      int nodeCheckCount = 0;
      foreach (TreeNode node in col)
      {
        nodeCount++;
        if (node.Checked)
        {
          nodeCheckCount++;
        }
        GetSubNodeCounts(node.Nodes, out int cnt, out int cntChk);

        nodeCount += cnt;
        nodeCheckCount += cntChk;
      }
      countNodes = nodeCount;
      countCheckedNodes = nodeCheckCount;
    }
    /// <summary>
    /// A node with children becomes checked if any descendant is checked; a childless node is left
    /// as it is.
    /// </summary>
    private void UpdateNodeCheckedState(TreeNode node)
    {
      if (node.Nodes.Count > 0)
      {
        GetSubNodeCounts(node.Nodes, out int cnt, out int cntChk);
        node.Checked = (cntChk > 0);
      }
    }

    /// <summary>
    /// Visits only top-level nodes, which covers the whole tree because it is two levels deep.
    /// </summary>
    private void UpdateNodeCheckedState()
    {
      foreach (TreeNode node in this.treeView.Nodes)
      {
        UpdateNodeCheckedState(node);
      }
    }

    /// <summary>
    /// Counts every node in the tree, parents included: 7 top nodes and 15 children give 22. All 22
    /// checked gives Checked, none gives Unchecked, and anything in between gives Indeterminate.
    /// </summary>
    private void UpdateAllCheckBoxState()
    {
      GetSubNodeCounts(treeView.Nodes, out int cnt, out int cntChk);
      if (cnt == cntChk)
      {
        this.allCheckBox.CheckState = CheckState.Checked;
      }
      else
      if (cntChk == 0)
      {
        this.allCheckBox.CheckState = CheckState.Unchecked;
      }
      else
      {
        this.allCheckBox.CheckState = CheckState.Indeterminate;
      }
    }

    /// <summary>
    /// Starts with no values, so every mapped node falls back to the default rule in
    /// UpdateNodesByFilter.
    /// </summary>
    private ComObject CreateDefaultFilter()
    {
      ValueSetObject values = new ValueSetObject();
      values.Create();
      return values.ToComObject();
    }

    private void UpdateNodesByFilter()
    {
      using (ValueSetObject values = new ValueSetObject(Filter))
      {
        foreach (Item item in Items)
        {
          // If Filter has no value for the ID, the node is checked unless the ID is in
          // DefaultUncheckedIDs; in that case its current state is kept, and a new node starts
          // unchecked.
          if (!values.ContainsBool(item.Filter))
          {
            if (Array.IndexOf(DefaultUncheckedIDs, item.Filter) < 0)
            {
              item.Node.Checked = true;
            }
          }
          else
          {
            item.Node.Checked = values.GetBool(item.Filter);
          }
        }
      }
    }
    /// <summary>
    /// Writes every mapped item, so after Apply, Filter holds an explicit value for all 17 IDs,
    /// including those that were missing before.
    /// </summary>
    private void UpdateFilterFromNodes()
    {
      using (ValueSetObject values = new ValueSetObject(Filter))
      {
        foreach (Item item in Items)
        {
          values.SetBool(item.Filter, item.Node.Checked);
        }
      }
    }

    private void PresetFilterPropPage_Load(object sender, EventArgs e)
    {
      if (!DesignMode)
      {
        // Together with ShowPlusMinus off and BeforeCollapse cancelling, this keeps the tree fully
        // expanded.
        treeView.ExpandAll();
      }
    }

    /// <summary>
    /// Children are set from the clicked node first, then parent states are recomputed. Example:
    /// unchecking the color group unchecks its six children; checking one spotlight child then
    /// checks the spotlight group. The raised counter makes the nested AfterCheck events return
    /// early.
    /// </summary>
    private void treeView_AfterCheck(object sender, TreeViewEventArgs e)
    {
      if (Initialized)
      {
        if (DisableNotityCount == 0)
        {
          if (!DesignMode)
          {
            DisableNotityCount++;
            treeView.SelectedNode = e.Node;
            CheckAll(e.Node.Nodes, e.Node.Checked);
            UpdateNodeCheckedState();

            UpdateAllCheckBoxState();
            DisableNotityCount--;
          }
        }
      }
    }

    private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
    {
    }

    private void treeView_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Applies the box's Checked value to every node in the tree.
    /// </summary>
    private void allCheckBox_Click(object sender, EventArgs e)
    {
      if (Initialized)
      {
        if (DisableNotityCount == 0)
        {
          if (!DesignMode)
          {
            CheckAll(allCheckBox.Checked);
          }
        }
      }
    }

    private void treeView_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
    {
      // Cancels every collapse request, so the user cannot fold a group.
      e.Cancel = true;
    }
  }
}
