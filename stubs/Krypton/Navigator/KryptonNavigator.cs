// Stand-in for the ComponentFactory.Krypton.Navigator part of the ComponentFactory.Krypton UI toolkit,
// written from its callers in this program.
// A navigator: a bar of tabs, one a page, and below (or above) it the selected page's content.
// The user selects a page by clicking its tab. The bar's close, context and next/previous buttons
// are not drawn (every caller hides them).

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ComponentFactory.Krypton.Navigator
{
	public class KryptonNavigator : Control, ISupportInitialize
	{
		readonly NavigatorTabBar mTabBar;
		int mSelectedIndex = -1;
		KryptonPage mSelectedPage;
		NavigatorMode mNavigatorMode = NavigatorMode.BarTabGroup;
		int mInit;

		public KryptonNavigator()
		{
			SetStyle(ControlStyles.ContainerControl, true);
			Pages = new KryptonPageCollection(this);
			Bar = new NavigatorBar(this);
			Button = new NavigatorButton();
			PageBackStyle = PaletteBackStyle.ControlClient;
			mTabBar = new NavigatorTabBar(this);
			Controls.Add(mTabBar);
			Size = new Size(250, 150);
		}

		/// <summary>Raised when another page becomes the selected one.</summary>
		public event EventHandler SelectedPageChanged;

		/// <summary>Raised when the user clicks into the navigator: its tabs or its page.</summary>
		internal event EventHandler UserActivated;

		/// <summary>The navigator's pages, in the order of their tabs.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public KryptonPageCollection Pages { get; private set; }

		/// <summary>How the tab bar is laid out and drawn.</summary>
		public NavigatorBar Bar { get; private set; }

		/// <summary>Which bar buttons show.</summary>
		public NavigatorButton Button { get; private set; }

		public PaletteBackStyle PageBackStyle { get; set; }
		public bool AllowPageDrag { get; set; }
		public bool AllowTabFocus { get; set; }

		/// <summary>How the pages are shown: tabs with the page, only the tabs, or check buttons with the page.</summary>
		public NavigatorMode NavigatorMode
		{
			get { return mNavigatorMode; }
			set
			{
				mNavigatorMode = value;
				UpdatePageVisibility();
				RefreshBar();
			}
		}

		/// <summary>The index of the selected page, -1 with no pages.</summary>
		public int SelectedIndex
		{
			get { return mSelectedPage == null ? -1 : Pages.IndexOf(mSelectedPage); }
			set
			{
				mSelectedIndex = value;
				if (value >= 0 && value < Pages.Count)
					SelectedPage = Pages[value];
				else if (Pages.Count == 0)
					SelectedPage = null;
			}
		}

		/// <summary>The page whose content shows; setting it selects the page even when it is disabled.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public KryptonPage SelectedPage
		{
			get { return mSelectedPage; }
			set
			{
				if (value != null && !Pages.Contains(value))
					return;
				if (mSelectedPage == value)
					return;
				mSelectedPage = value;
				mSelectedIndex = value == null ? -1 : Pages.IndexOf(value);
				UpdatePageVisibility();
				RefreshBar();
				OnSelectedPageChanged(EventArgs.Empty);
			}
		}

		protected virtual void OnSelectedPageChanged(EventArgs e)
		{
			SelectedPageChanged?.Invoke(this, e);
		}

		public void BeginInit()
		{
			mInit++;
		}

		public void EndInit()
		{
			if (mInit > 0)
				mInit--;
			if (mInit == 0)
			{
				if (mSelectedPage == null && Pages.Count > 0)
					SelectedPage = Pages[Math.Max(0, Math.Min(mSelectedIndex, Pages.Count - 1))];
				UpdatePageVisibility();
				RefreshBar();
			}
		}

		internal void PagesChanged()
		{
			if (mSelectedPage != null && !Pages.Contains(mSelectedPage))
				mSelectedPage = null;
			if (mSelectedPage == null && Pages.Count > 0)
			{
				int index = Math.Max(0, Math.Min(mSelectedIndex, Pages.Count - 1));
				mSelectedPage = Pages[index];
				UpdatePageVisibility();
				RefreshBar();
				OnSelectedPageChanged(EventArgs.Empty);
				return;
			}
			UpdatePageVisibility();
			RefreshBar();
		}

		internal void PageTabChanged(KryptonPage page)
		{
			RefreshBar();
		}

		internal void RefreshBar()
		{
			PerformLayout();
			mTabBar.Invalidate();
		}

		/// <summary>The user clicked a tab: it selects an enabled page and makes the navigator the active one.</summary>
		internal void TabClicked(KryptonPage page)
		{
			if (page != null && page.Enabled && Enabled)
				SelectedPage = page;
			OnUserActivated();
		}

		internal void OnUserActivated()
		{
			UserActivated?.Invoke(this, EventArgs.Empty);
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			OnUserActivated();
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			mTabBar.Invalidate();
		}

		void UpdatePageVisibility()
		{
			bool showContent = mNavigatorMode != NavigatorMode.BarRibbonTabOnly;
			foreach (KryptonPage page in Pages)
				page.Visible = showContent && page == mSelectedPage;
		}

		public override Size GetPreferredSize(Size proposedSize)
		{
			int width = proposedSize.Width > 0 && proposedSize.Width < int.MaxValue ? proposedSize.Width : Width;
			int barHeight = mTabBar.MeasureHeight(width);
			if (mNavigatorMode == NavigatorMode.BarRibbonTabOnly)
				return new Size(width, barHeight);
			return new Size(width, Math.Max(Height, barHeight + 20));
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			Rectangle area = ClientRectangle;
			int barHeight = mTabBar.MeasureHeight(area.Width);
			if (mNavigatorMode == NavigatorMode.BarRibbonTabOnly)
			{
				mTabBar.Bounds = area;
				return;
			}
			Rectangle pageArea;
			if (Bar.BarOrientation == VisualOrientation.Bottom)
			{
				mTabBar.Bounds = new Rectangle(area.Left, area.Bottom - barHeight, area.Width, barHeight);
				pageArea = new Rectangle(area.Left, area.Top, area.Width, Math.Max(0, area.Height - barHeight));
			}
			else
			{
				mTabBar.Bounds = new Rectangle(area.Left, area.Top, area.Width, barHeight);
				pageArea = new Rectangle(area.Left, area.Top + barHeight, area.Width, Math.Max(0, area.Height - barHeight));
			}
			foreach (KryptonPage page in Pages)
				page.Bounds = pageArea;
		}

		/// <summary>The pages of a navigator. Adding a page puts its content into the navigator.</summary>
		public class KryptonPageCollection : Collection<KryptonPage>
		{
			readonly KryptonNavigator mOwner;

			internal KryptonPageCollection(KryptonNavigator owner)
			{
				mOwner = owner;
			}

			public void AddRange(KryptonPage[] pages)
			{
				foreach (KryptonPage page in pages)
					Add(page);
			}

			protected override void InsertItem(int index, KryptonPage item)
			{
				if (item == null)
					throw new ArgumentNullException("item");
				base.InsertItem(index, item);
				Attach(item);
				mOwner.PagesChanged();
			}

			protected override void SetItem(int index, KryptonPage item)
			{
				Detach(this[index]);
				base.SetItem(index, item);
				Attach(item);
				mOwner.PagesChanged();
			}

			protected override void RemoveItem(int index)
			{
				KryptonPage page = this[index];
				base.RemoveItem(index);
				Detach(page);
				mOwner.PagesChanged();
			}

			protected override void ClearItems()
			{
				List<KryptonPage> pages = new List<KryptonPage>(this);
				base.ClearItems();
				foreach (KryptonPage page in pages)
					Detach(page);
				mOwner.PagesChanged();
			}

			void Attach(KryptonPage page)
			{
				if (page.Navigator != null && page.Navigator != mOwner)
					page.Navigator.Pages.Remove(page);
				page.Navigator = mOwner;
				page.Visible = false;
				mOwner.Controls.Add(page);
			}

			void Detach(KryptonPage page)
			{
				if (page.Navigator == mOwner)
					page.Navigator = null;
				mOwner.Controls.Remove(page);
			}
		}

		/// <summary>How the navigator's tab bar is laid out and drawn.</summary>
		public class NavigatorBar
		{
			readonly KryptonNavigator mOwner;
			VisualOrientation mBarOrientation = VisualOrientation.Top;
			BarMultiline mBarMultiline = BarMultiline.Singleline;
			TabStyle mTabStyle = TabStyle.HighProfile;
			TabBorderStyle mTabBorderStyle = TabBorderStyle.SquareEqualSmall;

			internal NavigatorBar(KryptonNavigator owner)
			{
				mOwner = owner;
			}

			public bool BarAnimation { get; set; }

			/// <summary>Top puts the tabs above the page, Bottom below it.</summary>
			public VisualOrientation BarOrientation
			{
				get { return mBarOrientation; }
				set { mBarOrientation = value; mOwner.RefreshBar(); }
			}

			public BarMultiline BarMultiline
			{
				get { return mBarMultiline; }
				set { mBarMultiline = value; mOwner.RefreshBar(); }
			}

			public TabStyle TabStyle
			{
				get { return mTabStyle; }
				set { mTabStyle = value; mOwner.RefreshBar(); }
			}

			/// <summary>The Slant styles draw each tab with a slanted far edge.</summary>
			public TabBorderStyle TabBorderStyle
			{
				get { return mTabBorderStyle; }
				set { mTabBorderStyle = value; mOwner.RefreshBar(); }
			}
		}

		/// <summary>Which of the bar's buttons show. Kept as set; the stand-in draws none of them.</summary>
		public class NavigatorButton
		{
			internal NavigatorButton()
			{
				CloseButtonDisplay = ButtonDisplay.Logic;
				ContextButtonDisplay = ButtonDisplay.Logic;
				NextButtonDisplay = ButtonDisplay.Logic;
				PreviousButtonDisplay = ButtonDisplay.Logic;
				ButtonDisplayLogic = ButtonDisplayLogic.Context;
			}

			public ButtonDisplay CloseButtonDisplay { get; set; }
			public ButtonDisplay ContextButtonDisplay { get; set; }
			public ButtonDisplay NextButtonDisplay { get; set; }
			public ButtonDisplay PreviousButtonDisplay { get; set; }
			public ButtonDisplayLogic ButtonDisplayLogic { get; set; }
		}
	}
}
