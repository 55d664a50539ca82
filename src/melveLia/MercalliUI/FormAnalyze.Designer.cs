namespace melveLia.MercalliUI
{
	partial class FormAnalyze
	{
		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.contentPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.information = new melveLia.MercalliUI.InformationControl();
			this.infViewNavigator = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
			this.magnitudePage = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.analyzeMagnitudeChart = new melveLia.MercalliUI.AnalyzeMagnitudeChartControl();
			this.infViewPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.analyzeInfoViewFrame = new melveLia.MercalliUI.AnalyzeViewFrameControl();
			this.analyzeInfoHeader = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
			this.cmosAnalysePage = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.analyzeProgress = new melveLia.MercalliUI.AnalyzeProgressControl();
			this.analyzeViewFrame = new melveLia.MercalliUI.AnalyzeViewFrameControl();
			this.cancelButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.bottomPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.bottomLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
			this.startDelayTimer = new System.Windows.Forms.Timer(this.components);
			this.blinkTimer = new System.Windows.Forms.Timer(this.components);
			this.levelNavigator = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
			this.scanShadowMediaPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.exportShadowMediaPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
			this.scanCameraMotionPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
			((System.ComponentModel.ISupportInitialize)(this.contentPanel)).BeginInit();
			this.contentPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.information)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.infViewNavigator)).BeginInit();
			this.infViewNavigator.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.magnitudePage)).BeginInit();
			this.magnitudePage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.analyzeMagnitudeChart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.infViewPage)).BeginInit();
			this.infViewPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.analyzeInfoViewFrame)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmosAnalysePage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.analyzeViewFrame)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
			this.bottomPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.levelNavigator)).BeginInit();
			this.levelNavigator.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.scanShadowMediaPage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.exportShadowMediaPage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.scanCameraMotionPage)).BeginInit();
			this.SuspendLayout();
			// 
			// contentPanel
			// 
			this.contentPanel.Controls.Add(this.information);
			this.contentPanel.Controls.Add(this.infViewNavigator);
			this.contentPanel.Controls.Add(this.analyzeProgress);
			this.contentPanel.Controls.Add(this.analyzeViewFrame);
			this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.contentPanel.Location = new System.Drawing.Point(0, 26);
			this.contentPanel.Name = "contentPanel";
			this.contentPanel.Size = new System.Drawing.Size(784, 221);
			this.contentPanel.TabIndex = 0;
			// 
			// information
			// 
			this.information.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.information.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.information.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.information.Location = new System.Drawing.Point(11, 13);
			this.information.MediaDurationVisible = false;
			this.information.Name = "information";
			this.information.Padding = new System.Windows.Forms.Padding(4);
			this.information.Size = new System.Drawing.Size(198, 186);
			this.information.TabIndex = 0;
			// 
			// infViewNavigator
			// 
			this.infViewNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
			this.infViewNavigator.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
			this.infViewNavigator.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
			this.infViewNavigator.Button.NextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
			this.infViewNavigator.Button.PreviousButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
			this.infViewNavigator.Location = new System.Drawing.Point(572, 13);
			this.infViewNavigator.Name = "infViewNavigator";
			this.infViewNavigator.PageBackStyle = ((ComponentFactory.Krypton.Toolkit.PaletteBackStyle)(57));
			this.infViewNavigator.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
			this.magnitudePage,
			this.infViewPage,
			this.cmosAnalysePage});
			this.infViewNavigator.SelectedIndex = 2;
			this.infViewNavigator.Size = new System.Drawing.Size(200, 186);
			this.infViewNavigator.TabIndex = 5;
			this.infViewNavigator.Text = "kryptonNavigator1";
			// 
			// magnitudePage
			// 
			this.magnitudePage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
			this.magnitudePage.Controls.Add(this.analyzeMagnitudeChart);
			this.magnitudePage.Flags = 65534;
			this.magnitudePage.LastVisibleSet = true;
			this.magnitudePage.MinimumSize = new System.Drawing.Size(50, 50);
			this.magnitudePage.Name = "magnitudePage";
			this.magnitudePage.Size = new System.Drawing.Size(198, 160);
			this.magnitudePage.Text = "magnitude";
			this.magnitudePage.ToolTipTitle = "Page ToolTip";
			this.magnitudePage.UniqueName = "8E3629FB10654C5C9AB7C8D562A89180";
			// 
			// analyzeMagnitudeChart
			// 
			this.analyzeMagnitudeChart.BackColor = System.Drawing.Color.Transparent;
			this.analyzeMagnitudeChart.Dock = System.Windows.Forms.DockStyle.Fill;
			this.analyzeMagnitudeChart.Location = new System.Drawing.Point(0, 0);
			this.analyzeMagnitudeChart.Name = "analyzeMagnitudeChart";
			this.analyzeMagnitudeChart.Size = new System.Drawing.Size(198, 160);
			this.analyzeMagnitudeChart.TabIndex = 2;
			// 
			// infViewPage
			// 
			this.infViewPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
			this.infViewPage.Controls.Add(this.analyzeInfoViewFrame);
			this.infViewPage.Controls.Add(this.analyzeInfoHeader);
			this.infViewPage.Flags = 65534;
			this.infViewPage.LastVisibleSet = true;
			this.infViewPage.MinimumSize = new System.Drawing.Size(50, 50);
			this.infViewPage.Name = "infViewPage";
			this.infViewPage.Size = new System.Drawing.Size(198, 160);
			this.infViewPage.Text = "Info View";
			this.infViewPage.ToolTipTitle = "Page ToolTip";
			this.infViewPage.UniqueName = "951218A1381944EF4E859DACF836E7AC";
			// 
			// analyzeInfoViewFrame
			// 
			this.analyzeInfoViewFrame.Dock = System.Windows.Forms.DockStyle.Fill;
			this.analyzeInfoViewFrame.Location = new System.Drawing.Point(0, 21);
			this.analyzeInfoViewFrame.Name = "analyzeInfoViewFrame";
			this.analyzeInfoViewFrame.Size = new System.Drawing.Size(198, 139);
			this.analyzeInfoViewFrame.TabIndex = 0;
			this.analyzeInfoViewFrame.View = melveLia.MercalliUI.AnalyzeViewFrameControl.ViewType.AnalyzingInfo;
			// 
			// analyzeInfoHeader
			// 
			this.analyzeInfoHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.analyzeInfoHeader.HeaderStyle = ComponentFactory.Krypton.Toolkit.HeaderStyle.Secondary;
			this.analyzeInfoHeader.Location = new System.Drawing.Point(0, 0);
			this.analyzeInfoHeader.Name = "analyzeInfoHeader";
			this.analyzeInfoHeader.Size = new System.Drawing.Size(198, 21);
			this.analyzeInfoHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(64, 64, 64);
			this.analyzeInfoHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(64, 64, 64);
			this.analyzeInfoHeader.StateCommon.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
			this.analyzeInfoHeader.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
			this.analyzeInfoHeader.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.Silver;
			this.analyzeInfoHeader.StateCommon.Content.ShortText.TextH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
			this.analyzeInfoHeader.TabIndex = 1;
			this.analyzeInfoHeader.Values.Description = "";
			this.analyzeInfoHeader.Values.Heading = "CMOS Map";
			this.analyzeInfoHeader.Values.Image = null;
			// 
			// cmosAnalysePage
			// 
			this.cmosAnalysePage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
			this.cmosAnalysePage.Flags = 65534;
			this.cmosAnalysePage.LastVisibleSet = true;
			this.cmosAnalysePage.MinimumSize = new System.Drawing.Size(50, 50);
			this.cmosAnalysePage.Name = "cmosAnalysePage";
			this.cmosAnalysePage.Size = new System.Drawing.Size(198, 160);
			this.cmosAnalysePage.Text = "CMOS Analyze";
			this.cmosAnalysePage.ToolTipTitle = "Page ToolTip";
			this.cmosAnalysePage.UniqueName = "05730A2780354D6A43BAA5482670FF35";
			// 
			// analyzeProgress
			// 
			this.analyzeProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.analyzeProgress.Location = new System.Drawing.Point(12, 205);
			this.analyzeProgress.Name = "analyzeProgress";
			this.analyzeProgress.Size = new System.Drawing.Size(759, 10);
			this.analyzeProgress.TabIndex = 3;
			// 
			// analyzeViewFrame
			// 
			this.analyzeViewFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.analyzeViewFrame.Location = new System.Drawing.Point(217, 13);
			this.analyzeViewFrame.Name = "analyzeViewFrame";
			this.analyzeViewFrame.Size = new System.Drawing.Size(349, 186);
			this.analyzeViewFrame.TabIndex = 1;
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.AutoSize = true;
			this.cancelButton.CanFocus = false;
			this.cancelButton.Location = new System.Drawing.Point(662, 19);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(110, 24);
			this.cancelButton.TabIndex = 0;
			this.cancelButton.Values.Text = "Cancel";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// bottomPanel
			// 
			this.bottomPanel.Controls.Add(this.bottomLabel);
			this.bottomPanel.Controls.Add(this.cancelButton);
			this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bottomPanel.Location = new System.Drawing.Point(0, 247);
			this.bottomPanel.Name = "bottomPanel";
			this.bottomPanel.Size = new System.Drawing.Size(784, 55);
			this.bottomPanel.TabIndex = 5;
			// 
			// bottomLabel
			// 
			this.bottomLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.bottomLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ItalicControl;
			this.bottomLabel.Location = new System.Drawing.Point(11, 33);
			this.bottomLabel.Name = "bottomLabel";
			this.bottomLabel.Size = new System.Drawing.Size(6, 2);
			this.bottomLabel.TabIndex = 1;
			this.bottomLabel.Values.Text = "";
			// 
			// startDelayTimer
			// 
			this.startDelayTimer.Tick += new System.EventHandler(this.startDelayTimer_Tick);
			// 
			// blinkTimer
			// 
			this.blinkTimer.Interval = 500;
			this.blinkTimer.Tick += new System.EventHandler(this.blinkTimer_Tick);
			// 
			// levelNavigator
			// 
			this.levelNavigator.AutoSize = true;
			this.levelNavigator.Bar.BarAnimation = false;
			this.levelNavigator.Bar.BarOrientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Bottom;
			this.levelNavigator.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
			this.levelNavigator.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
			this.levelNavigator.Button.NextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
			this.levelNavigator.Button.PreviousButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
			this.levelNavigator.Dock = System.Windows.Forms.DockStyle.Top;
			this.levelNavigator.Enabled = false;
			this.levelNavigator.Location = new System.Drawing.Point(0, 0);
			this.levelNavigator.Name = "levelNavigator";
			this.levelNavigator.NavigatorMode = ComponentFactory.Krypton.Navigator.NavigatorMode.BarRibbonTabOnly;
			this.levelNavigator.PageBackStyle = ((ComponentFactory.Krypton.Toolkit.PaletteBackStyle)(57));
			this.levelNavigator.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
			this.scanShadowMediaPage,
			this.exportShadowMediaPage,
			this.scanCameraMotionPage});
			this.levelNavigator.SelectedIndex = 2;
			this.levelNavigator.Size = new System.Drawing.Size(784, 26);
			this.levelNavigator.TabIndex = 6;
			this.levelNavigator.Text = "levelNavigator";
			// 
			// scanShadowMediaPage
			// 
			this.scanShadowMediaPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
			this.scanShadowMediaPage.Enabled = false;
			this.scanShadowMediaPage.Flags = 65534;
			this.scanShadowMediaPage.LastVisibleSet = true;
			this.scanShadowMediaPage.MinimumSize = new System.Drawing.Size(50, 50);
			this.scanShadowMediaPage.Name = "scanShadowMediaPage";
			this.scanShadowMediaPage.Size = new System.Drawing.Size(248, 71);
			this.scanShadowMediaPage.StateCommon.RibbonTab.TabDraw.BackColor2 = System.Drawing.Color.FromArgb(192, 255, 255);
			this.scanShadowMediaPage.Text = "Analsis CMOS Sensor ";
			this.scanShadowMediaPage.ToolTipTitle = "Page ToolTip";
			this.scanShadowMediaPage.UniqueName = "9A44904A61354763EF920622A97E62D6";
			// 
			// exportShadowMediaPage
			// 
			this.exportShadowMediaPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
			this.exportShadowMediaPage.Enabled = false;
			this.exportShadowMediaPage.Flags = 65534;
			this.exportShadowMediaPage.LastVisibleSet = true;
			this.exportShadowMediaPage.MinimumSize = new System.Drawing.Size(50, 50);
			this.exportShadowMediaPage.Name = "exportShadowMediaPage";
			this.exportShadowMediaPage.Size = new System.Drawing.Size(782, 51);
			this.exportShadowMediaPage.StateCommon.RibbonTab.TabDraw.BackColor2 = System.Drawing.Color.FromArgb(255, 255, 192);
			this.exportShadowMediaPage.StateNormal.RibbonTab.TabDraw.BackColor2 = System.Drawing.Color.FromArgb(255, 192, 192);
			this.exportShadowMediaPage.Text = "Render Unjello";
			this.exportShadowMediaPage.ToolTipTitle = "Page ToolTip";
			this.exportShadowMediaPage.UniqueName = "9F1DEAEDD0C14DAC7C894C79CE815374";
			// 
			// scanCameraMotionPage
			// 
			this.scanCameraMotionPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
			this.scanCameraMotionPage.Enabled = false;
			this.scanCameraMotionPage.Flags = 65534;
			this.scanCameraMotionPage.LastVisibleSet = true;
			this.scanCameraMotionPage.MinimumSize = new System.Drawing.Size(50, 50);
			this.scanCameraMotionPage.Name = "scanCameraMotionPage";
			this.scanCameraMotionPage.Size = new System.Drawing.Size(100, 100);
			this.scanCameraMotionPage.StateCommon.RibbonTab.TabDraw.BackColor2 = System.Drawing.Color.FromArgb(192, 255, 192);
			this.scanCameraMotionPage.Text = "Analysis Camera Motion";
			this.scanCameraMotionPage.ToolTipTitle = "Page ToolTip";
			this.scanCameraMotionPage.UniqueName = "D12A62179823462C39A20DFA61B01AD0";
			// 
			// FormAnalyze
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 302);
			this.ControlBox = false;
			this.Controls.Add(this.contentPanel);
			this.Controls.Add(this.levelNavigator);
			this.Controls.Add(this.bottomPanel);
			this.Name = "FormAnalyze";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.StateCommon.Border.Color1 = System.Drawing.Color.LightSeaGreen;
			this.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
			this.StateCommon.Border.Width = 2;
			this.StateCommon.Header.Back.Color1 = System.Drawing.Color.LightSeaGreen;
			this.Text = "-";
			this.Load += new System.EventHandler(this.FormAnalyze_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormAnalyze_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.contentPanel)).EndInit();
			this.contentPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.information)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.infViewNavigator)).EndInit();
			this.infViewNavigator.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.magnitudePage)).EndInit();
			this.magnitudePage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.analyzeMagnitudeChart)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.infViewPage)).EndInit();
			this.infViewPage.ResumeLayout(false);
			this.infViewPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.analyzeInfoViewFrame)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmosAnalysePage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.analyzeViewFrame)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
			this.bottomPanel.ResumeLayout(false);
			this.bottomPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.levelNavigator)).EndInit();
			this.levelNavigator.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.scanShadowMediaPage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.exportShadowMediaPage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.scanCameraMotionPage)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private ComponentFactory.Krypton.Toolkit.KryptonPanel contentPanel;
		private ComponentFactory.Krypton.Toolkit.KryptonButton cancelButton;
		private AnalyzeProgressControl analyzeProgress;
		private AnalyzeMagnitudeChartControl analyzeMagnitudeChart;
		private AnalyzeViewFrameControl analyzeViewFrame;
		private ComponentFactory.Krypton.Toolkit.KryptonPanel bottomPanel;
		private InformationControl information;
		private System.Windows.Forms.Timer startDelayTimer;
		private ComponentFactory.Krypton.Toolkit.KryptonLabel bottomLabel;
		private System.Windows.Forms.Timer blinkTimer;
		private ComponentFactory.Krypton.Navigator.KryptonNavigator levelNavigator;
		private ComponentFactory.Krypton.Navigator.KryptonPage scanShadowMediaPage;
		private ComponentFactory.Krypton.Navigator.KryptonPage exportShadowMediaPage;
		private ComponentFactory.Krypton.Navigator.KryptonPage scanCameraMotionPage;
		private ComponentFactory.Krypton.Navigator.KryptonNavigator infViewNavigator;
		private ComponentFactory.Krypton.Navigator.KryptonPage magnitudePage;
		private ComponentFactory.Krypton.Navigator.KryptonPage infViewPage;
		private AnalyzeViewFrameControl analyzeInfoViewFrame;
		private ComponentFactory.Krypton.Toolkit.KryptonHeader analyzeInfoHeader;
		private ComponentFactory.Krypton.Navigator.KryptonPage cmosAnalysePage;
	}
}
