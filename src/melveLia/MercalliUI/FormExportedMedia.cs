using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using melveLia;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using ComponentFactory.Krypton.Toolkit;

namespace melveLia.MercalliUI {

/// <summary>
/// Shows stabilized media as exported.
/// </summary>
public class FormExportedMedia : KryptonForm
{
    MediaBinComponent mMediaBin;
    MediaClip mSelectedClip;

    /// <summary>
    /// Initializes a new instance of the <see cref="FormExportedMedia"/> class.
    /// </summary>
    public FormExportedMedia() {
        InitializeComponent();
        playButton.Values.Text = Localize.Button_Play_E92230C3D2B84BCD9153DB69D6FD0246;
        kryptonWrapLabel1.Text = Localize.ToolTip_PlayStabVideo_2C8929BEF407476AB50815A40A3A0D54;
        this.Text = Localize.Title_StabilizedMedia_72CCDEAAD27743AC923B93650170C951;
    }/*FormExportedMedia*/

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
        // PrvDispose runs whenever disposing is true, even without a components container. It
        // detaches the bin handlers so the bin no longer calls into this form.
        if(disposing) {
            PrvDispose();
            if(components != null) {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }/*Dispose*/

    /// <summary>
    /// Disposes the object.
    /// </summary>
    private void PrvDispose() {
        // Going through the MediaBin setter unsubscribes both bin events. Assigning the field
        // directly would leave the handlers attached.
        MediaBin = null;
    }/*PrvDispose*/

    /// <summary>
    /// Gets or sets the media bin component to work with.
    /// </summary>
    [DefaultValue(typeof(MediaBinComponent),"null"),Category("Linking")]
    public MediaBinComponent MediaBin {
        [DebuggerStepThrough]
        get {
            return mMediaBin;
        }
        set {
            // Assigning the same bin again does nothing, so handlers are never attached twice. The
            // old bin is unhooked before the new one is hooked. The -= with a new delegate for the
            // same method removes the earlier subscription.
            if(!ReferenceEquals(mMediaBin,value)) {
                if(mMediaBin != null) {
                    mMediaBin.BinClipsChanged -= new EventHandler(mMediaBin_BinClipsChanged);
                    mMediaBin.CaretClipChanged -= new EventHandler(mMediaBin_CaretClipChanged);
                }
                mMediaBin = value;
                if(mMediaBin != null) {
                    mMediaBin.BinClipsChanged += new EventHandler(mMediaBin_BinClipsChanged);
                    mMediaBin.CaretClipChanged += new EventHandler(mMediaBin_CaretClipChanged);
                }
            }
        }
    }/*MediaBin*/

    /// <summary>
    /// Handles the CaretClipChanged event of the mMediaBin control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void mMediaBin_CaretClipChanged(object sender,EventArgs e) {
        if(!this.DesignMode) {
            OnBinChanged();
        }
    }/*mMediaBin_CaretClipChanged*/

    /// <summary>
    /// Handles the BinClipsChanged event of the mMediaBin control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void mMediaBin_BinClipsChanged(object sender,EventArgs e) {
        if(!this.DesignMode) {
            OnBinChanged();
        }
    }/*mMediaBin_BinClipsChanged*/

    /// <summary>
    /// Gets or sets the selected clip.
    /// </summary>
    /// <value>The selected clip.</value>
    MediaClip SelectedClip {
        [DebuggerStepThrough]
        get {
            return mSelectedClip;
        }
        set {
            // The play button follows the selection here. OnBinChanged overrides this again when
            // the clip has no usable file name.
            if(!ReferenceEquals(mSelectedClip,value)) {
                mSelectedClip = value;
                playButton.Enabled = (mSelectedClip != null);
            }
        }
    }/*SelectedClip*/

    /// <summary>
    /// Called when the bin or its caret clip changed.
    /// </summary>
    void OnBinChanged() {
        string fileName = null;

        if((MediaBin == null) || (MediaBin.BinClips == null)) {
            SelectedClip = null;
        }
        else {
            // With no caret clip, the form shows the bin's next-or-first clip without moving the
            // caret.
            if(MediaBin.CaretClip == null) {
                SelectedClip = MediaBin.GetNextOrFirstClip();
            }
            else {
                SelectedClip = MediaBin.CaretClip;
            }
        }
        if(SelectedClip != null) {
            fileName = System.IO.Path.GetFileName(SelectedClip.FileName);
        }
        if(string.IsNullOrEmpty(fileName)) {
            playButton.Text = "";
            playButton.Enabled = false;
        }
        else {
            playButton.Enabled = true;
            // AutoSize is off so the button can be sized by hand. It grows to fit a long file name
            // but never shrinks, so it keeps the widest size seen so far.
            playButton.AutoSize = false;
            playButton.Text = fileName;
            Size preferredSize = playButton.PreferredSize;
            playButton.Size = new Size(Math.Max(playButton.Size.Width,preferredSize.Width),
                                        Math.Max(playButton.Size.Height,preferredSize.Height));
        }

        bool havePredClip = false;
        bool haveNextClip = false;

        // Navigation stays disabled while nothing is selected.
        if(SelectedClip != null) {
            havePredClip = (MediaBin.GetPredOrLastClip() != null);
            haveNextClip = (MediaBin.GetNextOrFirstClip() != null);
        }
        predButton.Enabled = havePredClip;
        nextButton.Enabled = haveNextClip;
    }/*OnBinChanged*/

    /// <summary>
    /// Centers on owner.
    /// </summary>
    void CenterOnOwner() {
        if(this.Owner == null) {
            return;
        }
        int x,y;

        // For example, an owner at X 100 that is 800 wide, with this form 389 wide, gives 100 +
        // 411 / 2 = 305 (integer division).
        x = Owner.Location.X + (Owner.Size.Width - this.Size.Width) / 2;
        y = Owner.Location.Y + (Owner.Size.Height - this.Size.Height) / 2;
        // The clamp keeps the form's corner off negative coordinates when a small owner sits near
        // the top or left screen edge.
        if(x < 0) x = 0;
        if(y < 0) y = 0;
        this.Location = new Point(x,y);
    }/*CenterOnOwner*/

    /// <summary>
    /// Selects the pred clip.
    /// </summary>
    void SelectPredClip() {
        if(MediaBin != null) {
            // Only the caret is moved here. The buttons and the label change only when
            // OnBinChanged runs.
            MediaBin.CaretClip = MediaBin.GetPredOrLastClip();
        }
    }/*SelectPredClip*/

    /// <summary>
    /// Selects the next clip.
    /// </summary>
    void SelectNextClip() {
        if(MediaBin != null) {
            MediaBin.CaretClip = MediaBin.GetNextOrFirstClip();
        }
    }/*SelectNextClip*/

    /// <summary>
    /// Called when we were loaded.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void FormExportedMedia_Load(object sender,EventArgs e) {
        MedullaClr.Medulla.VerboseEvent("FormExportedMedia::FormExportedMedia_Load");
        if(!this.DesignMode) {
            // Centering runs before OnBinChanged, so it uses the form's size before the play
            // button is widened for the file name.
            CenterOnOwner();
            OnBinChanged();
        }
    }/*FormExportedMedia_Load*/

    /// <summary>
    /// Called when play button got clicked.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void playButton_Click(object sender,EventArgs e) {
        MedullaClr.Medulla.VerboseEvent("FormExportedMedia::playButton_Click");
        try {
            // Process.Start opens the file with its associated program. SelectedClip is non-null
            // whenever the play button is enabled.
            System.Diagnostics.Process.Start(SelectedClip.FileName);
        }
        catch(Exception ex) {
            // Failures such as a missing file or no associated program are shown to the user
            // instead of escaping the click handler.
            MessageBox.Show(ex.Message,Localize.Title_Error_7866AE3950D24762939DF1163877635E,MessageBoxButtons.OK,MessageBoxIcon.Error);
        }
    }/*playButton_Click*/

    /// <summary>
    /// Called when the previous clip button got clicked.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void predButton_Click(object sender,EventArgs e) {
        MedullaClr.Medulla.VerboseEvent("FormExportedMedia::predButton_Click");
        SelectPredClip();
    }/*predButton_Click*/

    /// <summary>
    /// Called when the next clip button got clicked.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void nextButton_Click(object sender,EventArgs e) {
        MedullaClr.Medulla.VerboseEvent("FormExportedMedia::nextButton_Click");
        SelectNextClip();
    }/*nextButton_Click*/

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormExportedMedia));
        this.kryptonPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.playButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
        this.kryptonWrapLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
        this.predButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
        this.nextButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
        ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).BeginInit();
        this.kryptonPanel.SuspendLayout();
        this.tableLayoutPanel1.SuspendLayout();
        this.SuspendLayout();
        //
        // kryptonPanel
        //
        this.kryptonPanel.AutoSize = true;
        this.kryptonPanel.Controls.Add(this.tableLayoutPanel1);
        this.kryptonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.kryptonPanel.Location = new System.Drawing.Point(0,0);
        this.kryptonPanel.Name = "kryptonPanel";
        this.kryptonPanel.Size = new System.Drawing.Size(389,70);
        this.kryptonPanel.TabIndex = 0;
        //
        // tableLayoutPanel1
        //
        this.tableLayoutPanel1.AutoSize = true;
        this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
        this.tableLayoutPanel1.ColumnCount = 5;
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent,50F));
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent,50F));
        this.tableLayoutPanel1.Controls.Add(this.playButton,1,0);
        this.tableLayoutPanel1.Controls.Add(this.kryptonWrapLabel1,1,1);
        this.tableLayoutPanel1.Controls.Add(this.predButton,2,0);
        this.tableLayoutPanel1.Controls.Add(this.nextButton,3,0);
        this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel1.Location = new System.Drawing.Point(0,0);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(4);
        this.tableLayoutPanel1.RowCount = 1;
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent,100F));
        this.tableLayoutPanel1.Size = new System.Drawing.Size(389,70);
        this.tableLayoutPanel1.TabIndex = 1;
        //
        // playButton
        //
        this.playButton.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.playButton.AutoSize = true;
        this.playButton.Location = new System.Drawing.Point(33,7);
        this.playButton.MinimumSize = new System.Drawing.Size(280,28);
        this.playButton.Name = "playButton";
        this.playButton.Size = new System.Drawing.Size(280,30);
        this.playButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(12,-1,12,-1);
        this.playButton.TabIndex = 0;
        this.playButton.Values.Image = ((System.Drawing.Image)(resources.GetObject("playButton.Values.Image")));
        this.playButton.Values.Text = "Play";
        this.playButton.Click += new System.EventHandler(this.playButton_Click);
        //
        // kryptonWrapLabel1
        //
        this.tableLayoutPanel1.SetColumnSpan(this.kryptonWrapLabel1,3);
        this.kryptonWrapLabel1.Font = new System.Drawing.Font("Segoe UI",8.5F);
        this.kryptonWrapLabel1.ForeColor = System.Drawing.Color.Silver;
        this.kryptonWrapLabel1.Location = new System.Drawing.Point(33,40);
        this.kryptonWrapLabel1.Name = "kryptonWrapLabel1";
        this.kryptonWrapLabel1.Size = new System.Drawing.Size(270,15);
        this.kryptonWrapLabel1.StateNormal.TextColor = System.Drawing.Color.Silver;
        this.kryptonWrapLabel1.Text = "Click the play-button to open the stabilized video.";
        //
        // predButton
        //
        this.predButton.AutoSize = true;
        this.predButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
        this.predButton.Dock = System.Windows.Forms.DockStyle.Left;
        this.predButton.Location = new System.Drawing.Point(319,7);
        this.predButton.Margin = new System.Windows.Forms.Padding(3,3,0,3);
        this.predButton.Name = "predButton";
        this.predButton.Size = new System.Drawing.Size(18,30);
        this.predButton.TabIndex = 2;
        this.predButton.Values.Text = "<";
        this.predButton.Click += new System.EventHandler(this.predButton_Click);
        //
        // nextButton
        //
        this.nextButton.AutoSize = true;
        this.nextButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
        this.nextButton.Dock = System.Windows.Forms.DockStyle.Left;
        this.nextButton.Location = new System.Drawing.Point(337,7);
        this.nextButton.Margin = new System.Windows.Forms.Padding(0,3,3,3);
        this.nextButton.Name = "nextButton";
        this.nextButton.Size = new System.Drawing.Size(18,30);
        this.nextButton.TabIndex = 3;
        this.nextButton.Values.Text = ">";
        this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
        //
        // FormExportedMedia
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F,13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoSize = true;
        this.ClientSize = new System.Drawing.Size(389,70);
        this.Controls.Add(this.kryptonPanel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "FormExportedMedia";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.StateCommon.Border.Color1 = System.Drawing.Color.ForestGreen;
        this.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
        this.StateCommon.Border.Width = 2;
        this.StateCommon.Header.Back.Color1 = System.Drawing.Color.ForestGreen;
        this.Text = "Stabilized Media";
        this.Load += new System.EventHandler(this.FormExportedMedia_Load);
        ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).EndInit();
        this.kryptonPanel.ResumeLayout(false);
        this.kryptonPanel.PerformLayout();
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel1.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    #endregion

    private System.ComponentModel.IContainer components;
    private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel;
    private ComponentFactory.Krypton.Toolkit.KryptonButton playButton;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel kryptonWrapLabel1;
    private ComponentFactory.Krypton.Toolkit.KryptonButton predButton;
    private ComponentFactory.Krypton.Toolkit.KryptonButton nextButton;

}/*FormExportedMedia*/

}/*melveLia.MercalliUI*/
