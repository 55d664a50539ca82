/*
 * Builds a context menu whose items read and change the options of a FrameViewControl. On/off
 * items flip one of the view's boolean options. Value items carry a render scale or deinterlace
 * mode in their Tag and set that value. Both click handlers then call SaveSettings on the view.
 * Menu_Opening sets every check from the view just before the menu shows, so the menu keeps no
 * option state of its own. Setting FrameView installs the menu as the view's context menu and,
 * outside the designer, loads the view's settings.
 */
namespace melveLia.MedullaClr.MediaClr.FormControls
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Windows.Forms;
	using melveLia.MedullaClr.MediaClr;

	/// <summary>
	/// The context menu of a frame view with its playback and display options: high rate,
	/// smaller playback resolution, low latency, playback details, the image size during
	/// playback and at pause, and which interlace fields are shown. The options are loaded from
	/// the view's saved settings when the view is linked and saved again after each change.
	/// </summary>
	public class FrameViewOptionMenuComponent : Component, ISupportInitialize
	{
		/// <summary>
		/// Each scale becomes one entry in both size submenus, and the entry's Tag holds that same
		/// float. Menu_Opening compares these values with the view's scale for exact equality, so a
		/// view scale outside this list leaves no size entry checked.
		/// </summary>
		private static readonly float[] RenderScales = new float[] { 1f, 0.5f, 0.25f };

		private FrameViewControl mFrameView;

		private ContextMenuStrip Menu;
		private ToolStripMenuItem highRateItem;
		private ToolStripMenuItem smallerResolutionItem;
		private ToolStripMenuItem lowLatencyItem;
		private ToolStripMenuItem showDetailsItem;
		private ToolStripMenuItem playbackSizeItem;
		private ToolStripMenuItem pauseSizeItem;
		private ToolStripMenuItem interlaceItem;

		public FrameViewOptionMenuComponent()
		{
			InitializeComponent();
		}

		public FrameViewOptionMenuComponent(IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			Menu = new ContextMenuStrip();
			Menu.Opening += new CancelEventHandler(Menu_Opening);

			ToolStripMenuItem playbackItem = new ToolStripMenuItem(Localize.Txt_Standard_PlaybackOptions_6CB29176E4B54F0A8DF3A3636BFCF92F);
			playbackItem.Enabled = false;

			highRateItem = CreateOptionItem(Localize.Txt_Button_HighRate_7E9CE20FF4034E7B9E84FC75EA1511FF, Localize.Txt_ToolTip_HighRate_8D4D7C3B9DCA4395B09213C7E3EE99FD);
			smallerResolutionItem = CreateOptionItem(Localize.Txt_Button_SmallerResolutionPermitted_76C3DA2314674FDFBBFD74E23CF4AA40, Localize.Txt_ToolTip_SmallerResolutionPermitted_CAB05B0E123B4E2FBC9016860ECED674);
			lowLatencyItem = CreateOptionItem(Localize.Txt_Button_LowLatency_ACD09884A79A4AD995B94C5A0290F9C2, Localize.Txt_ToolTip_LowLatency_73E564A7B93D4A35863F2A331E3ACF8E);
			showDetailsItem = CreateOptionItem(Localize.Txt_Button_PlaybackShowDetails_E6EEE0EE53164B6AABF1FB53681D0F46, null);

			playbackSizeItem = new ToolStripMenuItem(Localize.Txt_Status_PlaybackImageSize_C0BC0F9F2B154C17AA3AA148C3475344);
			pauseSizeItem = new ToolStripMenuItem(Localize.Txt_Status_PauseImageSize_A6098D93CB0E459EB37F216CCCC3C6A1);
			foreach (float scale in RenderScales)
			{
				playbackSizeItem.DropDownItems.Add(CreateValueItem(ScaleText(scale), scale));
				pauseSizeItem.DropDownItems.Add(CreateValueItem(ScaleText(scale), scale));
			}

			interlaceItem = new ToolStripMenuItem(Localize.Txt_Standard_InterlaceOptions_CE42F07A034C4560A1164E43B4B25DAA);
			interlaceItem.DropDownItems.Add(CreateValueItem(Localize.Txt_ListOption_BothFields_E465A07EC58643D0BA0E8C1D223BB79A, MedullaMedia.DeinterlaceModeType.None));
			interlaceItem.DropDownItems.Add(CreateValueItem(Localize.Txt_ListOption_OnlyTopField_C45F0840129C45408D34CADA02BDF8EE, MedullaMedia.DeinterlaceModeType.OnlyTopField));
			interlaceItem.DropDownItems.Add(CreateValueItem(Localize.Txt_ListOption_OnlyBottomField_26F9EB502BE64C2BA34110EAD274C9EA, MedullaMedia.DeinterlaceModeType.OnlyBottomField));

			Menu.Items.AddRange(new ToolStripItem[] {
				playbackItem, highRateItem, smallerResolutionItem, lowLatencyItem, showDetailsItem,
				new ToolStripSeparator(), playbackSizeItem, pauseSizeItem,
				new ToolStripSeparator(), interlaceItem });
		}

		/// <summary>
		/// Items built here are on/off options. Their click is told apart by comparing the sender
		/// with the stored item fields.
		/// </summary>
		private ToolStripMenuItem CreateOptionItem(string text, string toolTip)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(text);
			item.ToolTipText = toolTip;
			item.Click += new EventHandler(OptionItem_Click);
			return item;
		}

		/// <summary>
		/// Items built here set the value in their Tag. Their click is told apart by their parent
		/// submenu.
		/// </summary>
		private ToolStripMenuItem CreateValueItem(string text, object value)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(text);
			item.Tag = value;
			item.Click += new EventHandler(ValueItem_Click);
			return item;
		}

		/// <summary>
		/// 1 gives "1:1", 0.5 gives "1:2".
		/// </summary>
		private static string ScaleText(float scale)
		{
			// 0.25 gives 1 / 0.25 = 4, so "1:4".
			return "1:" + Math.Round(1 / scale);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Going through the setter takes the menu off the view before the menu is
				// disposed.
				this.FrameView = null;
				Menu.Dispose();
			}
			base.Dispose(disposing);
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		/// <summary>
		/// The view whose options the menu shows; the menu becomes its context menu.
		/// </summary>
		[Category("Linking")]
		[DefaultValue(null)]
		public FrameViewControl FrameView
		{
			[DebuggerStepThrough]
			get { return mFrameView; }
			set
			{
				if (mFrameView != value)
				{
					// The view's context menu is cleared only if it is still this menu, so a menu
					// assigned to the view since then is left in place.
					if (mFrameView != null && mFrameView.ContextMenuStrip == Menu)
						mFrameView.ContextMenuStrip = null;
					mFrameView = value;
					if (mFrameView != null)
					{
						mFrameView.ContextMenuStrip = Menu;
						if (!DesignMode)
							mFrameView.LoadSettings();
					}
				}
			}
		}

		/// <summary>
		/// The checks show the view's options as they are when the menu opens.
		/// </summary>
		private void Menu_Opening(object sender, CancelEventArgs e)
		{
			// With no view linked, the menu does not open at all.
			if (mFrameView == null)
			{
				e.Cancel = true;
				return;
			}
			highRateItem.Checked = mFrameView.UseHighPlaybackRateEnabled;
			smallerResolutionItem.Checked = mFrameView.ReducePlaybackFrameSizeAtLowSpeedEnabled;
			lowLatencyItem.Checked = mFrameView.UseNonePlaybackLatency;
			showDetailsItem.Checked = mFrameView.PlayDetailsViewVisible;
			foreach (ToolStripMenuItem item in playbackSizeItem.DropDownItems)
				item.Checked = (float)item.Tag == mFrameView.MaximumPlaybackRenderScale;
			foreach (ToolStripMenuItem item in pauseSizeItem.DropDownItems)
				item.Checked = (float)item.Tag == mFrameView.MaximumPauseRenderScale;
			foreach (ToolStripMenuItem item in interlaceItem.DropDownItems)
				item.Checked = (MedullaMedia.DeinterlaceModeType)item.Tag == mFrameView.DisplayFieldType;
		}

		private void OptionItem_Click(object sender, EventArgs e)
		{
			if (mFrameView == null)
				return;
			// The new value is the opposite of the check that Menu_Opening showed.
			bool value = !((ToolStripMenuItem)sender).Checked;
			if (sender == highRateItem)
				mFrameView.UseHighPlaybackRateEnabled = value;
			else if (sender == smallerResolutionItem)
				mFrameView.ReducePlaybackFrameSizeAtLowSpeedEnabled = value;
			else if (sender == lowLatencyItem)
				mFrameView.UseNonePlaybackLatency = value;
			else if (sender == showDetailsItem)
				mFrameView.PlayDetailsViewVisible = value;
			mFrameView.SaveSettings();
		}

		private void ValueItem_Click(object sender, EventArgs e)
		{
			if (mFrameView == null)
				return;
			ToolStripMenuItem item = (ToolStripMenuItem)sender;
			// The same scale values appear under both size submenus, so the parent item decides
			// which option changes.
			if (item.OwnerItem == playbackSizeItem)
				mFrameView.MaximumPlaybackRenderScale = (float)item.Tag;
			else if (item.OwnerItem == pauseSizeItem)
				mFrameView.MaximumPauseRenderScale = (float)item.Tag;
			else if (item.OwnerItem == interlaceItem)
				mFrameView.DisplayFieldType = (MedullaMedia.DeinterlaceModeType)item.Tag;
			mFrameView.SaveSettings();
		}
	}
}
