/*
 * Provides a collapsible title bar for a group of parameter controls, drawn as a Krypton header
 * with a collapse arrow button and a reset "X" button. The designer calls BeginInit and EndInit,
 * which create the inner CManager, fix the height and subscribe to Application.Idle. After that,
 * each idle pass refreshes the reset button only when the manager's modify count has changed. The
 * collapse state is stored in the arrow's button type, is loaded on Load from persistent storage
 * or DefaultCollapse, and is shown by hiding or showing CollapseControlA. Reset and neutral state
 * are handed to CollapseControlA when one is set, and otherwise to the ResetParameters and
 * NeutralizeState subscribers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.KryptonEx;
using melveLia.pSystemClr;
using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr;

namespace melveLia.MedullaClr.MediaClr.KryptonEx {
	//-----------------------------------------------------------
	[DefaultProperty("Text")]
	public class InstantParameterHeaderControl : UserControl, ISupportInitialize, IInstantKeyframeElement {

		//-----------------------------------------------------------
		class CManager : IInstantManager {
			/// <summary>
			/// Counts state changes; UpdateState compares this count with LastStateModifyCount to
			/// decide whether the reset button needs refreshing.
			/// </summary>
			private uint mModifyCount = 0;
			/// <summary>
			/// Outer manager set through RegisteredManager, so that each TouchState here also
			/// reaches it.
			/// </summary>
			public IInstantManager CoManager = null;
			public uint ModifyCount {
				get { return(mModifyCount); }
			}
			public void TouchState() {
				++mModifyCount;
				if(CoManager != null)
					CoManager.TouchState();
			}
		}//class CManager
		private System.ComponentModel.IContainer components;
		private ComponentFactory.Krypton.Toolkit.KryptonHeader header;
		private ComponentFactory.Krypton.Toolkit.ButtonSpecAny collapseSpecAny;
		private ComponentFactory.Krypton.Toolkit.ButtonSpecAny resetSpecAny;
		/// <summary>
		/// Starts true and is false only between BeginInit and EndInit; while false, the setters
		/// store their values without refreshing visibility.
		/// </summary>
		bool Initialized = true;
		/// <summary>
		/// Created only in BeginInit; while it is null, UpdateState does nothing.
		/// </summary>
		CManager Manager;
		/// <summary>
		/// Starts at UInt32.MaxValue so that the first UpdateState differs from a fresh count of 0
		/// and refreshes the button.
		/// </summary>
		uint LastStateModifyCount = UInt32.MaxValue;
		public class NeutralizeEventArgs : System.EventArgs {
			public TripleBoolean State;
		}
		public enum ButtonVisible {
			Auto,
			Never,
			Always,
			External
		}
		public InstantParameterHeaderControl() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				PrvDispose();
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		//-----------------------------------------------------------
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.header = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
			this.collapseSpecAny = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
			this.resetSpecAny = new ComponentFactory.Krypton.Toolkit.ButtonSpecAny();
			this.SuspendLayout();
			// 
			// header
			// 
			this.header.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecAny[] {
            this.collapseSpecAny,
            this.resetSpecAny});
			this.header.Dock = System.Windows.Forms.DockStyle.Fill;
			this.header.Location = new System.Drawing.Point(0, 0);
			this.header.Name = "header";
			this.header.Size = new System.Drawing.Size(150, 55);
			this.header.StateCommon.Border.Color1 = System.Drawing.Color.DimGray;
			this.header.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
			this.header.TabIndex = 1;
			this.header.Values.Description = "";
			this.header.Values.Heading = "Text";
			this.header.Values.Image = null;
			this.header.Click += new System.EventHandler(this.header_Click);
			// 
			// collapseSpecAny
			// 
			this.collapseSpecAny.Edge = ComponentFactory.Krypton.Toolkit.PaletteRelativeEdgeAlign.Near;
			this.collapseSpecAny.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
			this.collapseSpecAny.UniqueName = "66F3B3D34B96413E2096F3E3969BBD92";
			this.collapseSpecAny.Click += new System.EventHandler(this.collapseSpecAny_Click);
			// 
			// resetSpecAny
			// 
			this.resetSpecAny.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.FormClose;
			this.resetSpecAny.UniqueName = "BF12F85686DE486327A928E657042906";
			this.resetSpecAny.Click += new System.EventHandler(this.resetSpecAny_Click);
			// 
			// InstantParameterHeaderControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.Controls.Add(this.header);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "InstantParameterHeaderControl";
			this.Size = new System.Drawing.Size(150, 55);
			this.Load += new System.EventHandler(this.InstantParameterHeaderControl_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		//-----------------------------------------------------------
		#region Events
		event EventHandler mResetParameters;
		public event EventHandler ResetParameters {
			// The Synchronized accessors lock on this instance, so subscribing and unsubscribing
			// from several threads cannot lose a handler.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {mResetParameters+=value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {mResetParameters-=value;}
		}
		event EventHandler<NeutralizeEventArgs> mNeutralizeState;
		public event EventHandler<NeutralizeEventArgs> NeutralizeState {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {mNeutralizeState+=value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {mNeutralizeState-=value;}
		}
		/// <summary>
		/// Handlers fill in e.State; if there are no subscribers, State keeps its default value.
		/// </summary>
		public void OnNeutralizeState(NeutralizeEventArgs e) {
			if(mNeutralizeState != null)
				mNeutralizeState(this, e);
		}
		public void OnResetParameters(EventArgs e) {
			if(mResetParameters != null)
				mResetParameters(this, e);
		}
		#endregion
		//-----------------------------------------------------------

		//-----------------------------------------------------------
		#region Variables
		bool mDefaultCollapse = true;
		Guid mEnvCollapsedKey = Guid.Empty;
		bool mPersistentEnv = true;
		#endregion
		//-----------------------------------------------------------
		
		//-----------------------------------------------------------
		#region Properties
		
		[DefaultValue("Text")]
		[Description("Title Text")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.Category("Conf")]
		[Browsable(true)]
		public string Text {
			[System.Diagnostics.DebuggerStepThrough]	
			get { return(header.Values.Heading); }
			set { header.Values.Heading = value; }
		}
				
		[Description("Title Image")]
		[System.ComponentModel.Category("Conf")]
		[DefaultValue(typeof(Image), "null")]
		[Browsable(true)]
		public Image Image {
			[System.Diagnostics.DebuggerStepThrough]	
			get { return(header.Values.Image); }
			set { header.Values.Image = value; }
		}
		
		[Category("Conf")]
		[Description("Controls can collapsed via button")]
		[DefaultValue(true)]
		public bool AllowCollapse {
			[System.Diagnostics.DebuggerStepThrough]	
			get { return(collapseSpecAny.Visible); }
			set { collapseSpecAny.Visible = value; }
		}
				
		[Description("Default of collaps state")]
		[System.ComponentModel.Category("Conf")]
		[DefaultValue(true)]
		public bool DefaultCollapse {
			[System.Diagnostics.DebuggerStepThrough]	
			get { return(mDefaultCollapse); }
			set { mDefaultCollapse = value; }
		}

		[System.ComponentModel.Category("Conf")]
		[DefaultValue(false)]
		[Browsable(false)]
		[Description("Current Collapse state")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Collapsed {
			[System.Diagnostics.DebuggerStepThrough]	
			get { return(collapseSpecAny.Type != PaletteButtonSpecStyle.ArrowUp); }
			set {
				PaletteButtonSpecStyle t = (value ? PaletteButtonSpecStyle.ArrowDown : PaletteButtonSpecStyle.ArrowUp);
				// Acts only on a real change, so setting the same value again does not touch
				// CollapseControlA.
				if(collapseSpecAny.Type != t) {
					collapseSpecAny.Type = t;
					if(Initialized && !DesignMode)
						UpdateCollapseControls();
				}
			}
		}
		
		[Description("Key to save/load the Collapse state")]
		[Category("Conf")]
		public Guid EnvCollapsedKey {
			get {
				if(mEnvCollapsedKey == Guid.Empty)
					return(Guid.NewGuid());
				return(mEnvCollapsedKey);
			}
			[System.Diagnostics.DebuggerStepThrough]	
			set { mEnvCollapsedKey = value; }
		}
				
		[Description("Should the Collapse-state be persistent")]
		[DefaultValue(true)]
		[Category("Conf")]
		public bool PersistentEnv {
			[System.Diagnostics.DebuggerStepThrough]	
			get { return(mPersistentEnv); }
			set { mPersistentEnv = value; }
		}
		
		[DefaultValue(true)]
		[Category("Conf")]
		public bool MainHeader {
			[System.Diagnostics.DebuggerStepThrough]	
			get { return(header.HeaderStyle == HeaderStyle.Primary); }
			set { header.HeaderStyle = value ? HeaderStyle.Primary : HeaderStyle.Secondary; }
		}
		
		[Category("Conf")]
		public Color BackColor {
			[System.Diagnostics.DebuggerStepThrough]	
			get { return(header.StateCommon.Back.Color1); }
			set { header.StateCommon.Back.Color1 = value; }
		}
		public void ResetBackColor() {
			header.StateCommon.Back.Color1 = DefaultBackColor;
		}
		/// <summary>
		/// The designer finds this method and ResetBackColor by name, so only a colour that differs
		/// from the palette default is written to designer code.
		/// </summary>
		bool ShouldSerializeBackColor() {
			return(header.StateCommon.Back.Color1 != DefaultBackColor);
		}
		Color DefaultBackColor {
			// The default is taken from the current palette's ButtonForm background in the Normal
			// state, so it follows palette changes.
			get { return(header.Palette.GetBackColor1(PaletteBackStyle.ButtonForm, PaletteState.Normal)); }
		}

		ButtonVisible mResetButtonVisible = ButtonVisible.Auto;
		[Category("Conf")]
		[Description("Visibility of the little X-Button")]
		[DefaultValue(typeof(ButtonVisible), "Auto")]
		public ButtonVisible ResetButtonVisible {
			[System.Diagnostics.DebuggerStepThrough]	
			get { return(mResetButtonVisible); }
			set {
				if(mResetButtonVisible != value) {
					mResetButtonVisible = value;
					if(Initialized)
						UpdateState();
				}
			}
		}

		private InstantParameterGroupControl mCollapseControlA = null;
		[Category("Controls")]
		[DefaultValue(typeof(InstantParameterGroupControl), "null")]
		[Description("Control to hide/show via Collapse")]
		public InstantParameterGroupControl CollapseControlA {
			[System.Diagnostics.DebuggerStepThrough]	
			get { return(mCollapseControlA); }
			set {
				// Outside initialization the new control's visibility is brought in line with
				// Collapsed at once; inside it, EndInit does that later.
				if(mCollapseControlA != value) {
					mCollapseControlA = value;
					if(Initialized && !DesignMode)
						UpdateCollapseControls();
				}
			}
		}

		public Size PreferredSize {
			[System.Diagnostics.DebuggerStepThrough]	
			get { return(header.PreferredSize); }
		}

		[DefaultValue(typeof(Padding), "0,0,0,0")]
		[Browsable(true)]
		public new Padding Margin {
			get { return(base.Margin); }
			set { base.Margin = value; }
		}
		[Browsable(true)]
		[DefaultValue(true)]
		public new bool AutoSize {
			get { return(base.AutoSize); }
			set { base.AutoSize = value; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Size Size {
			get { return(base.Size); }
			set { base.Size = value; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public new Size MinimumSize {
			get { return(base.MinimumSize); }
			set { base.MinimumSize = value; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public new Size MaximumSize {
			get { return(base.MaximumSize); }
			set { base.MaximumSize = value; }
		}
		
		IInstantManager mRegisteredManager = null;
		IInstantManager RegisteredManager {
			[System.Diagnostics.DebuggerStepThrough]	
			get { return(mRegisteredManager); }
			set {
				if(mRegisteredManager != value) {
					// Moves the CollapseControlA registration from the old manager to the new one
					// and chains Manager to it, so touches inside the group reach both managers.
					if(mRegisteredManager != null && CollapseControlA != null)
						CollapseControlA.Unregister(mRegisteredManager);
					mRegisteredManager = value;
					if(Manager != null)
						Manager.CoManager = value;
					if(mRegisteredManager != null && CollapseControlA != null)
						CollapseControlA.Register(mRegisteredManager);
				}
			}
		}
		[Browsable(false)]
		public TripleBoolean Neutralized {
			[System.Diagnostics.DebuggerStepThrough]	
			get {
				// The group control's answer wins; without it, NeutralizeState subscribers decide,
				// and with neither the result is False.
				if(CollapseControlA != null)
					return(((IInstantKeyframeElement)CollapseControlA).Neutralized);
				else if(mNeutralizeState != null) {
					NeutralizeEventArgs e = new NeutralizeEventArgs();
					OnNeutralizeState(e);
					return(e.State);
				}
				else
					return(TripleBoolean.False);
			}
		}
		#endregion
		//-----------------------------------------------------------

		public void BeginInit() {
			Initialized = false;
			// A fresh manager per initialization pass; EndInit registers it with CollapseControlA.
			Manager = new CManager();
		}
		public void EndInit() {
			// Runtime-only setup: the height is fixed, the control starts expanded, the group is
			// registered, and idle polling begins.
			if(!DesignMode && !Medulla.IsInDesigner) {
				ReplaceAutoSize();
				Collapsed = false;
				UpdateCollapseControls();
				UpdateState();
				if(CollapseControlA != null)
					CollapseControlA.Register(Manager);
				Application.Idle += new EventHandler(Application_Idle);
			}
			Initialized = true;
		}
		
		//-----------------------------------------------------------
		#region Public Function
		public void Reset() {
			try {
				if(CollapseControlA != null)
					CollapseControlA.Reset();
				// The button state is refreshed with force only when external handlers ran,
				// because they may have changed what Neutralized reports without touching the
				// manager.
				if(mResetParameters != null) {
					OnResetParameters(EventArgs.Empty);
					UpdateState(true);
				}
			}
			catch(Exception e) {
				Medulla.VerboseException(e);
			}
		}
		public void Register(IInstantManager manager) {
			RegisteredManager = manager;
		}
		public void Unregister(IInstantManager manager) {
			RegisteredManager = null;
		}
		
		public void Touch() {
			// Makes LastStateModifyCount differ from the manager's count, so the next idle pass
			// refreshes the button. Example: count 7, last 7 → last 6 → refresh.
			--LastStateModifyCount;
		}
		#endregion
		//-----------------------------------------------------------
		//-----------------------------------------------------------
		#region Private Environment
		void UpdateCollapseControls() {
			bool isVisible = !Collapsed;
			if(CollapseControlA != null)
				CollapseControlA.Visible = isVisible;
		}
		
		bool EnvLoad() {
			bool retVal = false;
			try {
				bool t;
				// A result of zero or more means a value was found; only then is it applied and
				// true returned, so Load falls back to DefaultCollapse otherwise.
				if(Medulla.PersistentEnvarcGetBool(EnvCollapsedKey, out t, false) >= 0) {
					retVal = true;
					Collapsed = t;
				}
			}
			catch(Exception e) {
				Medulla.VerboseException(e);
			}
			return(retVal);
		}
		void EnvSave() {
			try {
				Medulla.PersistentEnvarcSetBool(EnvCollapsedKey, Collapsed);
			}
			catch(Exception e) {
				Medulla.VerboseException(e);
			}
		}
		#endregion
		//-----------------------------------------------------------

		//-----------------------------------------------------------
		#region Private Functions
		private void CoreSetCollapse(bool value) {
			// Layout is suspended on the parent and grandparent while the group is shown or
			// hidden, and resumed inner first, so the surrounding layout is redone once and not
			// once per change.
			Control parent = this.Parent;
			Control grandparent = (parent == null ? null : parent.Parent);
			if(parent != null)
				Medulla.WindowsControlUpdate.Suspend(parent);
			if(grandparent != null)
				Medulla.WindowsControlUpdate.Suspend(grandparent);
			Collapsed = value;
			if(parent != null)
				Medulla.WindowsControlUpdate.Resume(parent, false);
			if(grandparent != null)
				Medulla.WindowsControlUpdate.Resume(grandparent, true);
		}
		void ToggleCollapsed() {
			CoreSetCollapse(!Collapsed);
			// Only collapses made by the user are saved; collapses from Load or EndInit are not
			// written back.
			if(PersistentEnv)
				EnvSave();
		}
		void ReplaceAutoSize() {
			// Turns automatic sizing into a fixed height: if the preferred height is 27, Minimum
			// and Maximum become (0,27). In WinForms a zero width means no width limit, so the
			// width stays free while the height cannot change.
			if(AutoSize) {
				Size sz = base.PreferredSize;
				MinimumSize = MaximumSize = new Size(0, sz.Height);
				AutoSize = false;
			}
		}
		void UpdateState(bool force) {
			if(Manager != null) {
				uint modifyCount = Manager.ModifyCount;
				// Nothing is recomputed unless forced or unless the manager was touched since the
				// last refresh, which keeps the idle handler cheap.
				if(force || modifyCount != LastStateModifyCount) {
					LastStateModifyCount = modifyCount;
					switch(ResetButtonVisible) {
					case ButtonVisible.Auto: {
						// In Auto mode the X is shown whenever the parameters are not fully
						// neutral; a mixed value also shows it.
						resetSpecAny.Visible = (Neutralized != TripleBoolean.True);
						break;
					}
					case ButtonVisible.Never: {
						resetSpecAny.Visible = false;
						break;
					}
					case ButtonVisible.Always: {
						resetSpecAny.Visible = true;
						break;
					}
					case ButtonVisible.External: {
						// In External mode only the NeutralizeState subscribers decide, and
						// CollapseControlA is ignored.
						NeutralizeEventArgs e = new NeutralizeEventArgs();
						OnNeutralizeState(e);
						resetSpecAny.Visible = (e.State != TripleBoolean.True);
						break;
					}
					}
				}
			}
		}
		void UpdateState() {
			UpdateState(false);
		}
		Rectangle GetSpecBounds(ButtonSpecAny sp) {
			return(sp.GetView().ClientRectangle);
		}
		bool IsInner(ButtonSpecAny sp, Point location) {
			return(GetSpecBounds(sp).Contains(location));
		}
		#endregion
		//-----------------------------------------------------------

		void Application_Idle(object sender, EventArgs e) {
			UpdateState();
		}
		void InstantParameterHeaderControl_Load(object sender, EventArgs e) {
			// Persisted state takes priority over DefaultCollapse; the extra update makes sure the
			// group is hidden even when the Collapsed setter saw no change.
			if(!DesignMode && !Medulla.IsInDesigner) {
				bool loaded = false;
				if(PersistentEnv)
					loaded = EnvLoad();
				if(!loaded)
					Collapsed = DefaultCollapse;
				if(Collapsed)
					UpdateCollapseControls();
			}
		}
		private void collapseSpecAny_Click(object sender, EventArgs e) {
			if(!DesignMode && !Medulla.IsInDesigner)
				ToggleCollapsed();
		}
		private void header_Click(object sender, EventArgs e) {
			if(!DesignMode && !Medulla.IsInDesigner) {
				Point mouse = PointToClient(MousePosition);
				// The reset button is hit-tested first, so that a click on the X resets the
				// parameters without also toggling the collapse state.
				if(resetSpecAny.Visible && IsInner(resetSpecAny, mouse)) {
					Reset();
					return;
				}
				if(AllowCollapse) {
					header.Focus();
					ToggleCollapsed();
				}
			}
		}
		private void resetSpecAny_Click(object sender, EventArgs e) {
			Reset();
		}

		void PrvDispose() {
			// Detaching from Application.Idle matters because that static event would otherwise
			// keep this control alive and keep calling UpdateState after disposal.
			Application.Idle -= new EventHandler(Application_Idle);
			mResetParameters = null;
			mNeutralizeState = null;
			mCollapseControlA = null;
			RegisteredManager = null;
			Manager = null;
		}
	}//class InstantParameterHeaderControl
}//namespace melveLia.MedullaClr.MediaClr.KryptonEx
