// Stand-in for the ComponentFactory.Krypton.Ribbon part of the ComponentFactory.Krypton UI toolkit,
// written from its callers in this program.
// The ribbon's application button and what its menu shows: the menu entries, the recent
// documents and the buttons below them.

using System.ComponentModel;
using System.Drawing;
using ComponentFactory.Krypton.Toolkit;

namespace ComponentFactory.Krypton.Ribbon
{
	public class RibbonAppButton
	{
		readonly KryptonRibbon mRibbon;
		string mAppButtonText = "File";
		Image mAppButtonImage;
		bool mAppButtonVisible = true;

		internal RibbonAppButton(KryptonRibbon ribbon)
		{
			mRibbon = ribbon;
			AppButtonMenuItems = new KryptonContextMenuCollection();
			AppButtonSpecs = new ButtonSpecCollection<ButtonSpecAppMenu>();
			// The recent documents show only in the menu, so changing them leaves the ribbon as it is.
			AppButtonRecentDocs = new KryptonRibbonCollection<KryptonRibbonRecentDoc>(null);
			AppButtonShowRecentDocs = true;
			AppButtonRecentDocsTitle = "Recent Documents";
		}

		/// <summary>The entries of the application menu, top to bottom.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public KryptonContextMenuCollection AppButtonMenuItems { get; private set; }

		/// <summary>The buttons shown below the menu's entries.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ButtonSpecCollection<ButtonSpecAppMenu> AppButtonSpecs { get; private set; }

		/// <summary>The recent documents the menu lists.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public KryptonRibbonCollection<KryptonRibbonRecentDoc> AppButtonRecentDocs { get; private set; }

		public bool AppButtonShowRecentDocs { get; set; }
		public string AppButtonRecentDocsTitle { get; set; }

		/// <summary>The text on the application button.</summary>
		public string AppButtonText
		{
			get { return mAppButtonText; }
			set { mAppButtonText = value ?? string.Empty; mRibbon.ModelChanged(true); }
		}

		/// <summary>The image on the application button, before its text.</summary>
		public Image AppButtonImage
		{
			get { return mAppButtonImage; }
			set { mAppButtonImage = value; mRibbon.ModelChanged(true); }
		}

		public bool AppButtonVisible
		{
			get { return mAppButtonVisible; }
			set { mAppButtonVisible = value; mRibbon.ModelChanged(true); }
		}
	}
}
