// Stand-in for the ComponentFactory.Krypton.Navigator part of the ComponentFactory.Krypton UI toolkit,
// written from its callers in this program.
// A page of a navigator or workspace cell: a panel holding the page's content, with the text and
// image its tab shows.

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Navigator
{
	public class KryptonPage : Panel, ISupportInitialize
	{
		string mTextTitle;
		string mToolTipTitle;
		Image mImageSmall;

		public KryptonPage()
		{
			StateCommon = new PageState(this);
			StateNormal = new PageState(this);
			AutoHiddenSlideSize = new Size(200, 200);
			MinimumSize = new Size(50, 50);
		}

		public KryptonPage(string text) : this()
		{
			Text = text;
		}

		/// <summary>The navigator or cell showing this page, if any.</summary>
		internal KryptonNavigator Navigator { get; set; }

		/// <summary>The text the page's tab shows.</summary>
		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		public override string Text
		{
			get { return base.Text; }
			set
			{
				base.Text = value;
				TabChanged();
			}
		}

		/// <summary>The page's title; the tab shows it where Text is empty.</summary>
		public string TextTitle
		{
			get { return mTextTitle; }
			set { mTextTitle = value; TabChanged(); }
		}

		/// <summary>The small image the page's tab shows before its text.</summary>
		public Image ImageSmall
		{
			get { return mImageSmall; }
			set { mImageSmall = value; TabChanged(); }
		}

		/// <summary>The title of the tab's tool tip; shown with the page text when the mouse rests on the tab.</summary>
		public string ToolTipTitle
		{
			get { return mToolTipTitle; }
			set { mToolTipTitle = value; TabChanged(); }
		}

		public string ToolTipBody { get; set; }
		public string UniqueName { get; set; }
		public int Flags { get; set; }
		public bool LastVisibleSet { get; set; }
		public Size AutoHiddenSlideSize { get; set; }

		/// <summary>Colours the page's tab is drawn with whatever its state.</summary>
		public PageState StateCommon { get; private set; }

		/// <summary>Colours the page's tab is drawn with when it is not selected.</summary>
		public PageState StateNormal { get; private set; }

		/// <summary>A disabled page shows its tab greyed, and the user cannot select it.</summary>
		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			TabChanged();
		}

		/// <summary>The text shown on the page's tab.</summary>
		internal string TabText
		{
			get { return string.IsNullOrEmpty(Text) ? (TextTitle ?? string.Empty) : Text; }
		}

		internal void TabChanged()
		{
			if (Navigator != null)
				Navigator.PageTabChanged(this);
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>Colours of one state of the page's tab.</summary>
		public class PageState
		{
			internal PageState(KryptonPage page)
			{
				RibbonTab = new PageRibbonTab(page);
			}

			public PageRibbonTab RibbonTab { get; private set; }
		}

		public class PageRibbonTab
		{
			internal PageRibbonTab(KryptonPage page)
			{
				TabDraw = new PageTabDraw(page);
			}

			public PageTabDraw TabDraw { get; private set; }
		}

		public class PageTabDraw
		{
			readonly KryptonPage mPage;
			Color mBackColor1 = Color.Empty;
			Color mBackColor2 = Color.Empty;

			internal PageTabDraw(KryptonPage page)
			{
				mPage = page;
			}

			public Color BackColor1
			{
				get { return mBackColor1; }
				set { mBackColor1 = value; mPage.TabChanged(); }
			}

			/// <summary>The colour the tab is filled with towards its lower edge.</summary>
			public Color BackColor2
			{
				get { return mBackColor2; }
				set { mBackColor2 = value; mPage.TabChanged(); }
			}
		}
	}
}
