// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// A set of style values for the program's controls (labels, headers, buttons, tabs, context menus,
// ribbon, status strip), given in the designer. There is no drawing engine behind it: controls and
// menus read the plain colours and fonts from the global palette (KryptonManager.GlobalPalette).

using System;
using System.ComponentModel;
using System.Drawing;

namespace ComponentFactory.Krypton.Toolkit
{
	public class KryptonPalette : Component
	{
		private PaletteMode basePaletteMode = PaletteMode.Office2010Black;

		public KryptonPalette()
		{
			Action changed = OnPalettePaint;
			Common = new PaletteStates<PaletteTriple>(c => new PaletteTriple(c), changed);
			ButtonStyles = new PaletteButtonStyles(changed);
			ContextMenu = new PaletteStates<PaletteContextMenuState>(c => new PaletteContextMenuState(c), changed);
			FormStyles = new PaletteFormStyles(changed);
			HeaderStyles = new PaletteHeaderStyles(changed);
			LabelStyles = new PaletteLabelStyles(changed);
			Ribbon = new PaletteRibbonStyles(changed);
			TabStyles = new PaletteTabStyles(changed);
			ToolMenuStatus = new PaletteToolMenuStatus(changed);
		}

		public KryptonPalette(IContainer container) : this()
		{
			if (container != null) container.Add(this);
		}

		/// <summary>Raised when a value of the palette changes.</summary>
		public event EventHandler PalettePaint;

		/// <summary>
		/// Setting the base mode changes no stored value and only raises PalettePaint. In Krypton,
		/// the base palette named here supplies every value the palette leaves unset.
		/// </summary>
		public PaletteMode BasePaletteMode
		{
			get { return basePaletteMode; }
			set { basePaletteMode = value; OnPalettePaint(); }
		}

		public PaletteStates<PaletteTriple> Common { get; private set; }
		public PaletteButtonStyles ButtonStyles { get; private set; }
		public PaletteStates<PaletteContextMenuState> ContextMenu { get; private set; }
		public PaletteFormStyles FormStyles { get; private set; }
		public PaletteHeaderStyles HeaderStyles { get; private set; }
		public PaletteLabelStyles LabelStyles { get; private set; }
		public PaletteRibbonStyles Ribbon { get; private set; }
		public PaletteTabStyles TabStyles { get; private set; }
		public PaletteToolMenuStatus ToolMenuStatus { get; private set; }

		/// <summary>The label style values for a LabelStyle, or null for one the palette does not hold.</summary>
		public PaletteStates<PaletteContent> GetLabelStyle(LabelStyle style)
		{
			// Only three label styles are held here, so any other LabelStyle gives null. Krypton's
			// palette has a LabelStyles entry for each label style.
			switch (style)
			{
				case LabelStyle.NormalPanel: return LabelStyles.LabelNormalPanel;
				case LabelStyle.GroupBoxCaption: return LabelStyles.LabelCaptionPanel;
				case LabelStyle.Custom1: return LabelStyles.LabelCustom1;
			}
			return null;
		}

		/// <summary>The header style values for a HeaderStyle, or null.</summary>
		public PaletteStates<PaletteHeader> GetHeaderStyle(HeaderStyle style)
		{
			// Only the primary and secondary headers are held, so any other HeaderStyle gives
			// null. Krypton's palette also holds the dock, form and custom header styles.
			switch (style)
			{
				case HeaderStyle.Primary: return HeaderStyles.HeaderPrimary;
				case HeaderStyle.Secondary: return HeaderStyles.HeaderSecondary;
			}
			return null;
		}

		private void OnPalettePaint()
		{
			if (PalettePaint != null) PalettePaint(this, EventArgs.Empty);
		}
	}

	/// <summary>One style's values in each state.</summary>
	public class PaletteStates<T> where T : PalettePart
	{
		public PaletteStates(Func<Action, T> create, Action changed)
		{
			StateCommon = create(changed);
			StateNormal = create(changed);
			StateDisabled = create(changed);
			StateTracking = create(changed);
			StatePressed = create(changed);
			StateSelected = create(changed);
			StateHighlight = create(changed);
		}

		public T StateCommon { get; private set; }
		public T StateNormal { get; private set; }
		public T StateDisabled { get; private set; }
		public T StateTracking { get; private set; }
		public T StatePressed { get; private set; }
		public T StateSelected { get; private set; }
		public T StateHighlight { get; private set; }
	}

	public class PaletteButtonStyles
	{
		public PaletteButtonStyles(Action changed)
		{
			// Only three button styles exist here. Krypton's ButtonStyles holds an entry for each
			// button style it defines.
			ButtonStandalone = new PaletteStates<PaletteTriple>(c => new PaletteTriple(c), changed);
			ButtonLowProfile = new PaletteStates<PaletteTriple>(c => new PaletteTriple(c), changed);
			ButtonCustom1 = new PaletteStates<PaletteTriple>(c => new PaletteTriple(c), changed);
		}

		public PaletteStates<PaletteTriple> ButtonStandalone { get; private set; }
		public PaletteStates<PaletteTriple> ButtonLowProfile { get; private set; }
		public PaletteStates<PaletteTriple> ButtonCustom1 { get; private set; }
	}

	public class PaletteFormStyles
	{
		public PaletteFormStyles(Action changed)
		{
			FormCommon = new PaletteStates<PaletteDouble>(c => new PaletteDouble(c), changed);
		}

		public PaletteStates<PaletteDouble> FormCommon { get; private set; }
	}

	public class PaletteHeaderStyles
	{
		public PaletteHeaderStyles(Action changed)
		{
			HeaderPrimary = new PaletteStates<PaletteHeader>(c => new PaletteHeader(c), changed);
			HeaderSecondary = new PaletteStates<PaletteHeader>(c => new PaletteHeader(c), changed);
		}

		public PaletteStates<PaletteHeader> HeaderPrimary { get; private set; }
		public PaletteStates<PaletteHeader> HeaderSecondary { get; private set; }
	}

	public class PaletteLabelStyles
	{
		public PaletteLabelStyles(Action changed)
		{
			LabelNormalPanel = new PaletteStates<PaletteContent>(c => new PaletteContent(c), changed);
			LabelCaptionPanel = new PaletteStates<PaletteContent>(c => new PaletteContent(c), changed);
			LabelCustom1 = new PaletteStates<PaletteContent>(c => new PaletteContent(c), changed);
		}

		public PaletteStates<PaletteContent> LabelNormalPanel { get; private set; }
		public PaletteStates<PaletteContent> LabelCaptionPanel { get; private set; }
		public PaletteStates<PaletteContent> LabelCustom1 { get; private set; }
	}

	public class PaletteRibbonStyles
	{
		public PaletteRibbonStyles(Action changed)
		{
			RibbonGroupArea = new PaletteStates<PaletteRibbonBack>(c => new PaletteRibbonBack(c), changed);
		}

		public PaletteStates<PaletteRibbonBack> RibbonGroupArea { get; private set; }
	}

	public class PaletteTabStyles
	{
		public PaletteTabStyles(Action changed)
		{
			TabDockAutoHidden = new PaletteStates<PaletteTriple>(c => new PaletteTriple(c), changed);
		}

		public PaletteStates<PaletteTriple> TabDockAutoHidden { get; private set; }
	}

	public class PaletteToolMenuStatus
	{
		public PaletteToolMenuStatus(Action changed)
		{
			StatusStrip = new PaletteStatusStrip(changed);
		}

		public PaletteStatusStrip StatusStrip { get; private set; }
	}

	public class PaletteStatusStrip : PalettePart
	{
		private Color statusStripText = Color.Empty;

		public PaletteStatusStrip(Action changed) : base(changed) { }

		public Color StatusStripText { get { return statusStripText; } set { statusStripText = value; OnChanged(); } }
	}
}
