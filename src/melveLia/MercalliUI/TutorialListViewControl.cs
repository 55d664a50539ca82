/*
 * Lists tutorials as link labels in a collapsible header group. AddTutorial stores each name/file
 * pair in a new label's Tag. Clicking a label copies that pair into SelectedName and
 * SelectedFileName, marks the link visited and raises the control's own Click event. Clicking the
 * header toggles the collapsed state and swaps the arrow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace melveLia.MercalliUI
{
	public class TutorialListViewControl
		: UserControl
		, ISupportInitialize
	{
		private String mSelectedName;
		private String mSelectedFileName;
		private System.ComponentModel.IContainer components;
		private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup headerGroup;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
		private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup buttonSpecHeaderGroup1;

		public TutorialListViewControl()
		{
			InitializeComponent();
			// This syncs the arrow with the collapsed state, overriding the designer's fixed
			// ArrowUp.
			UpdateArrow();
		}
		
		void PrvDispose()
		{			
		}

		private Boolean Initialized = true;

		public void BeginInit()
		{
			Initialized = false;
		}

		public void EndInit()
		{
			Initialized = true;
		}


		/// <summary>
		/// This stays null until the first link is clicked, and only Label_Click sets it.
		/// </summary>
		public String SelectedName
		{
			[DebuggerStepThrough]
			get
			{
				return mSelectedName;
			}
			private set
			{
				mSelectedName = value;
			}
		}
		public String SelectedFileName
		{
			[DebuggerStepThrough]
			get
			{
				return mSelectedFileName;
			}
			private set
			{
				mSelectedFileName = value;
			}
		}

		/// <summary>
		/// Each call adds a new label, even for a repeated name, and labels appear in the order
		/// they are added.
		/// </summary>
		public void AddTutorial(String name, String fileName)
		{
			KeyValuePair<String, String> item = new KeyValuePair<string, string>(name, fileName);

			KryptonLinkLabel l = new KryptonLinkLabel();
			l.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
			l.Tag = item;
			l.Text = name;
			l.Click += Label_Click;
			this.flowLayoutPanel.Controls.Add(l);
		}

		// Helper
		void UpdateArrow()
		{
			// The arrow points up while the group is collapsed and down while it is expanded.
			this.buttonSpecHeaderGroup1.Type = this.headerGroup.Collapsed ? PaletteButtonSpecStyle.ArrowUp : PaletteButtonSpecStyle.ArrowDown;
		}

		void Label_Click(object sender, EventArgs e)
		{
			var l = (KryptonLinkLabel)sender;
			// Tag is only ever set to a name/file pair in AddTutorial, which this cast relies on.
			KeyValuePair<String, String> item = (KeyValuePair<String, String>)l.Tag;
			// The selection is stored before OnClick so Click subscribers can read SelectedName
			// and SelectedFileName.
			SelectedFileName = item.Value;
			SelectedName = item.Key;
			l.LinkVisited = true;
			OnClick(e);
		}


		private void headerGroup_Click(object sender, EventArgs e)
		{
			// AutoCollapseArrow is off, so collapsing is toggled here by hand and the arrow
			// updated to match.
			this.headerGroup.Collapsed = !this.headerGroup.Collapsed;
			UpdateArrow();
		}

		/// <summary>
		/// PrvDispose is empty, so only the designer components need releasing here.
		/// </summary>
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
			this.headerGroup = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
			this.buttonSpecHeaderGroup1 = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
			this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.headerGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.headerGroup.Panel)).BeginInit();
			this.headerGroup.Panel.SuspendLayout();
			this.headerGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// headerGroup
			// 
			this.headerGroup.AutoCollapseArrow = false;
			this.headerGroup.AutoSize = true;
			this.headerGroup.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.buttonSpecHeaderGroup1});
			this.headerGroup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.headerGroup.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
			this.headerGroup.GroupBorderStyle = ComponentFactory.Krypton.Toolkit.PaletteBorderStyle.ControlClient;
			this.headerGroup.HeaderStylePrimary = ComponentFactory.Krypton.Toolkit.HeaderStyle.Primary;
			this.headerGroup.HeaderVisibleSecondary = false;
			this.headerGroup.Location = new System.Drawing.Point(0, 0);
			this.headerGroup.Name = "headerGroup";
			// 
			// headerGroup.Panel
			// 
			this.headerGroup.Panel.Controls.Add(this.flowLayoutPanel);
			this.headerGroup.Size = new System.Drawing.Size(220, 115);
			this.headerGroup.StateCommon.HeaderPrimary.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.GrayScale;
			this.headerGroup.TabIndex = 0;
			this.headerGroup.ValuesPrimary.Heading = "Tutorials";
			this.headerGroup.ValuesPrimary.Image = global::melveLia.MercalliUI.Properties.Resources.help16;
			this.headerGroup.Click += new System.EventHandler(this.headerGroup_Click);
			// 
			// buttonSpecHeaderGroup1
			// 
			this.buttonSpecHeaderGroup1.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
			this.buttonSpecHeaderGroup1.UniqueName = "E78ED45A182445DF6F88C0A1171C178F";
			// 
			// flowLayoutPanel
			// 
			this.flowLayoutPanel.AutoScroll = true;
			this.flowLayoutPanel.AutoSize = true;
			this.flowLayoutPanel.BackColor = System.Drawing.Color.Transparent;
			this.flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.flowLayoutPanel.MinimumSize = new System.Drawing.Size(0, 90);
			this.flowLayoutPanel.Name = "flowLayoutPanel";
			this.flowLayoutPanel.Size = new System.Drawing.Size(218, 91);
			this.flowLayoutPanel.TabIndex = 0;
			// 
			// TutorialListViewControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.headerGroup);
			this.Name = "TutorialListViewControl";
			this.Size = new System.Drawing.Size(220, 115);
			((System.ComponentModel.ISupportInitialize)(this.headerGroup.Panel)).EndInit();
			this.headerGroup.Panel.ResumeLayout(false);
			this.headerGroup.Panel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.headerGroup)).EndInit();
			this.headerGroup.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
