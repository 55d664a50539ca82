/*
 * A rolling-shutter correction menu. The user either picks one of six presets on a one-based
 * chooser or sets waves removal, vibration removal and correction type with nine radio buttons,
 * and each choice is written to the linked MercalliMediaServiceComponent. Every user action
 * follows the same path: a handler writes to the service, UpdateControlStates reads the service
 * back to restyle all buttons and move the chooser, and ActivateRSMode switches the service into
 * rolling-shutter mode T. All handlers share the DisableNotifyCount counter and the Initialized
 * flag, which mute them while the control sets its own state or sits between BeginInit and
 * EndInit. Service must be assigned before UpdateControlStates, ApplyDefaultSettingsIfEmpty or any
 * handler that passes those guards runs, because they use it without a null check. RelayoutForm
 * resizes the hosting containers when the details section is toggled, and CloseContextMenu asks
 * the host to close the menu.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.MercalliUI.Properties;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Krypton;

namespace melveLia.MercalliUI
{
    public class UnjelloSmartSettingsMenuControl : UserControl
    {
        /// <summary>
        /// Designer component container; Dispose releases it only when it has been set.
        /// </summary>
        private IContainer components;
        private KryptonPanel rootPanel;
        private TableLayoutPanel detailsTableLayoutPanel;
        private KryptonLabel removeWavesLabel;
        private KryptonLabel removeVibrationLabel;
        private TableLayoutPanel tableLayoutPanel2;
        private KryptonRadioButton removeMeanWavesRadioButton;
        private KryptonRadioButton removeLongWavesRadioButton;
        private KryptonRadioButton removeExtLongWavesRadioButton;
        private TableLayoutPanel tableLayoutPanel3;
        private KryptonRadioButton removeLowVibrRadioButton;
        private KryptonRadioButton removeMeanVibrRadioButton;
        private KryptonRadioButton removeHighVibrRadioButton;
        private KryptonRadioButton removeUltraVibrRadioButton;
        private KryptonLabel typeLabel;
        private TableLayoutPanel tableLayoutPanel4;
        private KryptonRadioButton typeARadioButton;
        private KryptonRadioButton typeBRadioButton;
        private KryptonBorderEdge kryptonBorderEdge1;
        private KryptonBorderEdge kryptonBorderEdge2;
        private TableLayoutPanel mainTableLayoutPanel;
        /// <summary>
        /// One-based preset chooser whose Maximal of 6 matches the six presets; value 0 means no
        /// preset.
        /// </summary>
        private PerformanceChooserControl performanceChooser;
        /// <summary>
        /// Its Checked state, not the panel's visibility, is what RelayoutForm uses to decide
        /// whether the details are shown.
        /// </summary>
        private KryptonCheckButton detailsCheckButton;
        private TableLayoutPanel topTableLayoutPanel;
        private KryptonButton closeButton;
        private KryptonWrapLabel infoWrapLabel;
        private KryptonPanel topPanel;

        /// <summary>
        /// This is a nesting count rather than a flag, so refresh calls inside refresh calls stay
        /// muted until the outermost one finishes.
        /// </summary>
        private int DisableNotifyCount;

        /// <summary>
        /// Starts true, so events are handled unless BeginInit was called. Between BeginInit and
        /// EndInit all handlers do nothing.
        /// </summary>
        private bool Initialized = true;

        public UnjelloSmartSettingsMenuControl()
        {
            // Runs first so every field exists before the localized texts below are assigned to
            // it.
            InitializeComponent();

            var emptyText = "";

            // Index 0 stands for "no preset" and has no label; entries 1..6 label preset levels
            // 0..5.
            this.performanceChooser.Labels = new string[]
            {
                null,
                emptyText + ": #1",
                emptyText + ": #2",
                emptyText + ": #3",
                emptyText + ": #4",
                emptyText + ": #5",
                emptyText + ": #6",
            };

            // Localized strings replace the English texts set in InitializeComponent, so those
            // designer texts only show in the designer.
            this.removeWavesLabel.Values.Text = Localize.Standard_Waves_A5306B595A18435AB069D5D46CBD4E50;
            this.removeVibrationLabel.Values.Text = Localize.Standard_Vibrations_D43817F6B1A6429BAA912F72D18D9E7D;
            this.typeLabel.Values.Text = Localize.Title_Correction_98741896A37F424991AB3F8539656F1C;

            this.typeBRadioButton.Values.Text = Localize.Standard_Experimental_BE516E2C01914DF28F4BE30F56277800;
            // The versatile button text joins two localized strings, with the second one in
            // parentheses.
            this.typeARadioButton.Values.Text = Localize.Standard_Versatile_DFD7187F76854C68A04B634D560E72A7 + " (" + Localize.Standard_Standard_AB85AE5EDEC5493DABE94B3D32F938A7 + ")";

            this.removeMeanWavesRadioButton.Values.Text = Localize.Checkbox_RemoveMediumWaves_81376E26556246BEB16DA45CE1635DC9;
            this.removeLongWavesRadioButton.Values.Text = Localize.Checkbox_RemoveLongWaves_82551DCA62D74C9D91E1FDA062E77AF0;
            this.removeExtLongWavesRadioButton.Values.Text = Localize.Checkbox_RemoveExtremLongWaves_B454725B6D6C4595B6C6E263F5AA1656;
            this.removeLowVibrRadioButton.Values.Text = Localize.Checkbox_RemoveLowVibrationFrequency_2D6FE1DE68E9478CB1CE35198BCDD736;
            this.removeMeanVibrRadioButton.Values.Text = Localize.Checkbox_RemoveMediumVibrationFrequency_8AEC808AE4994237A855B01128F8B74F;
            this.removeHighVibrRadioButton.Values.Text = Localize.Checkbox_RemoveHighVibrationFrequency_88D537C9803F4F2EBD4DEE52ED6A2D53;
            this.removeUltraVibrRadioButton.Values.Text = Localize.Checkbox_RemoveUltraHighVibrationFrequency_0837A59519C449C6B7C3B93E79E1D938;

            this.closeButton.Values.Text = Localize.Standard_Close_E68A467D7E834CF7A9E93CDC59550438;
            this.infoWrapLabel.Text = Localize.Title_IntensiveRepairNote_D08BA82BB56A4093A2CED83AEB8A2952;
        }

        /// <summary>
        /// PrvDispose runs only on explicit disposal and before the base class tears the control
        /// down, so the service handlers are removed while the control still exists.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                PrvDispose();
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout, with layout suspended on every container until the end. The locations
        /// show the docking result: topPanel holding the info label at the top, then the row with
        /// the hidden close button, then mainTableLayoutPanel filling the rest. That panel has the
        /// chooser and the details toggle in row 0 and the details table in row 2, spanning both
        /// columns. The details table has eight rows: vibration caption, vibration buttons, 5 px
        /// separator, waves caption, waves buttons, separator, correction caption and correction
        /// buttons, with a 40 px first column as indent.
        /// </summary>
        private void InitializeComponent()
        {
            this.rootPanel = new KryptonPanel();
            this.mainTableLayoutPanel = new TableLayoutPanel();
            this.detailsCheckButton = new KryptonCheckButton();
            this.performanceChooser = new PerformanceChooserControl();
            this.detailsTableLayoutPanel = new TableLayoutPanel();
            this.removeVibrationLabel = new KryptonLabel();
            this.removeWavesLabel = new KryptonLabel();
            this.typeLabel = new KryptonLabel();
            this.kryptonBorderEdge1 = new KryptonBorderEdge();
            this.kryptonBorderEdge2 = new KryptonBorderEdge();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.removeLowVibrRadioButton = new KryptonRadioButton();
            this.removeMeanVibrRadioButton = new KryptonRadioButton();
            this.removeHighVibrRadioButton = new KryptonRadioButton();
            this.removeUltraVibrRadioButton = new KryptonRadioButton();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.removeMeanWavesRadioButton = new KryptonRadioButton();
            this.removeLongWavesRadioButton = new KryptonRadioButton();
            this.removeExtLongWavesRadioButton = new KryptonRadioButton();
            this.tableLayoutPanel4 = new TableLayoutPanel();
            this.typeARadioButton = new KryptonRadioButton();
            this.typeBRadioButton = new KryptonRadioButton();
            this.topTableLayoutPanel = new TableLayoutPanel();
            this.closeButton = new KryptonButton();
            this.topPanel = new KryptonPanel();
            this.infoWrapLabel = new KryptonWrapLabel();
            ((ISupportInitialize)(this.rootPanel)).BeginInit();
            this.rootPanel.SuspendLayout();
            this.mainTableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)(this.performanceChooser)).BeginInit();
            this.detailsTableLayoutPanel.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.topTableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)(this.topPanel)).BeginInit();
            this.topPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // rootPanel
            // 
            this.rootPanel.Controls.Add(this.mainTableLayoutPanel);
            this.rootPanel.Controls.Add(this.topTableLayoutPanel);
            this.rootPanel.Controls.Add(this.topPanel);
            this.rootPanel.Dock = DockStyle.Fill;
            this.rootPanel.Location = new Point(0, 0);
            this.rootPanel.Name = "rootPanel";
            this.rootPanel.PanelBackStyle = PaletteBackStyle.PanelCustom1;
            this.rootPanel.Size = new Size(305, 524);
            this.rootPanel.TabIndex = 0;
            // 
            // mainTableLayoutPanel
            // 
            this.mainTableLayoutPanel.AutoSize = true;
            this.mainTableLayoutPanel.BackColor = Color.Transparent;
            this.mainTableLayoutPanel.ColumnCount = 2;
            this.mainTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.mainTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.mainTableLayoutPanel.Controls.Add(this.detailsCheckButton, 1, 0);
            this.mainTableLayoutPanel.Controls.Add(this.performanceChooser, 0, 0);
            this.mainTableLayoutPanel.Controls.Add(this.detailsTableLayoutPanel, 0, 2);
            this.mainTableLayoutPanel.Dock = DockStyle.Fill;
            this.mainTableLayoutPanel.Location = new Point(0, 114);
            this.mainTableLayoutPanel.Name = "mainTableLayoutPanel";
            this.mainTableLayoutPanel.RowCount = 3;
            this.mainTableLayoutPanel.RowStyles.Add(new RowStyle());
            this.mainTableLayoutPanel.RowStyles.Add(new RowStyle());
            this.mainTableLayoutPanel.RowStyles.Add(new RowStyle());
            this.mainTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.mainTableLayoutPanel.Size = new Size(305, 410);
            this.mainTableLayoutPanel.TabIndex = 1;
            // 
            // detailsCheckButton
            // 
            this.detailsCheckButton.ButtonStyle = ButtonStyle.LowProfile;
            this.detailsCheckButton.CanFocus = false;
            this.detailsCheckButton.Dock = DockStyle.Bottom;
            this.detailsCheckButton.Location = new Point(187, 24);
            this.detailsCheckButton.MinimumSize = new Size(22, 22);
            this.detailsCheckButton.Name = "detailsCheckButton";
            this.detailsCheckButton.Size = new Size(115, 22);
            this.detailsCheckButton.StateCommon.Content.Padding = new Padding(1);
            this.detailsCheckButton.StateNormal.Content.Image.Effect = PaletteImageEffect.DarkDark;
            this.detailsCheckButton.TabIndex = 1;
            this.detailsCheckButton.Values.Image = Resources.SelectDown16;
            this.detailsCheckButton.Values.Text = "";
            this.detailsCheckButton.Click += new EventHandler(this.detailsCheckButton_Click);
            // 
            // performanceChooser
            // 
            this.performanceChooser.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.performanceChooser.AutoSize = true;
            this.performanceChooser.BorderSize = 0;
            this.performanceChooser.ForeColor = Color.Silver;
            this.performanceChooser.Location = new Point(3, 3);
            this.performanceChooser.Maximal = 6;
            this.performanceChooser.Name = "performanceChooser";
            this.performanceChooser.Padding = new Padding(0, 0, 20, 0);
            this.performanceChooser.Size = new Size(178, 43);
            this.performanceChooser.SymbolImage = Resources.Check24;
            this.performanceChooser.TabIndex = 0;
            this.performanceChooser.DoubleClick += new EventHandler(this.performanceChooser_DoubleClick);
            this.performanceChooser.ValueChanged += new EventHandler(this.performanceChooser_ValueChanged);
            // 
            // detailsTableLayoutPanel
            // 
            this.detailsTableLayoutPanel.AutoSize = true;
            this.detailsTableLayoutPanel.BackColor = Color.Transparent;
            this.detailsTableLayoutPanel.ColumnCount = 2;
            this.mainTableLayoutPanel.SetColumnSpan(this.detailsTableLayoutPanel, 2);
            this.detailsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40F));
            this.detailsTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.detailsTableLayoutPanel.Controls.Add(this.removeVibrationLabel, 0, 0);
            this.detailsTableLayoutPanel.Controls.Add(this.removeWavesLabel, 0, 3);
            this.detailsTableLayoutPanel.Controls.Add(this.typeLabel, 0, 6);
            this.detailsTableLayoutPanel.Controls.Add(this.kryptonBorderEdge1, 0, 2);
            this.detailsTableLayoutPanel.Controls.Add(this.kryptonBorderEdge2, 0, 5);
            this.detailsTableLayoutPanel.Controls.Add(this.tableLayoutPanel3, 1, 1);
            this.detailsTableLayoutPanel.Controls.Add(this.tableLayoutPanel2, 1, 4);
            this.detailsTableLayoutPanel.Controls.Add(this.tableLayoutPanel4, 1, 7);
            this.detailsTableLayoutPanel.Dock = DockStyle.Fill;
            this.detailsTableLayoutPanel.Location = new Point(3, 52);
            this.detailsTableLayoutPanel.Name = "detailsTableLayoutPanel";
            this.detailsTableLayoutPanel.RowCount = 8;
            this.detailsTableLayoutPanel.RowStyles.Add(new RowStyle());
            this.detailsTableLayoutPanel.RowStyles.Add(new RowStyle());
            this.detailsTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 5F));
            this.detailsTableLayoutPanel.RowStyles.Add(new RowStyle());
            this.detailsTableLayoutPanel.RowStyles.Add(new RowStyle());
            this.detailsTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 5F));
            this.detailsTableLayoutPanel.RowStyles.Add(new RowStyle());
            this.detailsTableLayoutPanel.RowStyles.Add(new RowStyle());
            this.detailsTableLayoutPanel.Size = new Size(299, 355);
            this.detailsTableLayoutPanel.TabIndex = 0;
            // 
            // removeVibrationLabel
            // 
            this.detailsTableLayoutPanel.SetColumnSpan(this.removeVibrationLabel, 2);
            this.removeVibrationLabel.Dock = DockStyle.Bottom;
            this.removeVibrationLabel.LabelStyle = LabelStyle.GroupBoxCaption;
            this.removeVibrationLabel.Location = new Point(3, 3);
            this.removeVibrationLabel.Name = "removeVibrationLabel";
            this.removeVibrationLabel.Size = new Size(293, 21);
            this.removeVibrationLabel.TabIndex = 1;
            this.removeVibrationLabel.Values.Text = "Vibrations";
            // 
            // removeWavesLabel
            // 
            this.detailsTableLayoutPanel.SetColumnSpan(this.removeWavesLabel, 2);
            this.removeWavesLabel.Dock = DockStyle.Bottom;
            this.removeWavesLabel.LabelStyle = LabelStyle.GroupBoxCaption;
            this.removeWavesLabel.Location = new Point(3, 141);
            this.removeWavesLabel.Name = "removeWavesLabel";
            this.removeWavesLabel.Size = new Size(293, 21);
            this.removeWavesLabel.TabIndex = 0;
            this.removeWavesLabel.Values.Text = "Waves";
            // 
            // typeLabel
            // 
            this.detailsTableLayoutPanel.SetColumnSpan(this.typeLabel, 2);
            this.typeLabel.LabelStyle = LabelStyle.GroupBoxCaption;
            this.typeLabel.Location = new Point(3, 254);
            this.typeLabel.Name = "typeLabel";
            this.typeLabel.Size = new Size(74, 21);
            this.typeLabel.TabIndex = 5;
            this.typeLabel.Values.Text = "Correction";
            // 
            // kryptonBorderEdge1
            // 
            this.kryptonBorderEdge1.BorderStyle = PaletteBorderStyle.ControlAlternate;
            this.detailsTableLayoutPanel.SetColumnSpan(this.kryptonBorderEdge1, 2);
            this.kryptonBorderEdge1.Dock = DockStyle.Top;
            this.kryptonBorderEdge1.Location = new Point(3, 136);
            this.kryptonBorderEdge1.Name = "kryptonBorderEdge1";
            this.kryptonBorderEdge1.Size = new Size(293, 1);
            this.kryptonBorderEdge1.Text = "kryptonBorderEdge1";
            // 
            // kryptonBorderEdge2
            // 
            this.kryptonBorderEdge2.BorderStyle = PaletteBorderStyle.ControlAlternate;
            this.detailsTableLayoutPanel.SetColumnSpan(this.kryptonBorderEdge2, 2);
            this.kryptonBorderEdge2.Dock = DockStyle.Top;
            this.kryptonBorderEdge2.Location = new Point(3, 249);
            this.kryptonBorderEdge2.Name = "kryptonBorderEdge2";
            this.kryptonBorderEdge2.Size = new Size(293, 1);
            this.kryptonBorderEdge2.Text = "kryptonBorderEdge2";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel3.Controls.Add(this.removeLowVibrRadioButton, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.removeMeanVibrRadioButton, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.removeHighVibrRadioButton, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.removeUltraVibrRadioButton, 0, 3);
            this.tableLayoutPanel3.Dock = DockStyle.Fill;
            this.tableLayoutPanel3.Location = new Point(43, 30);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 4;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel3.Size = new Size(253, 100);
            this.tableLayoutPanel3.TabIndex = 3;
            // 
            // removeLowVibrRadioButton
            // 
            this.removeLowVibrRadioButton.LabelStyle = LabelStyle.NormalPanel;
            this.removeLowVibrRadioButton.Location = new Point(3, 3);
            this.removeLowVibrRadioButton.Name = "removeLowVibrRadioButton";
            this.removeLowVibrRadioButton.Size = new Size(188, 19);
            this.removeLowVibrRadioButton.TabIndex = 0;
            this.removeLowVibrRadioButton.Values.Text = "Remove low vibration frequency";
            this.removeLowVibrRadioButton.Click += new EventHandler(this.button_Clicked);
            // 
            // removeMeanVibrRadioButton
            // 
            this.removeMeanVibrRadioButton.LabelStyle = LabelStyle.NormalPanel;
            this.removeMeanVibrRadioButton.Location = new Point(3, 28);
            this.removeMeanVibrRadioButton.Name = "removeMeanVibrRadioButton";
            this.removeMeanVibrRadioButton.Size = new Size(213, 19);
            this.removeMeanVibrRadioButton.TabIndex = 1;
            this.removeMeanVibrRadioButton.Values.Text = "Remove medium vibration frequency";
            this.removeMeanVibrRadioButton.Click += new EventHandler(this.button_Clicked);
            // 
            // removeHighVibrRadioButton
            // 
            this.removeHighVibrRadioButton.LabelStyle = LabelStyle.NormalPanel;
            this.removeHighVibrRadioButton.Location = new Point(3, 53);
            this.removeHighVibrRadioButton.Name = "removeHighVibrRadioButton";
            this.removeHighVibrRadioButton.Size = new Size(193, 19);
            this.removeHighVibrRadioButton.TabIndex = 2;
            this.removeHighVibrRadioButton.Values.Text = "Remove high vibration frequency";
            this.removeHighVibrRadioButton.Click += new EventHandler(this.button_Clicked);
            // 
            // removeUltraVibrRadioButton
            // 
            this.removeUltraVibrRadioButton.LabelStyle = LabelStyle.NormalPanel;
            this.removeUltraVibrRadioButton.Location = new Point(3, 78);
            this.removeUltraVibrRadioButton.Name = "removeUltraVibrRadioButton";
            this.removeUltraVibrRadioButton.Size = new Size(220, 19);
            this.removeUltraVibrRadioButton.TabIndex = 3;
            this.removeUltraVibrRadioButton.Values.Text = "Remove ultra high vibration frequency";
            this.removeUltraVibrRadioButton.Click += new EventHandler(this.button_Clicked);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.removeMeanWavesRadioButton, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.removeLongWavesRadioButton, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.removeExtLongWavesRadioButton, 0, 2);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(43, 168);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.Size = new Size(253, 75);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // removeMeanWavesRadioButton
            // 
            this.removeMeanWavesRadioButton.LabelStyle = LabelStyle.NormalPanel;
            this.removeMeanWavesRadioButton.Location = new Point(3, 3);
            this.removeMeanWavesRadioButton.Name = "removeMeanWavesRadioButton";
            this.removeMeanWavesRadioButton.Size = new Size(144, 19);
            this.removeMeanWavesRadioButton.TabIndex = 0;
            this.removeMeanWavesRadioButton.Values.Text = "Remove medium waves";
            this.removeMeanWavesRadioButton.Click += new EventHandler(this.button_Clicked);
            // 
            // removeLongWavesRadioButton
            // 
            this.removeLongWavesRadioButton.LabelStyle = LabelStyle.NormalPanel;
            this.removeLongWavesRadioButton.Location = new Point(3, 28);
            this.removeLongWavesRadioButton.Name = "removeLongWavesRadioButton";
            this.removeLongWavesRadioButton.Size = new Size(125, 19);
            this.removeLongWavesRadioButton.TabIndex = 1;
            this.removeLongWavesRadioButton.Values.Text = "Remove long waves";
            this.removeLongWavesRadioButton.Click += new EventHandler(this.button_Clicked);
            // 
            // removeExtLongWavesRadioButton
            // 
            this.removeExtLongWavesRadioButton.LabelStyle = LabelStyle.NormalPanel;
            this.removeExtLongWavesRadioButton.Location = new Point(3, 53);
            this.removeExtLongWavesRadioButton.Name = "removeExtLongWavesRadioButton";
            this.removeExtLongWavesRadioButton.Size = new Size(163, 19);
            this.removeExtLongWavesRadioButton.TabIndex = 2;
            this.removeExtLongWavesRadioButton.Values.Text = "Remove extrem long waves";
            this.removeExtLongWavesRadioButton.Click += new EventHandler(this.button_Clicked);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel4.Controls.Add(this.typeARadioButton, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.typeBRadioButton, 0, 1);
            this.tableLayoutPanel4.Dock = DockStyle.Fill;
            this.tableLayoutPanel4.Location = new Point(43, 281);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel4.Size = new Size(253, 71);
            this.tableLayoutPanel4.TabIndex = 6;
            // 
            // typeARadioButton
            // 
            this.typeARadioButton.LabelStyle = LabelStyle.NormalPanel;
            this.typeARadioButton.Location = new Point(3, 3);
            this.typeARadioButton.Name = "typeARadioButton";
            this.typeARadioButton.Size = new Size(123, 19);
            this.typeARadioButton.TabIndex = 0;
            this.typeARadioButton.Values.Text = "Versatile (Standard)";
            this.typeARadioButton.Click += new EventHandler(this.button_Clicked);
            // 
            // typeBRadioButton
            // 
            this.typeBRadioButton.LabelStyle = LabelStyle.NormalPanel;
            this.typeBRadioButton.Location = new Point(3, 28);
            this.typeBRadioButton.Name = "typeBRadioButton";
            this.typeBRadioButton.Size = new Size(89, 19);
            this.typeBRadioButton.TabIndex = 1;
            this.typeBRadioButton.Values.Text = "Experimental";
            this.typeBRadioButton.Click += new EventHandler(this.button_Clicked);
            // 
            // topTableLayoutPanel
            // 
            this.topTableLayoutPanel.AutoSize = true;
            this.topTableLayoutPanel.BackColor = Color.Transparent;
            this.topTableLayoutPanel.ColumnCount = 2;
            this.topTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.topTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            this.topTableLayoutPanel.Controls.Add(this.closeButton, 1, 0);
            this.topTableLayoutPanel.Dock = DockStyle.Top;
            this.topTableLayoutPanel.Location = new Point(0, 93);
            this.topTableLayoutPanel.Margin = new Padding(0);
            this.topTableLayoutPanel.Name = "topTableLayoutPanel";
            this.topTableLayoutPanel.RowCount = 1;
            this.topTableLayoutPanel.RowStyles.Add(new RowStyle());
            this.topTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 21F));
            this.topTableLayoutPanel.Size = new Size(305, 21);
            this.topTableLayoutPanel.TabIndex = 2;
            // 
            // closeButton
            // 
            this.closeButton.AutoSize = true;
            this.closeButton.ButtonStyle = ButtonStyle.Custom1;
            this.closeButton.CanFocus = false;
            this.closeButton.Dock = DockStyle.Right;
            this.closeButton.Location = new Point(269, 0);
            this.closeButton.Margin = new Padding(0);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new Size(36, 21);
            this.closeButton.StateCommon.Content.ShortText.Color1 = Color.Silver;
            this.closeButton.TabIndex = 1;
            this.closeButton.Values.Text = "Close";
            this.closeButton.Visible = false;
            this.closeButton.Click += new EventHandler(this.closeButton_Click);
            // 
            // topPanel
            // 
            this.topPanel.AutoSize = true;
            this.topPanel.Controls.Add(this.infoWrapLabel);
            this.topPanel.Dock = DockStyle.Top;
            this.topPanel.Location = new Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.PanelBackStyle = PaletteBackStyle.PanelAlternate;
            this.topPanel.Size = new Size(305, 93);
            this.topPanel.TabIndex = 4;
            // 
            // infoWrapLabel
            // 
            this.infoWrapLabel.AutoSize = false;
            this.infoWrapLabel.Dock = DockStyle.Top;
            this.infoWrapLabel.Font = new Font("Segoe UI", 8.5F);
            this.infoWrapLabel.ForeColor = Color.FromArgb(30, 57, 91);
            this.infoWrapLabel.LabelStyle = LabelStyle.NormalPanel;
            this.infoWrapLabel.Location = new Point(0, 0);
            this.infoWrapLabel.MinimumSize = new Size(300, 0);
            this.infoWrapLabel.Name = "infoWrapLabel";
            this.infoWrapLabel.Padding = new Padding(5);
            this.infoWrapLabel.Size = new Size(305, 93);
            this.infoWrapLabel.Text = "kryptonWrapLabel1";
            // 
            // UnjelloSmartSettingsMenuControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.rootPanel);
            this.Name = "UnjelloSmartSettingsMenuControl";
            this.Size = new Size(305, 524);
            ((ISupportInitialize)(this.rootPanel)).EndInit();
            this.rootPanel.ResumeLayout(false);
            this.rootPanel.PerformLayout();
            this.mainTableLayoutPanel.ResumeLayout(false);
            this.mainTableLayoutPanel.PerformLayout();
            ((ISupportInitialize)(this.performanceChooser)).EndInit();
            this.detailsTableLayoutPanel.ResumeLayout(false);
            this.detailsTableLayoutPanel.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.topTableLayoutPanel.ResumeLayout(false);
            this.topTableLayoutPanel.PerformLayout();
            ((ISupportInitialize)(this.topPanel)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void PrvDispose()
        {
            // Clearing the service here also unhooks its event handlers through the setter.
            Service = null;

            // Setting the event to null drops every subscriber at once, so after disposal the
            // control holds no references to its host's handlers.
            CloseContextMenu = null;
        }

        /// <summary>
        /// This is a flag, not a count: a single EndInit re-enables all handlers, however many
        /// BeginInit calls came before.
        /// </summary>
        public void BeginInit()
        {
            Initialized = false;
        }

        public void EndInit()
        {
            Initialized = true;
        }

        /// <summary>
        /// Raised by the close button, by a double click on the chooser, and by a chooser change
        /// while the details are hidden.
        /// </summary>
        public event EventHandler CloseContextMenu;

        public virtual void OnCloseContextMenu(EventArgs e)
        {
            // The null check avoids an exception when nobody has subscribed.
            if (CloseContextMenu != null) CloseContextMenu(this, e);
        }

        /// <summary>
        /// Backing field, changed only through the Service setter so subscribe and unsubscribe stay
        /// paired.
        /// </summary>
        private MercalliMediaServiceComponent mService;

        [DefaultValue(typeof(MercalliMediaServiceComponent), "null")]
        [Category("Linking")]
        public MercalliMediaServiceComponent Service
        {
            get
            {
                return mService;
            }
            set
            {
                // When the service changes, handlers are moved from the old service to the new
                // one, so events from a replaced service no longer reach this control.
                if (mService != value)
                {
                    if (mService != null)
                    {
                        // Removal with a new delegate works because delegates to the same method
                        // on the same instance compare equal.
                        mService.ProcessingEnabledChanged -= new EventHandler(mService_ProcessingEnabledChanged);
                        mService.CurrentCameraIntrinsicChanged -= new EventHandler(mService_CurrentCameraIntrinsicChanged);
                    }

                    mService = value;

                    if (mService != null)
                    {
                        mService.ProcessingEnabledChanged += new EventHandler(mService_ProcessingEnabledChanged);
                        mService.CurrentCameraIntrinsicChanged += new EventHandler(mService_CurrentCameraIntrinsicChanged);
                    }
                }
            }
        }

        void mService_CurrentCameraIntrinsicChanged(object sender, EventArgs e)
        {
        }

        void mService_ProcessingEnabledChanged(object sender, EventArgs e)
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DetailsVisible
        {
            get
            {
                // WinForms reports Visible as false while any ancestor is hidden, so this also
                // reads false before the control is shown.
                return detailsTableLayoutPanel.Visible;
            }
            set
            {
                // The check button is kept in step with visibility, because RelayoutForm reads the
                // button to decide visibility.
                detailsTableLayoutPanel.Visible = value;
                detailsCheckButton.Checked = value;
            }
        }

        /// <summary>
        /// Sets the check state and the matching label style in one step, so the two never drift
        /// apart.
        /// </summary>
        private static void UpdateStyle(KryptonRadioButton b, bool check)
        {
            b.Checked = check;
            // Custom1 marks the selected option. The style follows Checked, so it also works when
            // Checked is set in code without a click.
            b.LabelStyle = b.Checked ? LabelStyle.Custom1 : LabelStyle.NormalPanel;
        }

        /// <summary>
        /// Refreshes all nine buttons and the chooser from the service; initial is true only for
        /// the first refresh. Example: waves Long, vibration HighFreq and Sensible true give level
        /// 3 and chooser value 4. Waves Mean with HighFreq matches no preset, so the level is -1
        /// and the chooser goes to 0, the unlabelled slot.
        /// </summary>
        public void UpdateControlStates(bool initial)
        {
            // Raising the counter makes the click and chooser handlers ignore the events that
            // setting Checked and Value raise below, so refreshing the controls never writes back
            // to the service.
            DisableNotifyCount++;

            // Within each group at most one comparison is true, so no more than one button per
            // group ends up checked. A service value outside the listed modes leaves the whole
            // group unchecked.
            UpdateStyle(this.removeMeanWavesRadioButton, Service.UnjelloTRemoveWaves == UnjelloTRemoveWavesMode.Mean);
            UpdateStyle(this.removeLongWavesRadioButton, Service.UnjelloTRemoveWaves == UnjelloTRemoveWavesMode.Long);
            UpdateStyle(this.removeExtLongWavesRadioButton, Service.UnjelloTRemoveWaves == UnjelloTRemoveWavesMode.ExtremLong);
            UpdateStyle(this.removeLowVibrRadioButton, Service.UnjelloTRemoveVibration == UnjelloTRemoveVibrationMode.LowFreq);
            UpdateStyle(this.removeMeanVibrRadioButton, Service.UnjelloTRemoveVibration == UnjelloTRemoveVibrationMode.MeanFreq);
            UpdateStyle(this.removeHighVibrRadioButton, Service.UnjelloTRemoveVibration == UnjelloTRemoveVibrationMode.HighFreq);
            UpdateStyle(this.removeUltraVibrRadioButton, Service.UnjelloTRemoveVibration == UnjelloTRemoveVibrationMode.UltraHighFreq);
            // UnjelloSensible fits the bool field in GetCurrentSmartSettings, so exactly one of
            // the two type buttons is checked.
            UpdateStyle(this.typeARadioButton, Service.UnjelloSensible == true);
            UpdateStyle(this.typeBRadioButton, Service.UnjelloSensible == false);

            // The level is -1 when the current waves, vibration and correction combination is not
            // exactly one of the presets.
            var level = GetCurrentSmartLevel();
            if (Service.RollingShutterMode == MercalliParam.RollingShutter_T)
            {
                // The chooser is one-based and its label slot 0 is empty, so preset level N shows
                // as value N+1. It is only moved when rolling-shutter mode T is active; otherwise
                // it keeps its previous value.
                this.performanceChooser.Value = level + 1;
            }

            if (initial)
            {
                // Details open on first show only when the service settings match none of the six
                // presets (level -1), so a custom mix stays visible.
                DetailsVisible = (level < 0);
            }

            // This must stay paired with the increment above. If it is skipped, every later user
            // action is ignored.
            DisableNotifyCount--;
        }

        public void UpdateLayout()
        {
            // Pinning the minimum to the preferred size keeps the details table from shrinking
            // after it has been laid out.
            this.detailsTableLayoutPanel.MinimumSize = this.detailsTableLayoutPanel.PreferredSize;

            // Size and minimum size both follow the root panel's preferred size, so the host
            // cannot shrink the control below its content once the details change.
            this.Size = this.rootPanel.PreferredSize;
            this.MinimumSize = this.rootPanel.PreferredSize;
        }

        /// <summary>
        /// Resizes this control and its hosts after the details toggle and needs a non-null Parent.
        /// Example: a parent of 320x560 around this 305x524 control gives a border of 15x36. If the
        /// new preferred size is 305x300, the parent becomes 320x336.
        /// </summary>
        public void RelayoutForm()
        {
            int HostBorderWidth;
            int HostBorderHeight;

            // When the control sits directly in a top-level host, only that host is resized.
            // Otherwise the intermediate parent is resized too.
            if (Parent.Parent == null)
            {
                // The host border is measured before the layout changes, so the same border is
                // added back onto the new preferred size.
                HostBorderWidth = Parent.Width - this.Width;
                HostBorderHeight = Parent.Height - this.Height;

                // The check button's state drives detail visibility, because the button toggles
                // itself before its Click handler calls this method.
                DetailsVisible = detailsCheckButton.Checked;
                UpdateLayout();

                var HostSize = this.PreferredSize;
                HostSize.Width += HostBorderWidth;
                HostSize.Height += HostBorderHeight;
                Parent.MinimumSize = HostSize;
                Parent.Size = HostSize;
            }
            else
            {
                // Same border measurement, taken one level up, between the grandparent and the
                // parent.
                int HostBorderWidth0 = Parent.Parent.Width - Parent.Width;
                int HostBorderHeight0 = Parent.Parent.Height - Parent.Height;

                DetailsVisible = detailsCheckButton.Checked;
                UpdateLayout();

                // The parent is first sized to this control, so that its PreferredSize below
                // includes this control's new size.
                Parent.MinimumSize = this.PreferredSize;
                Parent.Size = Parent.MinimumSize;

                var HostSize = Parent.PreferredSize;
                HostSize.Width += HostBorderWidth0;
                HostSize.Height += HostBorderHeight0;
                Parent.Parent.MinimumSize = HostSize;
                Parent.Parent.Size = HostSize;
            }
        }

        public void ApplyDefaultSettingsIfEmpty()
        {
            // A service that is not yet in mode T gets preset 0 and is switched into mode T. One
            // already in mode T keeps its values.
            if (Service.RollingShutterMode != MercalliParam.RollingShutter_T)
            {
                // ApplySmartSettings ends with ActivateRSMode, which is the call that switches the
                // service into mode T.
                ApplySmartSettings(0);
            }
        }

        private UnjelloTRemoveWavesMode GetUnjelloTRemoveWavesMode(object sender)
        {
            // A null sender asks which button is currently checked. A non-null sender asks which
            // button was clicked, whatever its checked state.
            if ((sender == this.removeMeanWavesRadioButton) || ((sender == null) && this.removeMeanWavesRadioButton.Checked))
            {
                return UnjelloTRemoveWavesMode.Mean;
            }
            if ((sender == this.removeLongWavesRadioButton) || ((sender == null) && this.removeLongWavesRadioButton.Checked))
            {
                return UnjelloTRemoveWavesMode.Long;
            }
            if ((sender == this.removeExtLongWavesRadioButton) || ((sender == null) && this.removeExtLongWavesRadioButton.Checked))
            {
                return UnjelloTRemoveWavesMode.ExtremLong;
            }
            // 1000 is outside the named modes and marks "no waves button applies". The click
            // handler compares against the same value, so both places must change together.
            return (UnjelloTRemoveWavesMode)1000;
        }

        /// <summary>
        /// Same lookup as the waves version, over the four vibration buttons; a waves or type
        /// button gets the marker value here.
        /// </summary>
        private UnjelloTRemoveVibrationMode GetUnjelloTRemoveVibrationMode(object sender)
        {
            if ((sender == this.removeLowVibrRadioButton) || ((sender == null) && this.removeLowVibrRadioButton.Checked))
            {
                return UnjelloTRemoveVibrationMode.LowFreq;
            }
            if ((sender == this.removeMeanVibrRadioButton) || ((sender == null) && this.removeMeanVibrRadioButton.Checked))
            {
                return UnjelloTRemoveVibrationMode.MeanFreq;
            }
            if ((sender == this.removeHighVibrRadioButton) || ((sender == null) && this.removeHighVibrRadioButton.Checked))
            {
                return UnjelloTRemoveVibrationMode.HighFreq;
            }
            if ((sender == this.removeUltraVibrRadioButton) || ((sender == null) && this.removeUltraVibrRadioButton.Checked))
            {
                return UnjelloTRemoveVibrationMode.UltraHighFreq;
            }
            // 1000 marks "no vibration button applies" and must match the comparison in the click
            // handler.
            return (UnjelloTRemoveVibrationMode)1000;
        }

        /// <summary>
        /// Builds preset levels 0..5. Each step strengthens vibration removal or lengthens the
        /// waves removed; all presets use the versatile correction (Sensible = true).
        /// </summary>
        private SmartSettings ComposeSmartSettings(int level)
        {
            // Starts from the default struct, and every case overwrites all three fields, so no
            // preset keeps a default value.
            SmartSettings settings = new SmartSettings();

            switch (level)
            {
                // Any level outside 0..5 falls back to preset 0. Callers filter out negative
                // levels before this point.
                default:
                case 0:
                    settings.VibrationMode = UnjelloTRemoveVibrationMode.LowFreq;
                    settings.WavesMode = UnjelloTRemoveWavesMode.Mean;
                    settings.Sensible = true;
                    break;
                case 1:
                    settings.VibrationMode = UnjelloTRemoveVibrationMode.LowFreq;
                    settings.WavesMode = UnjelloTRemoveWavesMode.Long;
                    settings.Sensible = true;
                    break;
                case 2:
                    settings.VibrationMode = UnjelloTRemoveVibrationMode.MeanFreq;
                    settings.WavesMode = UnjelloTRemoveWavesMode.Long;
                    settings.Sensible = true;
                    break;
                case 3:
                    settings.VibrationMode = UnjelloTRemoveVibrationMode.HighFreq;
                    settings.WavesMode = UnjelloTRemoveWavesMode.Long;
                    settings.Sensible = true;
                    break;
                case 4:
                    settings.VibrationMode = UnjelloTRemoveVibrationMode.UltraHighFreq;
                    settings.WavesMode = UnjelloTRemoveWavesMode.Long;
                    settings.Sensible = true;
                    break;
                case 5:
                    settings.VibrationMode = UnjelloTRemoveVibrationMode.UltraHighFreq;
                    settings.WavesMode = UnjelloTRemoveWavesMode.ExtremLong;
                    settings.Sensible = true;
                    break;
            }

            return settings;
        }

        private SmartSettings GetCurrentSmartSettings()
        {
            // Takes a snapshot of the three service values so they can be compared with a preset
            // as one unit.
            return new SmartSettings()
            {
                VibrationMode = Service.UnjelloTRemoveVibration,
                WavesMode = Service.UnjelloTRemoveWaves,
                Sensible = Service.UnjelloSensible,
            };
        }

        /// <summary>
        /// Example: service values MeanFreq, Long and Sensible true match preset 2 and return 2.
        /// With Sensible false the result is always -1, because every preset uses true.
        /// </summary>
        private int GetCurrentSmartLevel()
        {
            int Level = -1;
            SmartSettings settings = GetCurrentSmartSettings();
            // The bound 6 must match the number of cases in ComposeSmartSettings and
            // performanceChooser.Maximal. The first match wins.
            for (int i = 0; i < 6; i++)
            {
                SmartSettings item = ComposeSmartSettings(i);
                // Overload resolution picks the struct's own static Equals here, because both
                // arguments are SmartSettings.
                if (SmartSettings.Equals(settings, item))
                {
                    Level = i;
                    break;
                }
            }
            return Level;
        }

        /// <summary>
        /// Used by the chooser handlers and by ApplyDefaultSettingsIfEmpty; the level is the
        /// chooser value minus one.
        /// </summary>
        private void ApplySmartSettings(int level)
        {
            // A negative level, such as chooser value 0 giving -1, leaves the service untouched.
            if (level >= 0)
            {
                SmartSettings settings = ComposeSmartSettings(level);

                // Settings go to the service first. UpdateControlStates then reads them back to
                // restyle the controls, so this order matters.
                Service.SetUnjelloTRemoveWaves(settings.WavesMode);
                Service.SetUnjelloTRemoveVibration(settings.VibrationMode);
                Service.SetUnjelloSensible(settings.Sensible);

                // The refresh runs before the mode switch. A call made while the service is not
                // yet in mode T therefore restyles the buttons but leaves the chooser value where
                // it was.
                UpdateControlStates(false);
                ActivateRSMode();
            }
        }

        private void ActivateRSMode()
        {
            Service.SetRollingShutterMode(MercalliParam.RollingShutter_T);
        }

        /// <summary>
        /// Shared Click handler of all nine radio buttons. Example: clicking
        /// removeHighVibrRadioButton makes the waves lookup return the marker, because the sender
        /// is not a waves button, and the vibration lookup return HighFreq. Only
        /// SetUnjelloTRemoveVibration(HighFreq) runs.
        /// </summary>
        private void button_Clicked(object sender, EventArgs e)
        {
            // Both guards must pass; otherwise the click changes neither the service nor the
            // button styles.
            if (Initialized && (DisableNotifyCount == 0))
            {
                if ((sender == typeARadioButton) ||
                   (sender == typeBRadioButton))
                {
                    // typeA maps to Sensible = true and typeB to false, matching the order used in
                    // UpdateControlStates.
                    Service.SetUnjelloSensible(sender == typeARadioButton);
                }
                else
                {
                    var wavesmode = GetUnjelloTRemoveWavesMode(sender);
                    var vibrmode = GetUnjelloTRemoveVibrationMode(sender);

                    // A waves button yields no vibration mode and a vibration button yields no
                    // waves mode, so at most one setter runs per click.
                    if (wavesmode != (UnjelloTRemoveWavesMode)1000)
                    {
                        Service.SetUnjelloTRemoveWaves(wavesmode);
                    }
                    else if (vibrmode != (UnjelloTRemoveVibrationMode)1000)
                    {
                        Service.SetUnjelloTRemoveVibration(vibrmode);
                    }
                }

                // Restyles all buttons from the service's values, so each group shows exactly one
                // highlighted choice. The chooser then follows if the new mix equals a preset.
                UpdateControlStates(false);
                // Any detail change also switches the service into rolling-shutter mode T, which
                // is the mode this panel edits.
                ActivateRSMode();
            }
        }

        /// <summary>
        /// Fires both on user input and when UpdateControlStates sets Value; the guards let only
        /// user input through. Example: value 3 applies preset 2, while value 0 gives -1 and
        /// applies nothing.
        /// </summary>
        private void performanceChooser_ValueChanged(object sender, EventArgs e)
        {
            if (Initialized && (DisableNotifyCount == 0))
            {
                // The chooser value is one-based, so value 1 applies preset 0.
                ApplySmartSettings(performanceChooser.Value - 1);

                // Picking a preset closes the menu unless the details are open, since the user may
                // still want to fine-tune there.
                if (!DetailsVisible)
                {
                    // The menu closes even when chooser value 0 applied nothing.
                    OnCloseContextMenu(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// A double click applies the current preset again and always closes the menu, whether the
        /// details are open or not.
        /// </summary>
        private void performanceChooser_DoubleClick(object sender, EventArgs e)
        {
            if (Initialized && (DisableNotifyCount == 0))
            {
                ApplySmartSettings(performanceChooser.Value - 1);
                OnCloseContextMenu(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Relayout runs only on user clicks. Programmatic changes to Checked go through
        /// DetailsVisible instead.
        /// </summary>
        private void detailsCheckButton_Click(object sender, EventArgs e)
        {
            // The button's Checked state has already changed by the time this handler runs, which
            // RelayoutForm relies on.
            if (Initialized && (DisableNotifyCount == 0))
            {
                RelayoutForm();
            }
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            // Not guarded by Initialized or the counter; the designer starts this button hidden.
            OnCloseContextMenu(EventArgs.Empty);
        }

        /// <summary>
        /// Holds one complete unjello choice, so the current service values can be compared with
        /// each preset as a unit.
        /// </summary>
        private struct SmartSettings
        {
            /// <summary>
            /// Set in ComposeSmartSettings and GetCurrentSmartSettings and read back in Equals.
            /// </summary>
            public UnjelloTRemoveWavesMode WavesMode;
            public UnjelloTRemoveVibrationMode VibrationMode;
            public bool Sensible;

            /// <summary>
            /// Compares all three fields, so a preset matches only when waves, vibration and
            /// correction type all agree.
            /// </summary>
            public static bool Equals(SmartSettings a, SmartSettings b)
            {
                return (a.Sensible == b.Sensible) &&
                       (a.WavesMode == b.WavesMode) &&
                       (a.VibrationMode == b.VibrationMode);
            }
        }
    }
}
